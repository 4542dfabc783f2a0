/*
 * Drives a paged level grid, moving one page at a time with Next and Back arrows. The static
 * portion_no is the current page and is shared by every instance. Each page fills
 * levelno_gui.Length slots with a level number, a star image from the saved "LevelStars" value,
 * and a lock object for any level at or past the saved unlock count. Start loads that count and
 * fills the slots. Touches on Android, or mouse releases elsewhere, reach ActionUp, which steps
 * the page within 0 to 4 and refills the slots. Update also runs a small slide-animation state
 * machine.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class arrow : MonoBehaviour
{
	public Texture2D normal_texture;

	public Texture2D selectr_texture;

	public AudioSource audio_source;

	public int levelno;

	public Arrow btn;

	public GUITexture Portion_gui;

	public Texture2D[] portion_Texture;

	public GUITexture[] star_gui;

	public Texture2D[] star_Texture;

	public GUIText[] levelno_gui;

	/// <summary>
	/// Static, so a Next and a Back instance turn the same page, and levelno reads it, multiplied
	/// by 16, to compute a level number.
	/// </summary>
	[System.NonSerialized]
	public static int portion_no;

	public GameObject[] lock_;

	public GameObject _level_window;

	public Animation_status animation_Status;

	/// <summary>
	/// Replaced in Start by the saved "Total_unlock_levels", so the initial 10 holds only until
	/// then.
	/// </summary>
	[System.NonSerialized]
	public static int total_level_unlock = 10;

	/// <summary>
	/// Loop index kept as a field and reused by the refill loops in Update and ActionUp.
	/// </summary>
	private int abc;

	public arrow()
	{
		levelno = 1;
		btn = Arrow.Next;
		animation_Status = Animation_status.idle;
	}

	public virtual void Start()
	{
		// Seeding 1 leaves exactly one level open on a first run.
		if ( !PlayerPrefs.HasKey( "Total_unlock_levels" ) )
		{
			PlayerPrefs.SetInt( "Total_unlock_levels", 1 );
		}
		total_level_unlock = PlayerPrefs.GetInt( "Total_unlock_levels" );
		Debug.Log( RuntimeServices.op_Addition( "Total_unlock_levels=", total_level_unlock ) );
		for ( int a = 0; a < levelno_gui.Length; a += 1 )
		{
			// The shown number is one-based across pages, e.g. with 16 slots on page 1, slot a = 0
			// shows 17.
			levelno_gui[ a ].text = RuntimeServices.op_Addition( string.Empty, a + 1 + portion_no * levelno_gui.Length );
			// The saved star count indexes star_Texture directly, so it must stay within that
			// array; a level with no saved key reads 0 and shows star_Texture[0].
			star_gui[ a ].texture = star_Texture[ PlayerPrefs.GetInt( RuntimeServices.op_Addition( "LevelStars", a + 1 + portion_no * levelno_gui.Length ) ) ];
			// A zero-based index is compared with a count, e.g. with 3 levels unlocked on page 0,
			// slots 0 to 2 stay open and slot 3 onward is locked.
			if ( portion_no * levelno_gui.Length + a >= total_level_unlock )
			{
				lock_[ a ].active = true;
				levelno_gui[ a ].gameObject.active = false;
			}
			else
			{
				lock_[ a ].active = false;
				levelno_gui[ a ].gameObject.active = true;
			}
		}
	}

	public virtual void play_btn_sound()
	{
		if ( PlayerPrefs.GetInt( "sound" ) == 1 )
		{
			audio_source.Play();
		}
	}

	public virtual void Update()
	{
		if ( Input.touchCount > 0 )
		{
			for ( int a = 0; a < Input.touchCount; a += 1 )
			{
				Touch touch = Input.GetTouch( a );
				// Only a touch that starts over the button highlights it and plays the click.
				if ( touch.phase == TouchPhase.Began && guiTexture.HitTest( touch.position ) )
				{
					guiTexture.texture = selectr_texture;
					play_btn_sound();
				}
				// Any ending touch resets the texture, even one released off the button, but only
				// a release over it runs ActionUp.
				if ( touch.phase == TouchPhase.Ended )
				{
					if ( guiTexture.HitTest( touch.position ) )
					{
						ActionUp();
					}
					guiTexture.texture = normal_texture;
				}
			}
		}
		// The out states wait for a slide-out clip to stop, refill the slots while hidden, then
		// start the matching slide-in, and the in states return to idle once that clip stops.
		switch ( animation_Status )
		{
			case Animation_status.idle:
				break;
			case Animation_status.l_animation_in:
				if ( !_level_window.animation.IsPlaying( "selection_l_in" ) )
				{
					animation_Status = Animation_status.idle;
				}
				break;
			case Animation_status.l_animation_out:
				if ( !_level_window.animation.IsPlaying( "selection_l_out" ) )
				{
					for ( abc = 0; abc < levelno_gui.Length; abc += 1 )
					{
						levelno_gui[ abc ].text = RuntimeServices.op_Addition( string.Empty, abc + 1 + portion_no * levelno_gui.Length );
						star_gui[ abc ].texture = star_Texture[ PlayerPrefs.GetInt( RuntimeServices.op_Addition( "LevelStars", abc + 1 + portion_no * levelno_gui.Length ) ) ];
						if ( portion_no * levelno_gui.Length + abc >= total_level_unlock )
						{
							lock_[ abc ].active = true;
							levelno_gui[ abc ].gameObject.active = false;
							// Locked slots also lose their text, so no number is left behind under
							// the lock.
							levelno_gui[ abc ].text = string.Empty;
						}
						else
						{
							lock_[ abc ].active = false;
							levelno_gui[ abc ].gameObject.active = true;
						}
					}
					_level_window.animation.Play( "selection_l_in" );
					animation_Status = Animation_status.l_animation_in;
				}
				break;
			case Animation_status.r_animation_in:
				if ( !_level_window.animation.IsPlaying( "selection_r_in" ) )
				{
					animation_Status = Animation_status.idle;
				}
				break;
			case Animation_status.r_animation_out:
				if ( !_level_window.animation.IsPlaying( "selection_r_out" ) )
				{
					for ( abc = 0; abc < levelno_gui.Length; abc += 1 )
					{
						levelno_gui[ abc ].text = RuntimeServices.op_Addition( string.Empty, abc + 1 + portion_no * levelno_gui.Length );
						star_gui[ abc ].texture = star_Texture[ PlayerPrefs.GetInt( RuntimeServices.op_Addition( "LevelStars", abc + 1 + portion_no * levelno_gui.Length ) ) ];
						if ( portion_no * levelno_gui.Length + abc >= total_level_unlock )
						{
							lock_[ abc ].active = true;
							levelno_gui[ abc ].gameObject.active = false;
							levelno_gui[ abc ].text = string.Empty;
						}
						else
						{
							lock_[ abc ].active = false;
							levelno_gui[ abc ].gameObject.active = true;
						}
					}
					_level_window.animation.Play( "selection_r_in" );
					animation_Status = Animation_status.r_animation_in;
				}
				break;
		}
		// Only the Next-type instance handles Escape, so a scene with both arrows loads the menu
		// once per press.
		if ( btn == Arrow.Next && IsMobile() && Input.GetKeyDown( KeyCode.Escape ) )
		{
			Application.LoadLevel( "mainmenu" );
		}
	}

	public virtual void OnMouseEnter()
	{
		if ( !IsMobile() )
		{
			guiTexture.texture = selectr_texture;
		}
	}

	public virtual void OnMouseExit()
	{
		if ( !IsMobile() )
		{
			guiTexture.texture = normal_texture;
		}
	}

	public virtual void OnMouseUp()
	{
		if ( !IsMobile() )
		{
			ActionUp();
		}
	}

	public virtual void ActionUp()
	{
		switch ( btn )
		{
			case Arrow.Next:
				// Page changes are ignored while any slide animation runs, and Next stops at page
				// 4, so portion_Texture needs at least 5 entries.
				if ( animation_Status == Animation_status.idle && portion_no != 4 )
				{
					if ( portion_no < 4 )
					{
						portion_no += 1;
					}
					Portion_gui.texture = portion_Texture[ portion_no ];
					for ( abc = 0; abc < levelno_gui.Length; abc += 1 )
					{
						levelno_gui[ abc ].text = RuntimeServices.op_Addition( string.Empty, abc + 1 + portion_no * levelno_gui.Length );
						star_gui[ abc ].texture = star_Texture[ PlayerPrefs.GetInt( RuntimeServices.op_Addition( "LevelStars", abc + 1 + portion_no * levelno_gui.Length ) ) ];
						if ( portion_no * levelno_gui.Length + abc >= total_level_unlock )
						{
							lock_[ abc ].active = true;
							levelno_gui[ abc ].gameObject.active = false;
							levelno_gui[ abc ].text = string.Empty;
						}
						else
						{
							lock_[ abc ].active = false;
							levelno_gui[ abc ].gameObject.active = true;
						}
					}
				}
				break;
			case Arrow.Back:
				// Back stops at page 0, mirroring the Next case.
				if ( animation_Status == Animation_status.idle && portion_no != 0 )
				{
					if ( portion_no > 0 )
					{
						portion_no -= 1;
					}
					Portion_gui.texture = portion_Texture[ portion_no ];
					for ( abc = 0; abc < levelno_gui.Length; abc += 1 )
					{
						levelno_gui[ abc ].text = RuntimeServices.op_Addition( string.Empty, abc + 1 + portion_no * levelno_gui.Length );
						star_gui[ abc ].texture = star_Texture[ PlayerPrefs.GetInt( RuntimeServices.op_Addition( "LevelStars", abc + 1 + portion_no * levelno_gui.Length ) ) ];
						if ( portion_no * levelno_gui.Length + abc >= total_level_unlock )
						{
							lock_[ abc ].active = true;
							levelno_gui[ abc ].gameObject.active = false;
							levelno_gui[ abc ].text = string.Empty;
						}
						else
						{
							lock_[ abc ].active = false;
							levelno_gui[ abc ].gameObject.active = true;
						}
					}
				}
				break;
		}
	}

	public virtual void getunlocklevels()
	{
	}

	public virtual bool IsMobile()
	{
		// Only Android counts as mobile, so every other platform takes the mouse path.
		return Application.platform == RuntimePlatform.Android;
	}
}
