/*
 * Runs a scene-changing button that responds to touch or mouse. Update scans the touches: a press
 * over level_guitexture shows the highlight texture and plays the click sound, and a release
 * restores the normal texture and, if it is over the button, starts action_up. The mouse callbacks
 * do the same but are skipped on iPhone and Android. action_up waits one second, then loads the
 * scene chosen by BtnType.
 */
using System;

using UnityEngine;



[Serializable]

public class tournament_play_back : MonoBehaviour

{

	public tbtns_status BtnType;

	public GUITexture level_guitexture;

	public Texture2D[] level_tex2d;

	public AudioClip click_BtnSound;

	public GameObject loading;



	public tournament_play_back()

	{

		BtnType = tbtns_status.play_select_team;

	}



	public virtual void Start()

	{

	}



	public virtual void btn_sound()

	{

		if (PlayerPrefs.GetInt("sound") == 1)

		{

			audio.PlayOneShot(click_BtnSound);

		}

	}



	public virtual void Update()

	{

		if (Input.touchCount > 0)

		{

			var i = 0;

			Touch[] touches = Input.touches;

			int count = touches.Length;

			while (i < count)

			{

				if (touches[i].phase == TouchPhase.Began && level_guitexture.HitTest(touches[i].position))

				{

					level_guitexture.texture = level_tex2d[1];

					btn_sound();

				}

				// Any ended touch resets the texture, but only one that ends over the button
				// starts the load; a touch that began elsewhere and ends on the button still
				// starts it.
				if (touches[i].phase == TouchPhase.Ended)

				{

					if (level_guitexture.HitTest(touches[i].position))

					{

						StartCoroutine(action_up());

					}

					level_guitexture.texture = level_tex2d[0];

				}

				i++;

			}

		}

	}



	public virtual void OnMouseEnter()

	{

		if (!IsMobile())

		{

			btn_sound();

			level_guitexture.texture = level_tex2d[1];

		}

	}



	public virtual void OnMouseExit()

	{

		if (!IsMobile())

		{

			level_guitexture.texture = level_tex2d[0];

		}

	}



	public virtual void OnMouseUp()

	{

		if (!IsMobile())

		{

			StartCoroutine(action_up());

		}

	}



	public virtual System.Collections.IEnumerator action_up()

	{

		yield return new WaitForSeconds(1);

		switch (BtnType)

		{

		case tbtns_status.play_match:

			Application.LoadLevel("Play match");

			break;

		case tbtns_status.play_select_team:

			print("player_tournament flag" + PlayerPrefs.GetInt("player_tournament"));

			Application.LoadLevel("Tournament");

			break;

		case tbtns_status.back_select_team:

			menubtns.is_child_window_show = false;

			Application.LoadLevel("MainMenu");

			break;

		case tbtns_status.newgame:

			print("BtnType" + BtnType);

			Application.LoadLevel("Select_Tournement_Team");

			break;

		}

	}



	public virtual bool IsMobile()

	{

		return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;

	}

}
