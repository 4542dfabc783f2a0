/*
 * Spins its object about the world Y axis at 30 degrees per second, scaled by Time.deltaTime so it
 * stops while timeScale is 0.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ratation : MonoBehaviour
{
	public ratation()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.Rotate( 0, 30 * Time.deltaTime, 0, Space.World );
	}
}
