/*
 * Lets the player cycle through ten tournament flags and saves the choice in PlayerPrefs under
 * "player_tournament". Start loads the saved indices into the static fields and shows the player's
 * flag. Each mouse release runs action_up, which steps the index forward or back with wraparound,
 * then updates both PlayerPrefs and the displayed texture. Because p_flage_no is static, it is
 * shared by every FlagSelector, so separate next and back buttons work on the same value. Sounds
 * play only when the "sound" preference is 1.
 */
using System;

using UnityEngine;



[Serializable]

public class FlagSelector : MonoBehaviour

{

	public tournament_state BtnType;

	public GUITexture pup_guitexture;

	public GUITexture pdown_guitexture;

	public GUITexture playerflages_guitexture;

	public GUITexture oppontflages_guitexture;

	public Texture2D[] flages_texture2d;

	public GUITexture tounament_gui;

	public Texture2D[] tounament_text;

	public AudioClip click_BtnSound;

	public AudioClip swipeSound;

	public GameObject loading;

	public GameObject gameobject;

	[NonSerialized]

	public static int p_flage_no;

	[NonSerialized]

	public static int op_flage_no;



	public FlagSelector()

	{

		BtnType = tournament_state.arrow_next;

	}



	public virtual void btn_sound()

	{

		if (PlayerPrefs.GetInt("sound") == 1)

		{

			audio.PlayOneShot(click_BtnSound);

		}

	}



	public virtual void swipe_sound()

	{

		if (BtnType == tournament_state.arrow_next && PlayerPrefs.GetInt("sound") == 1)

		{

			audio.PlayOneShot(swipeSound);

		}

	}



	public virtual void Start()

	{

		swipe_sound();

		p_flage_no = PlayerPrefs.GetInt("player_tournament");

		op_flage_no = PlayerPrefs.GetInt("oppentsteam");

		playerflages_guitexture.texture = flages_texture2d[p_flage_no];

	}



	public virtual void Update()

	{

	}



	public virtual void OnMouseEnter()

	{

		btn_sound();

	}



	public virtual void OnMouseExit()

	{

	}



	public virtual void OnMouseUp()

	{

		action_up();

	}



	public virtual void action_up()

	{

		switch (BtnType)

		{

		case tournament_state.arrow_next:

			Debug.Log("up");

			// The index wraps within 0–9: next from 9 goes to 0 and back from 0 goes to 9, so
			// flages_texture2d needs at least ten entries.
			if (p_flage_no < 9)

			{

				p_flage_no++;

			}

			else

			{

				p_flage_no = 0;

			}

			PlayerPrefs.SetInt("player_tournament", p_flage_no);

			print("player_tournament flag" + PlayerPrefs.GetInt("player_tournament"));

			playerflages_guitexture.texture = flages_texture2d[p_flage_no];

			break;

		case tournament_state.arrow_back:

			if (p_flage_no > 0)

			{

				p_flage_no--;

			}

			else

			{

				p_flage_no = 9;

			}

			PlayerPrefs.SetInt("player_tournament", p_flage_no);

			playerflages_guitexture.texture = flages_texture2d[p_flage_no];

			break;

		}

	}



	public virtual bool IsMobile()

	{

		return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;

	}

}
