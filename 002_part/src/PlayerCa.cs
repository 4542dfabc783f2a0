/*
 * Drives a front-wheel car from touch, keyboard or tilt input. Start reads stored preferences to
 * set tilt sensitivity, show the chosen car model and start the engine sound; in simulation mode
 * it also presets full throttle. Each Update advances the shared static Timer, refreshes the time
 * and speed labels, and turns touches into a throttle factor (value1) that scales front-wheel
 * torque. It then sets drag, derives engine RPM from wheel spin, lets ShiftGears pick a gear and
 * maps RPM to audio pitch. Off Android the keyboard overrides torque and steering; on Android tilt
 * steers. Escape shows the pause window and freezes time.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerCa : MonoBehaviour
{
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public GUITexture gui_race;
    public GUITexture gui_break;
    public Texture2D[] tex_race;
    public Texture2D[] tex_break;
    /// <summary>
    /// Indexed by CurrentGear; wheel torque is EngineTorque divided by the current ratio, so a
    /// larger ratio gives less torque but more engine RPM per wheel turn.
    /// </summary>
    public float[] GearRatio;
    public int CurrentGear;
    public float EngineTorque;
    public float MaxEngineRPM;
    public float MinEngineRPM;
    private float EngineRPM;
    public Vector3 dir;
    private int AccelerateVal;
    /// <summary>
    /// Throttle factor multiplied into wheel torque: 1.5 drives forward, -1.5 pushes backwards, and
    /// 0.005 leaves only a tiny push.
    /// </summary>
    public float value1;
    public GUIText guit_Time;
    public GUIText guit_doller;
    public GUIText guit_speed;
    public GUIText guit_Tab;
    private int seconds;
    private int minte;
    /// <summary>
    /// Shared by all instances and reset in Start; it counts scaled seconds, so it stops while
    /// Time.timeScale is 0.
    /// </summary>
    [NonSerialized()]
    public static float Timer;
    private string str_time;
    /// <summary>
    /// Time limit in seconds; Update stores what remains in Total_timer.
    /// </summary>
    private int Total_times;
    public int Total_timer;
    public Transform centreofmarks;
    public GameObject[] activecar;
    [NonSerialized()]
    public static bool is_gameover;
    public GameObject window_Pause;

    public PlayerCa()
    {
        EngineTorque = 600f;
        MaxEngineRPM = 3000f;
        MinEngineRPM = 1000f;
        dir = Vector3.zero;
        AccelerateVal = 40;
        str_time = string.Empty;
        Total_times = 120;
        Total_timer = 120;
    }

    static PlayerCa()
    {
    }

    public virtual void Start()
    {
        Timer = 0;
        is_gameover = false;
        // centerOfMass is a struct, so it is copied, changed and written back; lowering it to y =
        // -1.5 makes the body less likely to roll.
        Vector3 centerOfMass = this.rigidbody.centerOfMass;
        centerOfMass.y = -1.5f;
        this.rigidbody.centerOfMass = centerOfMass;
        // Integer maths maps a stored 0..100 onto 20..50: a stored 50 gives 20 + 1500/100 = 35, 0
        // gives 20 and 100 gives 50.
        AccelerateVal = 20 + (30 * PlayerPrefs.GetInt("accelrometer")) / 100;
        Debug.Log("acceleroatementer   = " + AccelerateVal);
        // The stored car index must lie inside activecar; only that model is switched on here.
        activecar[PlayerPrefs.GetInt("currentcar")].active = true;
        musciconoff();
        // In simulation mode the car starts at full forward throttle and the accelerate button is
        // hidden, because only braking is done by touch there.
        if (PlayerPrefs.GetInt("simulation") == 1)
            value1 = 1.5f;
        if (PlayerPrefs.GetInt("simulation") == 1)
            gui_race.active = false;
    }

    public virtual void stopengine()
    {
        this.audio.Stop();
    }

    public virtual void musciconoff()
    {
        if (PlayerPrefs.GetInt("sound") == 1)
            this.audio.Play();
        else
            this.audio.Stop();
    }

    public virtual void Update()
    {
        Timer += Time.deltaTime;
        // Truncates the remaining time: Timer 45.7 gives 120 - 45.7 = 74.3, stored as 74.
        Total_timer = (int) (Total_times - Timer);
        seconds = (int) (Timer % 60);
        minte = (int) (Timer / 60);
        // Timer 125.4 gives minte 2 and seconds 5, shown as 02:05.
        str_time = string.Format("{0:00}:{1:00}", minte, seconds);
        guit_Time.text = "Time         : " + str_time;
        guit_speed.text = "Km/h        : " + Mathf.FloorToInt(this.rigidbody.velocity.magnitude);
        if (PlayerPrefs.GetInt("simulation") == 0)
        {
            // With no touches, value1 and the wheel torque keep their last values. Touches are
            // handled in array order, so the last one decides.
            if (Input.touchCount > 0)
            {
                Touch[] touchArray = Input.touches;
                for (int i = 0; i < touchArray.Length; i++)
                {
                    // A touch on the left half brakes and one on the right half accelerates; a
                    // touch exactly on the centre line changes nothing. Stationary and ended
                    // touches fall to the else branch and count as a release.
                    if (touchArray[i].phase == TouchPhase.Began || touchArray[i].phase == TouchPhase.Moved)
                    {
                        if (touchArray[i].position.x < Screen.width / 2)
                        {
                            value1 = -1.5f;
                            gui_race.texture = tex_race[0];
                            gui_break.texture = tex_break[1];
                        }
                        else
                        {
                            if (touchArray[i].position.x > Screen.width / 2)
                            {
                                value1 = 1.5f;
                                gui_race.texture = tex_race[1];
                                gui_break.texture = tex_break[0];
                            }
                        }
                    }
                    else
                    {
                        value1 = 0.005f;
                        gui_race.texture = tex_race[0];
                        gui_break.texture = tex_break[0];
                    }
                    // Example: EngineTorque 600, a ratio of 4 and value1 1.5 give 150 * 1.5 = 225
                    // on each front wheel.
                    FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * value1;
                    FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * value1;
                }
            }
        }
        else
        {
            // In simulation mode a press on the left half brakes, a press on the right half leaves
            // value1 unchanged, and any other touch phase restores full throttle.
            if (Input.touchCount > 0)
            {
                Touch[] touchArray = Input.touches;
                for (int i = 0; i < touchArray.Length; i++)
                {
                    if (touchArray[i].phase == TouchPhase.Began || touchArray[i].phase == TouchPhase.Moved)
                    {
                        gui_race.active = false;
                        if (touchArray[i].position.x < Screen.width / 2)
                        {
                            value1 = -1.5f;
                            gui_break.texture = tex_break[1];
                        }
                    }
                    else
                    {
                        value1 = 1.5f;
                        gui_break.texture = tex_break[0];
                    }
                }
            }
            // Here torque is applied every frame, even with no touches, so the value1 preset in
            // Start keeps the car moving.
            FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * value1;
            FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * value1;
        }
        // Drag grows with speed: 50 units/s gives a drag of 0.2.
        this.rigidbody.drag = this.rigidbody.velocity.magnitude / 250;
        // Engine RPM is the mean front-wheel rpm times the current ratio, e.g. (400 + 420) / 2 * 4
        // = 1640. ShiftGears reads this value right after.
        EngineRPM = ((FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2) * GearRatio[CurrentGear];
        ShiftGears();
        // Pitch starts at 1 and rises by RPM / MaxEngineRPM, capped at 2; 1640 / 3000 + 1 gives
        // about 1.55.
        this.audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1f;
        if (this.audio.pitch > 2f)
            this.audio.pitch = 2f;
        // Off Android, the keyboard axes replace the touch torque set earlier in the same frame
        // and steer up to 10 degrees.
        if (!IsMobile())
        {
            FrontLeftWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * Input.GetAxis("Vertical");
            FrontRightWheel.motorTorque = (EngineTorque / GearRatio[CurrentGear]) * Input.GetAxis("Vertical");
            FrontLeftWheel.steerAngle = 10 * Input.GetAxis("Horizontal");
            FrontRightWheel.steerAngle = 10 * Input.GetAxis("Horizontal");
        }
        if (IsMobile())
        {
            // Steering scales with frame time: tilt 0.5, AccelerateVal 35 and deltaTime 0.02 give
            // dir.x = 0.175 and a steer angle of about 6.1 degrees.
            dir.x = (((Input.acceleration.x * AccelerateVal) * Time.deltaTime) / 2);
            FrontLeftWheel.steerAngle = AccelerateVal * dir.x;
            FrontRightWheel.steerAngle = AccelerateVal * dir.x;
        }
        // Time.timeScale 0 makes deltaTime zero, so Timer and physics halt until the scale is
        // restored.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            window_Pause.active = true;
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Shifts only at the RPM limits and judges only by front-left wheel rpm. At or above
    /// MaxEngineRPM it takes the first index whose ratio brings that rpm under the maximum; at or
    /// below MinEngineRPM it takes the last index that keeps it above the minimum. Example with
    /// ratios {4, 3, 2}: wheel rpm 800 in gear 0 gives 3200, so it tries 800 * 4 = 3200 (too high),
    /// then 800 * 3 = 2400 and picks gear 1. At wheel rpm 200 no ratio exceeds 1000, so CurrentGear
    /// stays.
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
    /// Only Android counts as mobile; every other platform uses the keyboard axes.
    /// </summary>
    public virtual bool IsMobile()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    public virtual void Main()
    {
    }
}
