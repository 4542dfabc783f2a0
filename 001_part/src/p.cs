/*
 * Handles one in-game button whose sPause value picks the action. The actions are returning to
 * scene 0, reloading "level_1_scene", pausing or resuming, and raising the saved unlock count
 * before returning to scene 0. Pausing and resuming toggle the windows, the background sound and
 * Time.timeScale. A touch release, or a mouse release off Android, runs ActionUp. The Mainmenu
 * button also quits on Escape unless the static is_btn_press is set, and Pause and reset clear
 * that flag.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class p : MonoBehaviour
{
	public sPause btn;

	public Texture2D normal_texture;

	public Texture2D selectr_texture;

	public AudioSource audio_source;

	[System.NonSerialized]
	public static bool is_btn_press;

	public GameObject Play_window;

	public GameObject window_Pause;

	public int Level_no;

	public GameObject bgSoundObj;

	public GameObject GameScene_window;

	public GameObject Loaing_window;

	public p()
	{
		btn = sPause.Mainmenu;
	}

	public virtual void Start()
	{
	}

	public virtual void Pause()
	{
		is_btn_press = false;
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
				if ( touch.phase == TouchPhase.Began && guiTexture.HitTest( touch.position ) )
				{
					guiTexture.texture = selectr_texture;
					play_btn_sound();
				}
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
		if ( btn == sPause.Mainmenu && !is_btn_press && Input.GetKeyDown( KeyCode.Escape ) )
		{
			Application.Quit();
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
		if ( !is_btn_press && !IsMobile() )
		{
			ActionUp();
			play_btn_sound();
		}
	}

	public virtual void ActionUp()
	{
		switch ( btn )
		{
			case sPause.Mainmenu:
				// Static values survive a scene load, so the enemy count is cleared before
				// leaving.
				Status.EnemyCount = 0;
				// Pause leaves timeScale at 0 and that setting persists across scenes, so it is
				// restored before loading.
				Time.timeScale = 1;
				Loaing_window.SetActive( true );
				GameScene_window.SetActive( false );
				Application.LoadLevel( 0 );
				break;
			case sPause.Replay:
				Status.EnemyCount = 0;
				// Replay can be pressed on the pause window, so time is restored as for Main menu.
				Time.timeScale = 1;
				Loaing_window.SetActive( true );
				GameScene_window.SetActive( false );
				// level_no is left as it is, so the same level loads again.
				Application.LoadLevel( "level_1_scene" );
				break;
			case sPause.Pause:
				Play_window.active = false;
				window_Pause.active = true;
				bgSoundObj.active = false;
				// A timeScale of 0 freezes scaled motion, but Update still runs, so the Resume
				// button still responds.
				Time.timeScale = 0;
				Debug.Log( "pause" );
				break;
			case sPause.Resume:
				Play_window.active = true;
				window_Pause.active = false;
				bgSoundObj.active = true;
				Time.timeScale = 1;
				break;
			// For example, a saved 3 with Level_no 5 stores 6, while a saved 7 stays 7.
			case sPause.Next:
				// The saved unlock count is raised to Level_no + 1, never lowered.
				PlayerPrefs.SetInt( "Total_unlock_levels", Mathf.Max( PlayerPrefs.GetInt( "Total_unlock_levels" ), Level_no + 1 ) );
				Application.LoadLevel( 0 );
				// Set after the load call, but the scene change happens at the end of the frame,
				// so the new scene still starts at normal speed.
				Time.timeScale = 1;
				break;
		}
	}

	public virtual bool IsMobile()
	{
		return Application.platform == RuntimePlatform.Android;
	}

	/// <summary>
	/// When run as a coroutine, this clears is_btn_press 0.2 s later.
	/// </summary>
	public virtual IEnumerator reset()
	{
		yield return new WaitForSeconds( 0.2f );
		is_btn_press = false;
	}
}
