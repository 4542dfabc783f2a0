/*
 * Drives Next and Back arrows for a picker that shows one entry at a time. The static portion_no
 * selects the image from tex_levelselection and the target score from string_score, and is also
 * saved as "currentlevel". Start waits briefly, shows the current entry and loads the unlock count
 * from "unlocklevel", creating it as 1 if missing. ActionUp steps the index within the image
 * array, refreshes the picture and score text, sets openlevel.is_level_lock, and shows only the
 * arrows that can still move.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class arrow_levelselection : MonoBehaviour
{
	public Texture2D normal_texture;

	public Texture2D selectr_texture;

	public AudioClip btn_sound;

	public Type_arrow btn;

	/// <summary>
	/// Static and shared by both arrows; openlevel.Start sets it back to 0.
	/// </summary>
	[System.NonSerialized]
	public static int portion_no;

	public int current_football;

	public GUITexture gui_levelselection;

	public Texture2D[] tex_levelselection;

	public GUIText text_score;

	/// <summary>
	/// Target scores indexed like tex_levelselection, so this array must be at least as long.
	/// </summary>
	public int[] string_score;

	public int total_unlock_level;

	public GameObject gui_lock;

	private int abc;

	public GUITexture gui_next;

	public GUITexture gui_back;

	public arrow_levelselection()
	{
		btn = Type_arrow.Next;
		total_unlock_level = 1;
	}

	static arrow_levelselection()
	{
	}

	public virtual System.Collections.IEnumerator Start()
	{
		// The 0.1 s wait lets other objects' Start calls in the first frame run before this reads
		// portion_no.
		yield return new WaitForSeconds( 0.1f );
		PlayerPrefs.SetInt( "currentlevel", portion_no );
		gui_levelselection.texture = tex_levelselection[ portion_no ];
		// Shows saved best over target, e.g. a "bestscore2" of 250 with a target of 500 reads
		// "250/500"; a missing best reads 0.
		text_score.text = RuntimeServices.op_Addition( RuntimeServices.op_Addition( PlayerPrefs.GetInt( RuntimeServices.op_Addition( "bestscore", portion_no ) ), "/" ), string_score[ portion_no ] );
		if ( !PlayerPrefs.HasKey( "unlocklevel" ) )
		{
			PlayerPrefs.SetInt( "unlocklevel", 1 );
		}
		total_unlock_level = PlayerPrefs.GetInt( "unlocklevel" );
		Debug.Log( RuntimeServices.op_Addition( "total_level_unlock = ", total_unlock_level ) );
	}

	public virtual void play_btn_sound()
	{
		if ( PlayerPrefs.GetInt( "sound" ) == 1 )
		{
			audio.PlayOneShot( btn_sound );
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
		if ( btn == Type_arrow.Next && IsMobile() && Input.GetKeyDown( KeyCode.Escape ) )
		{
			Application.LoadLevel( "mainmenu" );
		}
	}

	public virtual void OnMouseEnter()
	{
		if ( !IsMobile() )
		{
			guiTexture.texture = selectr_texture;
			play_btn_sound();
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
			case Type_arrow.Next:
				if ( portion_no < tex_levelselection.Length - 1 )
				{
					portion_no += 1;
				}
				break;
			case Type_arrow.Back:
				if ( portion_no > 0 )
				{
					portion_no -= 1;
				}
				break;
		}
		PlayerPrefs.SetInt( "currentlevel", portion_no );
		gui_levelselection.texture = tex_levelselection[ portion_no ];
		text_score.text = RuntimeServices.op_Addition( RuntimeServices.op_Addition( PlayerPrefs.GetInt( RuntimeServices.op_Addition( "bestscore", portion_no ) ), "/" ), string_score[ portion_no ] );
		// Entries at or past the unlock count are locked, e.g. with 2 unlocked, indices 0 and 1
		// stay open and 2 is locked, which stops openlevel from loading it.
		if ( portion_no >= total_unlock_level )
		{
			gui_lock.active = true;
			openlevel.is_level_lock = true;
		}
		else
		{
			gui_lock.active = false;
			openlevel.is_level_lock = false;
		}
		// At the first entry only Next shows, at the last only Back, and in between both.
		if ( portion_no == 0 )
		{
			gui_next.active = true;
			gui_back.active = false;
		}
		else if ( portion_no == tex_levelselection.Length - 1 )
		{
			gui_next.active = false;
			gui_back.active = true;
		}
		else
		{
			gui_next.active = true;
			gui_back.active = true;
		}
	}

	public virtual bool IsMobile()
	{
		return Application.platform == RuntimePlatform.Android;
	}
}
