/*
 * Each frame shows planGameObject when the saved "levelSelection" is 1, and otherwise shows
 * playerGameobject, which includes a missing key that reads 0.
 */
using System;
using UnityEngine;

[System.Serializable]
public class check_level : MonoBehaviour
{
	public GameObject planGameObject;

	public GameObject playerGameobject;

	public check_level()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if ( PlayerPrefs.GetInt( "levelSelection" ) != 1 )
		{
			planGameObject.SetActive( false );
			playerGameobject.SetActive( true );
		}
		else
		{
			planGameObject.SetActive( true );
			playerGameobject.SetActive( false );
		}
	}
}
