/*
 * Drives one settings-menu button: Btn_Name picks the preference it edits and BtnType picks the
 * step direction. Start calls btns_setting to show the stored value. Each mouse release goes
 * through action_up to a handler that changes the PlayerPrefs key and swaps btn_gui to the
 * matching btn_texture entry. Music and sound are on/off toggles stored as 1 or 0, while
 * difficulty and time are cyclic indices. Music changes are also sent to the object named "Main
 * Camera" as music_on or music_off messages.
 */
using System;

using UnityEngine;



[Serializable]

public class SettingButton : MonoBehaviour

{

	public GUITexture btn_gui;

	/// <summary>
	/// Indexed by the setting's value: for toggles, entry 0 means on and entry 1 means off; for
	/// difficulty and time the stored index picks the entry, so these need at least 3 and 4
	/// entries.
	/// </summary>
	public Texture2D[] btn_texture;

	public AudioClip click_BtnSound;

	public btns_name Btn_Name;

	public settingbtns BtnType;



	public SettingButton()

	{

		Btn_Name = btns_name.time;

		BtnType = settingbtns.back;

	}



	public virtual void btn_sound()

	{

		if (PlayerPrefs.GetInt("sound") == 1)

		{

			audio.PlayOneShot(click_BtnSound);

		}

	}



	public virtual void Start()

	{

		btns_setting();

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

		switch (Btn_Name)

		{

		case btns_name.Music:

			music();

			break;

		case btns_name.Sound:

			sound();

			break;

		case btns_name.Difficulty:

			difficulty();

			break;

		case btns_name.time:

			timef();

			break;

		}

	}



	public virtual void music()

	{

		switch (BtnType)

		{

		// Both directions toggle the same way: a stored 1 becomes 0, and any other value becomes
		// 1.
		case settingbtns.back:

			if (PlayerPrefs.GetInt("Music") == 1)

			{

				PlayerPrefs.SetInt("Music", 0);

				btn_gui.texture = btn_texture[1];

				GameObject.Find("Main Camera").SendMessage("music_off");

			}

			else

			{

				PlayerPrefs.SetInt("Music", 1);

				btn_gui.texture = btn_texture[0];

				GameObject.Find("Main Camera").SendMessage("music_on");

			}

			break;

		case settingbtns.next:

			if (PlayerPrefs.GetInt("Music") == 1)

			{

				PlayerPrefs.SetInt("Music", 0);

				btn_gui.texture = btn_texture[1];

				GameObject.Find("Main Camera").SendMessage("music_off");

			}

			else

			{

				PlayerPrefs.SetInt("Music", 1);

				btn_gui.texture = btn_texture[0];

				GameObject.Find("Main Camera").SendMessage("music_on");

			}

			break;

		}

	}



	public virtual void sound()

	{

		switch (BtnType)

		{

		case settingbtns.back:

			if (PlayerPrefs.GetInt("sound") == 1)

			{

				PlayerPrefs.SetInt("sound", 0);

				btn_gui.texture = btn_texture[1];

			}

			else

			{

				PlayerPrefs.SetInt("sound", 1);

				btn_gui.texture = btn_texture[0];

			}

			break;

		case settingbtns.next:

			if (PlayerPrefs.GetInt("sound") == 1)

			{

				PlayerPrefs.SetInt("sound", 0);

				btn_gui.texture = btn_texture[1];

			}

			else

			{

				PlayerPrefs.SetInt("sound", 1);

				btn_gui.texture = btn_texture[0];

			}

			break;

		}

	}



	public virtual void difficulty()

	{

		var level = PlayerPrefs.GetInt("difficulty");

		switch (BtnType)

		{

		case settingbtns.back:

			// Cycles over 0–2: back from 0 gives 2 and next from 2 gives 0, so for example next
			// from 1 gives 2.
			if (level > 0)

			{

				level--;

			}

			else

			{

				level = 2;

			}

			btn_gui.texture = btn_texture[level];

			PlayerPrefs.SetInt("difficulty", level);

			break;

		case settingbtns.next:

			if (level < 2)

			{

				level++;

			}

			else

			{

				level = 0;

			}

			btn_gui.texture = btn_texture[level];

			PlayerPrefs.SetInt("difficulty", level);

			break;

		}

	}



	public virtual void timef()

	{

		var time = PlayerPrefs.GetInt("time");

		switch (BtnType)

		{

		case settingbtns.back:

			// Cycles over 0–3: back from 0 gives 3 and next from 3 gives 0.
			if (time > 0)

			{

				time--;

			}

			else

			{

				time = 3;

			}

			btn_gui.texture = btn_texture[time];

			PlayerPrefs.SetInt("time", time);

			break;

		case settingbtns.next:

			if (time < 3)

			{

				time++;

			}

			else

			{

				time = 0;

			}

			btn_gui.texture = btn_texture[time];

			PlayerPrefs.SetInt("time", time);

			break;

		}

	}



	public virtual void btns_setting()

	{

		switch (Btn_Name)

		{

		case btns_name.Music:

			// A missing key reads as 0, so music shows as off until it is set; sending the message
			// here makes the camera match the stored state when the scene starts.
			if (PlayerPrefs.GetInt("Music") == 0)

			{

				btn_gui.texture = btn_texture[1];

				GameObject.Find("Main Camera").SendMessage("music_off");

			}

			else

			{

				btn_gui.texture = btn_texture[0];

				GameObject.Find("Main Camera").SendMessage("music_on");

			}

			break;

		case btns_name.Sound:

			if (PlayerPrefs.GetInt("sound") == 0)

			{

				btn_gui.texture = btn_texture[1];

			}

			else

			{

				btn_gui.texture = btn_texture[0];

			}

			break;

		case btns_name.Difficulty:

			// The stored index is used directly, so the 0–2 value written by difficulty() maps
			// straight to a texture entry.
			btn_gui.texture = btn_texture[PlayerPrefs.GetInt("difficulty")];

			break;

		case btns_name.time:

			btn_gui.texture = btn_texture[PlayerPrefs.GetInt("time")];

			break;

		}

	}



	public virtual bool IsMobile()

	{

		return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;

	}

}
