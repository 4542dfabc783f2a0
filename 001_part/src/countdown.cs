/*
 * Runs a start countdown on this object once star is set true. Each fixed step shrinks the object
 * toward half scale and advances elapsed at twice the step time, so with tim at 2 each stage lasts
 * about one second. Each stage shows the next countdown texture, pops the scale back to sc and
 * plays a clip. One stage after the last texture, it sets PlayerCar_Script.is_game_start and
 * destroys start_board.
 */
using System;

[System.Serializable]
public class Countdown : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Needs at least four textures, because indexes 0 to 3 are shown in order.
	/// </summary>
	public UnityEngine.Texture2D[] countdown;

	public UnityEngine.AudioClip sound123;

	public UnityEngine.AudioClip soundgo;

	public UnityEngine.AudioClip gogo;

	/// <summary>
	/// Starts equal to tim, so the first stage fires on the first step where star is true, since 2
	/// plus any positive step exceeds 2.
	/// </summary>
	private float elapsed;

	private float factor;

	/// <summary>
	/// number1 to number4 gate the stages. Each stage clears its own flag and sets the next one,
	/// and resetting elapsed stops later checks in the same step from passing.
	/// </summary>
	private bool number1;

	private bool number2;

	private bool number3;

	private bool number4;

	private UnityEngine.Vector3 sc;

	private bool ren;

	private float tim;

	public bool star;

	public UnityEngine.GameObject start_board;

	public Countdown()
	{
		this.elapsed = 2;
		this.factor = 0.01f;
		this.number1 = true;
		this.number2 = true;
		this.number3 = true;
		this.number4 = true;
		this.sc = new UnityEngine.Vector3(1.5f, 1.5f, 1.5f);
		this.tim = 2;
	}

	public virtual void Start()
	{
		// Kept at 0 here and set to 1 only when the final texture stage fires.
		UnityEngine.PlayerPrefs.SetInt("startcarcontrol", 0);
		this.renderer.material.SetTexture("_MainTex", this.countdown[0]);
	}

	public virtual void FixedUpdate()
	{
		if (this.star)
		{
			this.@object();
			// Inside FixedUpdate, deltaTime is the fixed step. At 0.02 s, elapsed gains 0.04 per
			// step and crosses 2 after 50 steps, about one second.
			this.elapsed += 2 * UnityEngine.Time.deltaTime;
			if (this.elapsed > this.tim && this.number1)
			{
				if (UnityEngine.PlayerPrefs.GetInt("sound") == 1)
					this.audio.PlayOneShot(this.sound123);
				this.scaleobject();
				this.elapsed = 0;
				this.number1 = false;
				this.number2 = true;
				this.number3 = false;
				this.number4 = false;
				this.renderer.material.SetTexture("_MainTex", this.countdown[0]);
			}
			if (this.elapsed > this.tim)
			{
				if (this.number2)
				{
					if (UnityEngine.PlayerPrefs.GetInt("sound") == 1)
						this.audio.PlayOneShot(this.sound123);
					this.scaleobject();
					this.elapsed = 0;
					this.number1 = false;
					this.number2 = false;
					this.number3 = true;
					this.number4 = false;
					this.renderer.material.SetTexture("_MainTex", this.countdown[1]);
				}
				// This extra shrink runs only on steps where elapsed has passed tim, right after a
				// stage has reset the scale to sc.
				float x = this.transform.localScale.x - UnityEngine.Time.deltaTime;
				UnityEngine.Vector3 scaleX = this.transform.localScale;
				scaleX.x = x;
				this.transform.localScale = scaleX;
				float y = this.transform.localScale.y - UnityEngine.Time.deltaTime;
				UnityEngine.Vector3 scaleY = this.transform.localScale;
				scaleY.y = y;
				this.transform.localScale = scaleY;
				float z = this.transform.localScale.z - UnityEngine.Time.deltaTime;
				UnityEngine.Vector3 scaleZ = this.transform.localScale;
				scaleZ.z = z;
				this.transform.localScale = scaleZ;
			}
			if (this.elapsed > this.tim)
			{
				if (this.number3)
				{
					if (UnityEngine.PlayerPrefs.GetInt("sound") == 1)
						this.audio.PlayOneShot(this.sound123);
					this.scaleobject();
					this.elapsed = 0;
					this.number1 = false;
					this.number2 = false;
					this.number3 = false;
					this.number4 = true;
					this.renderer.material.SetTexture("_MainTex", this.countdown[2]);
				}
				float x2 = this.transform.localScale.x - UnityEngine.Time.deltaTime;
				UnityEngine.Vector3 scaleX2 = this.transform.localScale;
				scaleX2.x = x2;
				this.transform.localScale = scaleX2;
				float y2 = this.transform.localScale.y - UnityEngine.Time.deltaTime;
				UnityEngine.Vector3 scaleY2 = this.transform.localScale;
				scaleY2.y = y2;
				this.transform.localScale = scaleY2;
				float z2 = this.transform.localScale.z - UnityEngine.Time.deltaTime;
				UnityEngine.Vector3 scaleZ2 = this.transform.localScale;
				scaleZ2.z = z2;
				this.transform.localScale = scaleZ2;
			}
			// The final texture stage plays soundgo instead of sound123 and sets startcarcontrol
			// and displayinfo to 1.
			if (this.elapsed > this.tim && this.number4)
			{
				if (UnityEngine.PlayerPrefs.GetInt("sound") == 1)
					this.audio.PlayOneShot(this.soundgo);
				this.scaleobject();
				this.elapsed = 0;
				this.number4 = false;
				UnityEngine.PlayerPrefs.SetInt("startcarcontrol", 1);
				this.renderer.material.SetTexture("_MainTex", this.countdown[3]);
				UnityEngine.PlayerPrefs.SetInt("displayinfo", 1);
			}
			// Reached one stage after the final texture, because elapsed was reset to 0 when that
			// stage fired.
			if (this.elapsed > this.tim)
			{
				PlayerCar_Script.is_game_start = true;
				this.audio.PlayOneShot(this.soundgo);
				UnityEngine.Object.Destroy(this.start_board);
			}
		}
	}

	/// <summary>
	/// Restores the pop size sc, 1.5 on each axis, at the start of each stage.
	/// </summary>
	public virtual void scaleobject()
	{
		this.transform.localScale = this.sc;
	}

	/// <summary>
	/// Shrinks each axis by the step time while x stays above 0.5. At a 0.02 s step, x goes from
	/// 1.5 to 0.5 in about 50 steps.
	/// </summary>
	public virtual void @object()
	{
		if (this.transform.localScale.x > 0.5f)
		{
			float x = this.transform.localScale.x - UnityEngine.Time.deltaTime;
			UnityEngine.Vector3 scaleX = this.transform.localScale;
			scaleX.x = x;
			this.transform.localScale = scaleX;
			float y = this.transform.localScale.y - UnityEngine.Time.deltaTime;
			UnityEngine.Vector3 scaleY = this.transform.localScale;
			scaleY.y = y;
			this.transform.localScale = scaleY;
			float z = this.transform.localScale.z - UnityEngine.Time.deltaTime;
			UnityEngine.Vector3 scaleZ = this.transform.localScale;
			scaleZ.z = z;
			this.transform.localScale = scaleZ;
		}
	}

	public virtual void Main()
	{
	}
}
