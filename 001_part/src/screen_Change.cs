/*
 * On Start, shows Loading_window and hides First_window, so the scene opens on the loading view.
 */
using System;
using UnityEngine;

[System.Serializable]
public class screen_Change : MonoBehaviour
{
	public GameObject Loading_window;

	public GameObject First_window;

	public screen_Change()
	{
	}

	public virtual void Start()
	{
		Loading_window.active = true;
		First_window.active = false;
	}

	public virtual void Update()
	{
	}
}
