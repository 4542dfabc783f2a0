/*
 * Runs an endless-road car that always drives at full torque and is slowed by drag that depends on
 * speed. Touches change the drag divisor, and keyboard or tilt push the body sideways. Nothing
 * moves until the static is_game_start is true. Each fixed step updates the distance and speed
 * labels, reads touches, checks for a standstill, sets drag, shifts gears and sets engine pitch,
 * then steers. A standstill sets the static is_gameover and starts set_gameobject, which scores
 * the run, adds the score to a stored total and shows the game-over window. Coins-tagged triggers
 * are counted and removed.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PlayerCar_Script : MonoBehaviour
{
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider RearLeftWheel;
    public WheelCollider RearRightWheel;
    public float[] GearRatio;
    public int CurrentGear;
    public float EngineTorque;
    public float BrakeTorgue;
    public float MaxEngineRPM;
    public float MinEngineRPM;
    private float EngineRPM;
    public GUIText text_coins;
    public GUIText text_distance;
    public GUIText text_velocity;
    /// <summary>
    /// Yaw that is eased back towards 0 when there is no sideways input.
    /// </summary>
    private float currentRotationAngle;
    private Vector3 dir;
    private int AccelerateVal;
    public float value1;
    [NonSerialized()]
    public static bool is_gameover;
    /// <summary>
    /// Divisor for the speed-based drag, where a smaller value means more drag: 30 while braking,
    /// 125 on release, 200 while accelerating.
    /// </summary>
    private int setspeed;
    /// <summary>
    /// Accumulated as speed times step divided by 1000, so 1000 units travelled read as 1.00.
    /// </summary>
    public float distances;
    /// <summary>
    /// Speed magnitude times 5, shown as the speed number.
    /// </summary>
    public float velocitys;
    [NonSerialized()]
    public static bool is_game_start;
    public GUITexture gui_race;
    public GUITexture gui_break;
    public Texture2D[] tex_race;
    public Texture2D[] tex_break;
    private int no_coins;
    public AudioClip coins_sound;
    public GUIText text_distances;
    public GUIText text_coin;
    public GUIText text_closeovertake;
    public GUIText text_distance_p;
    public GUIText text_coins_p;
    public GUIText text_closeovertake_p;
    public GUIText text_total;
    private int total_price;
    public GameObject gameover_window;
    public GameObject gui_window;
    [NonSerialized()]
    public static int freqset;

    public PlayerCar_Script()
    {
        EngineTorque = 600f;
        BrakeTorgue = 400;
        MaxEngineRPM = 3000f;
        MinEngineRPM = 1000f;
        dir = Vector3.zero;
        AccelerateVal = 100;
        setspeed = 100;
    }

    static PlayerCar_Script()
    {
    }

    public virtual void Start()
    {
        // Moves the centre of mass 1.5 down and 0.1 forward in local space, so the car rolls less.
        this.rigidbody.centerOfMass = this.rigidbody.centerOfMass + new Vector3(0, -1.5f, 0.1f);
        setspeed = 100;
        // Both statics are reset, so a new run waits for is_game_start and begins with is_gameover
        // false.
        is_game_start = false;
        is_gameover = false;
        set_engine();
    }

    public virtual void stop_engine()
    {
        this.audio.Stop();
    }

    /// <summary>
    /// Unlike set_engine, this never stops audio when sound is off.
    /// </summary>
    public virtual void start_engine()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
            this.audio.Play();
    }

    public virtual void set_engine()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
            this.audio.Play();
        else
            this.audio.Stop();
    }

    public virtual void FixedUpdate()
    {
        // Before the start flag nothing runs; after game over each step only pins velocity to
        // zero.
        if (!is_game_start)
            return;
        if (is_gameover)
        {
            this.rigidbody.velocity = Vector3.zero;
        }
        else
        {
            velocitys = this.rigidbody.velocity.magnitude * 5;
            // At 20 units/s and a 0.02 s step, this adds 0.4 / 1000 = 0.0004.
            distances = distances + (this.rigidbody.velocity.magnitude * Time.deltaTime) / 1000;
            text_distance.text = distances.ToString("F2") + string.Empty;
            text_velocity.text = Mathf.FloorToInt(velocitys) + string.Empty;
            // Touches change only setspeed and the button textures. The last touch in the array
            // decides, and a touch on the centre line changes nothing.
            if (Input.touchCount > 0)
            {
                Touch[] touchArray = Input.touches;
                for (int i = 0; i < touchArray.Length; i++)
                {
                    if (touchArray[i].phase == TouchPhase.Began || touchArray[i].phase == TouchPhase.Moved)
                    {
                        if (touchArray[i].position.x < Screen.width / 2)
                        {
                            value1 = -1.5f;
                            setspeed = 30;
                            gui_race.texture = tex_race[0];
                            gui_break.texture = tex_break[1];
                        }
                        else
                        {
                            if (touchArray[i].position.x > Screen.width / 2)
                            {
                                value1 = 1.5f;
                                setspeed = 200;
                                gui_race.texture = tex_race[1];
                                gui_break.texture = tex_break[0];
                            }
                        }
                    }
                    else
                    {
                        value1 = 1.5f;
                        setspeed = 125;
                        gui_race.texture = tex_race[0];
                        gui_break.texture = tex_break[0];
                    }
                }
            }
            // Magnitude is never negative, so this test means a full stop, and it also needs an
            // object named Speedometer to exist. Once is_gameover is set, later steps take the
            // first branch, so the coroutine starts once.
            if (this.rigidbody.velocity.magnitude <= 0 && GameObject.Find("Speedometer") != null)
            {
                is_gameover = true;
                this.rigidbody.velocity = Vector3.zero;
                StartCoroutine(set_gameobject());
            }
            Debug.Log("setspeed   = " + setspeed + "current gear  = " + CurrentGear);
            // Drag = speed / setspeed; at 30 units/s, braking (30) gives 1.0, release (125) gives
            // 0.24 and accelerating (200) gives 0.15.
            this.rigidbody.drag = this.rigidbody.velocity.magnitude / setspeed;
            EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio[CurrentGear];
            ShiftGears();
            // Pitch is RPM / MaxEngineRPM plus 0.35, capped at 1: 1500 / 3000 + 0.35 = 0.85.
            this.audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 0.35f;
            if (this.audio.pitch > 1)
                this.audio.pitch = 1;
            // Torque is always the full amount for the gear and is not scaled by input; speed is
            // governed by the drag above.
            FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear];
            FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear];
            if (!IsMobile())
            {
                // Pushes sideways only while x is inside -5..5. The else belongs to the right-hand
                // test, so yaw also eases to 0 while pushing left.
                if (Input.GetAxis("Horizontal") < 0)
                {
                    if (this.transform.position.x > -5)
                    {
                        this.rigidbody.AddForce(new Vector3(-1, 0, 0) * 100000);
                    }
                }
                if (Input.GetAxis("Horizontal") > 0)
                {
                    if (this.transform.position.x < 5)
                    {
                        this.rigidbody.AddForce(new Vector3(1, 0, 0) * 100000);
                    }
                }
                else
                {
                    // With deltaTime 0.02, each step moves yaw 10% of the way back to 0.
                    this.currentRotationAngle = Mathf.LerpAngle(this.transform.rotation.eulerAngles.y, 0, 5 * Time.deltaTime);
                    Quaternion rotation = this.transform.rotation;
                    Vector3 eulerAngles = rotation.eulerAngles;
                    eulerAngles.y = this.currentRotationAngle;
                    rotation.eulerAngles = eulerAngles;
                    this.transform.rotation = rotation;
                }
            }
            else
            {
                // Inside FixedUpdate, deltaTime is the fixed step. With a 0.02 step and
                // AccelerateVal 100, dir.x equals the tilt, so a tilt beyond ±0.05 pushes with
                // 50000; this path has no lane limit.
                dir.x = (((Input.acceleration.x * AccelerateVal) * Time.deltaTime) / 2);
                if (dir.x < -0.05f)
                {
                    this.rigidbody.AddForce(new Vector3(-1, 0, 0) * 50000);
                }
                else
                {
                    if (dir.x > 0.05f)
                    {
                        this.rigidbody.AddForce(new Vector3(1, 0, 0) * 50000);
                    }
                    else
                    {
                        // Eases more gently than the keyboard path (1% per 0.02 s step) and also
                        // zeroes pitch and roll.
                        this.currentRotationAngle = Mathf.LerpAngle(this.transform.rotation.eulerAngles.y, 0, 0.5f * Time.deltaTime);
                        Quaternion rotation = this.transform.rotation;
                        rotation.eulerAngles = new Vector3(0, this.currentRotationAngle, 0);
                        this.transform.rotation = rotation;
                    }
                }
            }
        }
    }

    /// <summary>
    /// At or above MaxEngineRPM, picks the first ratio that brings front-left wheel rpm times ratio
    /// under the maximum. At or below MinEngineRPM, picks the last ratio that keeps it above the
    /// minimum. Otherwise, or if no ratio fits, CurrentGear stays.
    /// </summary>
    public virtual void ShiftGears()
    {
        if (EngineRPM >= MaxEngineRPM)
        {
            for (int i = 0; i < GearRatio.Length; i++)
            {
                if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
                {
                    CurrentGear = i;
                    break;
                }
            }
        }
        if (EngineRPM <= MinEngineRPM)
        {
            for (int i = GearRatio.Length - 1; i >= 0; i--)
            {
                if (FrontLeftWheel.rpm * GearRatio[i] > MinEngineRPM)
                {
                    CurrentGear = i;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Each coins-tagged trigger adds one coin, updates the label, plays the clip when sound is on
    /// and destroys the coin object.
    /// </summary>
    public virtual void OnTriggerEnter(Collider col)
    {
        if (col.collider.tag == "coins")
        {
            no_coins++;
            text_coins.text = string.Empty + no_coins;
            if (PlayerPrefs.GetInt("sound") == 1)
                this.audio.PlayOneShot(coins_sound);
            UnityEngine.Object.Destroy(col.collider.gameObject);
        }
    }

    public virtual bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    /// <summary>
    /// Scores the run and shows the game-over window, then after 2 seconds of scaled time sends a
    /// message to a scene object found by name.
    /// </summary>
    public virtual IEnumerator set_gameobject()
    {
        text_distances.text = string.Empty + distances.ToString("F2") + " Km";
        text_coin.text = string.Empty + no_coins;
        text_closeovertake.text = string.Empty + overtake.no_overtake;
        text_distance_p.text = ": " + Mathf.FloorToInt(distances * 100);
        text_coins_p.text = ": " + no_coins;
        text_closeovertake_p.text = ": " + (overtake.no_overtake * 10);
        // Total = distance * 100 + coins + overtakes * 10, truncated: 1.234 km, 5 coins and 3
        // overtakes give 123.4 + 5 + 30 = 158.
        total_price = (int) ((distances * 100) + no_coins + (overtake.no_overtake * 10));
        text_total.text = string.Empty + total_price;
        // Adds this run's score to the total stored under the key totolprice.
        total_price += PlayerPrefs.GetInt("totolprice");
        PlayerPrefs.SetInt("totolprice", total_price);
        gameover_window.active = true;
        gui_window.active = false;
        yield return new WaitForSeconds(2);
        // freqset climbs to 4 and then returns to 0; the message is sent in both branches.
        if (freqset > 3)
        {
            GameObject.Find("ads_airpush").SendMessage("Start_sTartaps");
            freqset = 0;
        }
        else
        {
            GameObject.Find("ads_airpush").SendMessage("Start_sTartaps");
            freqset++;
        }
    }

    public virtual void Main()
    {
        // Writes the current distance and speed to the labels in the same formats FixedUpdate
        // uses.
        text_distance.text = distances.ToString("F2") + string.Empty;
        text_velocity.text = Mathf.FloorToInt(velocitys) + string.Empty;
    }
}
