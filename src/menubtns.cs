/// <summary>
/// Drives each main-menu button according to Btn_mainmenuType. Hover and touch swap
/// level_guitexture between its normal and pressed textures, and a release starts action_up as a
/// coroutine. action_up opens a panel, scene or web page, but only while the static
/// is_child_window_show is false; opening a panel sets it, which blocks every menu button and the
/// Android quit until ChildWindowResetter clears it. OnMouseUp ignores mobile platforms, where the
/// touch loop in Update handles releases instead. Start seeds default settings in PlayerPrefs when
/// they are missing.
/// </summary>
[System.Serializable]
public class menubtns : UnityEngine.MonoBehaviour
{
	public Btn_mainmenu Btn_mainmenuType;
	public UnityEngine.GUITexture level_guitexture;
	public UnityEngine.Texture2D[] level_tex2d;
	public UnityEngine.AudioClip click_Btn_mainmenuSound;
	public UnityEngine.AudioClip swipeSound;
	public UnityEngine.GameObject selection_team;
	public UnityEngine.GameObject gameobject;
	public UnityEngine.GameObject window_exit;
	[System.NonSerialized]
	public static bool is_child_window_show;
	[System.NonSerialized]
	public static bool leadbolt_fre;
	public menubtns()
	{
		Btn_mainmenuType = Btn_mainmenu.Play;
	}
	public virtual void Start()
	{
		// First run only: player team 4 and opponent 1 become the stored defaults.
		if (!UnityEngine.PlayerPrefs.HasKey("playerteam"))
		{
			UnityEngine.PlayerPrefs.SetInt("playerteam", 4);
			UnityEngine.PlayerPrefs.SetInt("oppentsteam", 1);
		}
		if (!UnityEngine.PlayerPrefs.HasKey("sound"))
		{
			UnityEngine.PlayerPrefs.SetInt("sound", 1);
			UnityEngine.PlayerPrefs.SetInt("Music", 1);
			// Needs an object named Main Camera; GameObject.Find returns null when none exists.
			UnityEngine.GameObject.Find("Main Camera").SendMessage("music_on");
		}
		// Cleared on every menu start so no button stays locked by a panel flag left from before.
		is_child_window_show = false;
		swipe_sound();
		if (Btn_mainmenuType == Btn_mainmenu.Play)
			UnityEngine.GameObject.Find("airpush").SendMessage("showads");
	}
	public virtual void btn_sound()
	{
		if (UnityEngine.PlayerPrefs.GetInt("sound") == 1)
			audio.PlayOneShot(click_Btn_mainmenuSound);
	}
	public virtual void swipe_sound()
	{
		if (UnityEngine.PlayerPrefs.GetInt("sound") == 1 && Btn_mainmenuType == Btn_mainmenu.Play)
			audio.PlayOneShot(swipeSound);
	}
	public virtual void Update()
	{
		if (UnityEngine.Input.touchCount > 0)
		{
			int i = 0;
			UnityEngine.Touch[] touches = UnityEngine.Input.touches;
			// A touch that begins on the button shows the pressed texture; any ending touch
			// restores the normal one, but only one ending inside the button runs action_up, so
			// dragging off cancels the press.
			for (int count = touches.Length; i < count; i++)
			{
				if (touches[i].phase == UnityEngine.TouchPhase.Began && level_guitexture.HitTest(touches[i].position))
					level_guitexture.texture = level_tex2d[1];
				if (touches[i].phase == UnityEngine.TouchPhase.Ended)
				{
					if (level_guitexture.HitTest(touches[i].position))
						StartCoroutine_Auto(action_up());
					level_guitexture.texture = level_tex2d[0];
				}
			}
		}
		// Escape is the Android back key; only the Play instance quits, and never while a panel is
		// open.
		if (Btn_mainmenuType == Btn_mainmenu.Play && UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android && UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape) && !is_child_window_show)
			UnityEngine.Application.Quit();
	}
	public virtual void OnMouseEnter()
	{
		btn_sound();
		level_guitexture.texture = level_tex2d[1];
	}
	public virtual void OnMouseExit()
	{
		level_guitexture.texture = level_tex2d[0];
	}
	public virtual void OnMouseUp()
	{
		if (!IsMobile())
			StartCoroutine_Auto(action_up());
	}
	public virtual System.Collections.IEnumerator action_up()
	{
		// The whole body is gated, so with a panel open every click does nothing.
		if (!is_child_window_show)
		{
			if (Btn_mainmenuType == Btn_mainmenu.Play)
			{
				swipe_sound();
				// The 1.4 s wait below keeps the main buttons visible while these slide-out
				// animations play, before the group is hidden.
				UnityEngine.GameObject.Find("GameObject/btn_play").animation.Play("btn_play_selector");
				UnityEngine.GameObject.Find("GameObject/btn_team").animation.Play("btn_team_selector");
				UnityEngine.GameObject.Find("GameObject/btn_setting").animation.Play("btn_setting_selector");
				UnityEngine.GameObject.Find("startaps").SendMessage("showads");
				yield return new UnityEngine.WaitForSeconds(1.4f);
				UnityEngine.GameObject.Find("GameObject").active = false;
				// 0 marks a normal match; the Tournament branch writes 2 to the same key.
				UnityEngine.PlayerPrefs.SetInt("is_tounament_match", 0);
				is_child_window_show = true;
				selection_team.active = true;
			}
			else if (Btn_mainmenuType == Btn_mainmenu.Credit)
			{
				gameobject.active = true;
				is_child_window_show = true;
				UnityEngine.Debug.Log("credit");
			}
			else if (Btn_mainmenuType == Btn_mainmenu.Helps)
			{
				gameobject.active = true;
				is_child_window_show = true;
				UnityEngine.Debug.Log("help");
			}
			else if (Btn_mainmenuType == Btn_mainmenu.MoreGames)
			{
				// The static flips on each press, so presses alternate between the web page and
				// the moregames scene, starting with the scene since the flag begins false.
				if (leadbolt_fre)
				{
					leadbolt_fre = false;
					UnityEngine.Application.OpenURL("http://ad.leadboltads.net/show_app_wall?section_id=YOUR_SECTION_ID");
				}
				else
				{
					leadbolt_fre = true;
					UnityEngine.Application.LoadLevel("moregames");
				}
			}
			else if (Btn_mainmenuType == Btn_mainmenu.AdsFree)
			{
				UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.football.adsfree&hl=en");
			}
			else if (Btn_mainmenuType == Btn_mainmenu.Setting)
			{
				swipe_sound();
				UnityEngine.GameObject.Find("GameObject/btn_play").animation.Play("btn_play_selector");
				UnityEngine.GameObject.Find("GameObject/btn_team").animation.Play("btn_team_selector");
				UnityEngine.GameObject.Find("GameObject/btn_setting").animation.Play("btn_setting_selector");
				UnityEngine.GameObject.Find("startaps").SendMessage("showads");
				yield return new UnityEngine.WaitForSeconds(1.4f);
				// Unlike Play, this opens selection_team while the main button group stays active.
				selection_team.active = true;
				is_child_window_show = true;
			}
			else if (Btn_mainmenuType == Btn_mainmenu.Tournament)
			{
				swipe_sound();
				UnityEngine.GameObject.Find("GameObject/btn_play").animation.Play("btn_play_selector");
				UnityEngine.GameObject.Find("GameObject/btn_team").animation.Play("btn_team_selector");
				UnityEngine.GameObject.Find("GameObject/btn_setting").animation.Play("btn_setting_selector");
				UnityEngine.GameObject.Find("airpush").SendMessage("showads");
				yield return new UnityEngine.WaitForSeconds(1.4f);
				UnityEngine.Application.LoadLevel("tournament");
				// 2 marks a tournament match in the key Play sets to 0.
				UnityEngine.PlayerPrefs.SetInt("is_tounament_match", 2);
				is_child_window_show = true;
			}
			else if (Btn_mainmenuType == Btn_mainmenu.rateus)
				UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.football.free&hl=en");
		}
	}
	public virtual bool IsMobile()
	{
		return UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android;
	}
}
