/*
 * Play button for the picker. Start resets arrow_levelselection's shared index to the first entry.
 * A mouse release loads "playgame" unless arrow_levelselection has marked the current entry
 * locked.
 */
using System;
using UnityEngine;

[System.Serializable]
public class openlevel : MonoBehaviour
{
	[System.NonSerialized]
	public static bool is_level_lock;

	public openlevel()
	{
	}

	static openlevel()
	{
	}

	public virtual void Start()
	{
		arrow_levelselection.portion_no = 0;
	}

	public virtual void Update()
	{
	}

	public virtual void OnMouseUp()
	{
		if ( !openlevel.is_level_lock )
		{
			Application.LoadLevel( "playgame" );
		}
	}
}
