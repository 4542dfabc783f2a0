/*
 * Destroys its game object destroyTime seconds after Start; this is 5 unless set otherwise in the
 * Inspector.
 */
using System;
using UnityEngine;

[System.Serializable]
public class destroyThisTimed : MonoBehaviour
{
	public float destroyTime;

	public destroyThisTimed()
	{
		destroyTime = 5;
	}

	public virtual void Start()
	{
		Destroy( gameObject, destroyTime );
	}

	public virtual void Update()
	{
	}
}
