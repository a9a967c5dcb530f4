/*
 * On Android, releasing the Escape key, which the back button maps to, loads the MainMenu scene.
 */
using System;

using UnityEngine;



[Serializable]

public class tournament_status : MonoBehaviour

{

	public virtual void Start()

	{

	}



	public virtual void Update()

	{

		if (Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape))

		{

			Application.LoadLevel("MainMenu");

		}

	}

}
