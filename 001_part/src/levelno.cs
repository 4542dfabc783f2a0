/*
 * Drives one level-slot button. cg is the slot's position on the page, and it combines with the
 * shared arrow.portion_no to give the static level_no. Start loads the unlock count. A mouse
 * release runs ActionUp, which shows the loading window and loads "level_1_scene" only when the
 * level is unlocked, and then records levels 1 to 9 in "levelSelection", which check_level reads.
 * Touches here only change the highlight.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class levelno : MonoBehaviour
{
	public Texture2D normal_texture;

	public Texture2D selectr_texture;

	public GUITexture btn_gui;

	public AudioSource audio_source;

	public int cg;

	[System.NonSerialized]
	public static int level_no;

	[System.NonSerialized]
	public static int total_level_unlock = 10;

	public GameObject Loading_window;

	public GameObject LevelSelection_window;

	public levelno()
	{
		cg = 1;
	}

	public virtual void Start()
	{
		getunlocklevels();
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
				if ( touch.phase == TouchPhase.Began && guiTexture.HitTest( touch.position ) && levelno.level_no <= levelno.total_level_unlock )
				{
					btn_gui.texture = selectr_texture;
					play_btn_sound();
				}
				if ( touch.phase == TouchPhase.Ended && levelno.level_no <= levelno.total_level_unlock )
				{
					if ( guiTexture.HitTest( touch.position ) )
					{
					}
					btn_gui.texture = normal_texture;
				}
			}
		}
	}

	public virtual void OnMouseEnter()
	{
		if ( !IsMobile() )
		{
			btn_gui.texture = selectr_texture;
			play_btn_sound();
		}
	}

	public virtual void OnMouseExit()
	{
		if ( !IsMobile() )
		{
			btn_gui.texture = normal_texture;
		}
	}

	public virtual void OnMouseUp()
	{
		// Unlike the hover handlers, this runs on every platform, not only off Android.
		ActionUp();
	}

	public virtual void ActionUp()
	{
		// Pages hold 16 levels, e.g. cg 3 on page 1 gives 3 + 16 = 19.
		levelno.level_no = cg + arrow.portion_no * 16;
		Debug.Log( RuntimeServices.op_Addition( "levelno= ", levelno.level_no ) );
		if ( levelno.level_no <= levelno.total_level_unlock )
		{
			Loading_window.active = true;
			LevelSelection_window.active = false;
			Debug.Log( RuntimeServices.op_Addition( "levelno  d= ", levelno.level_no ) );
			Application.LoadLevel( "level_1_scene" );
		}
		// Application.LoadLevel takes effect at the end of the frame, so this still runs and the
		// value is saved before the new scene starts; levels above 9 leave the previous value.
		switch ( levelno.level_no )
		{
			case 1:
				PlayerPrefs.SetInt( "levelSelection", 1 );
				break;
			case 2:
				PlayerPrefs.SetInt( "levelSelection", 2 );
				break;
			case 3:
				PlayerPrefs.SetInt( "levelSelection", 3 );
				break;
			case 4:
				PlayerPrefs.SetInt( "levelSelection", 4 );
				break;
			case 5:
				PlayerPrefs.SetInt( "levelSelection", 5 );
				break;
			case 6:
				PlayerPrefs.SetInt( "levelSelection", 6 );
				break;
			case 7:
				PlayerPrefs.SetInt( "levelSelection", 7 );
				break;
			case 8:
				PlayerPrefs.SetInt( "levelSelection", 8 );
				break;
			case 9:
				PlayerPrefs.SetInt( "levelSelection", 9 );
				break;
		}
	}

	public virtual void getunlocklevels()
	{
		// A missing key reads 0 here, which locks every level until arrow.Start has created it.
		levelno.total_level_unlock = PlayerPrefs.GetInt( "Total_unlock_levels" );
	}

	public virtual bool IsMobile()
	{
		return Application.platform == RuntimePlatform.Android;
	}
}
