// The example does Unity's part for the scripts in src/ and no more: it plays as the Android
// build, builds each scene with the objects and inspector fields that the scripts look up or are
// given, reads commands from standard input (an object's name taps it, "escape" presses the back
// key, "close" closes the open Credit or Help window) and runs two seconds of frames after each.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Game
{
	/// <summary>
	/// Seconds each frame moves the clock on; Run(2) therefore runs 2 / 0.05 = 40 frames, unless
	/// the game ends first.
	/// </summary>
	public const float FrameTime = 0.05f;
	static AudioClip click = new AudioClip("click");
	static AudioClip swipe = new AudioClip("swipe");
	/// <summary>
	/// Names of the current scene's tappable objects, in creation order. Tap accepts only these. A
	/// name can appear twice, as back_select_team does when both hidden menu windows are built.
	/// </summary>
	List<string> buttons = new List<string>();
	/// <summary>
	/// Set when a load names a scene Build cannot make; through Over it ends the run.
	/// </summary>
	bool unknownScene;
	public bool Over
	{
		get { return unknownScene || Engine.Quitted; }
	}
	public Game()
	{
		// Set before the first load, so the scripts see a phone from their first frame; tests that
		// need a desktop switch to WindowsPlayer afterwards.
		Application.platform = RuntimePlatform.Android;
		Engine.Quitted = false;
		Engine.BuildScene = Build;
		// LoadLevel only records the name; the first frame of Run builds MainMenu through Build.
		Application.LoadLevel("MainMenu");
		Run(2);
	}
	public static void Main()
	{
		Game game = new Game();
		string line;
		// Stops at the end of input or as soon as a command ends the game; blank lines are
		// skipped.
		while (!game.Over && (line = Console.ReadLine()) != null)
			if (line.Trim() != "")
				game.Do(line.Trim());
	}
	public void Do(string command)
	{
		if (command == "escape")
		{
			// Frame clears keyUp as it ends, so the key is up for exactly this one frame and none
			// of Run's frames see it.
			Input.keyUp = KeyCode.Escape;
			Engine.Frame(FrameTime);
		}
		else if (command == "close")
			Close();
		else
			Tap(command);
		Run(2);
	}
	public void Run(float seconds)
	{
		// The frame count is not rounded: Run(2) gives 40 frames and Run(0.1f) two. A game that
		// ends stops the loop at once.
		for (int i = 0; i < seconds / FrameTime && !Over; i++)
			Engine.Frame(FrameTime);
	}
	/// <summary>
	/// A touch that begins over the object's GUITexture and ends there (a phone only), with the
	/// mouse messages that Unity sends for it.
	/// </summary>
	public void Tap(string name)
	{
		// Find returns only active objects, so a button inside a hidden window is reported as
		// nothing to tap.
		GameObject o = GameObject.Find(name);
		GUITexture g = o?.GetComponent<GUITexture>();
		// A Picture such as player_flag has a GUITexture but is not in buttons, so both checks are
		// needed.
		if (g == null || !buttons.Contains(name))
		{
			Console.WriteLine("nothing to tap named " + name);
			return;
		}
		// Every platform other than WindowsPlayer counts as a phone, so Android and iPhone both
		// get touches.
		bool phone = Application.platform != RuntimePlatform.WindowsPlayer;
		// The centre of the inset, so the object's own HitTest is true: slot 0's Rect(0, 0, 90,
		// 50) gives (45, 25).
		Vector2 at = new Vector2(g.pixelInset.x + g.pixelInset.width / 2, g.pixelInset.y + g.pixelInset.height / 2);
		if (phone)
			Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = at } };
		// Press and enter share the first frame, release and exit the second, so a script sees the
		// press one frame before the release on either platform.
		o.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
		Engine.Frame(FrameTime);
		if (phone)
			Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = at } };
		o.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
		o.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
		Engine.Frame(FrameTime);
	}
	/// <summary>
	/// As the window's close control does. The reset goes first: a hidden object gets no messages.
	/// </summary>
	void Close()
	{
		// Only active objects are found, so this picks whichever window is shown, credit_window
		// first.
		GameObject window = GameObject.Find("credit_window") ?? GameObject.Find("help_window");
		if (window == null)
		{
			Console.WriteLine("no window is open");
			return;
		}
		// Sent with RequireReceiver, so a window without a reset receiver logs an error line.
		window.SendMessage("reset");
		window.active = false;
	}
	void Build(string scene)
	{
		// Slots restart at 0 for each scene, because Button places objects by their index in this
		// list.
		buttons.Clear();
		// Compared in lower case, so MainMenu, Tournament and Select_Tournement_Team match
		// whatever case a script loads them with.
		switch (scene.ToLowerInvariant())
		{
		case "mainmenu":
			MainMenu();
			break;
		case "tournament":
			Tournament();
			break;
		case "select_tournement_team":
			SelectTeam();
			break;
		default:
			Console.WriteLine(scene + " is not a scene of these scripts; the example ends");
			unknownScene = true;
			// Returns before the ad object and the tap list are made, so an unknown scene is left
			// empty and the run ends.
			return;
		}
		// Every scene that Build knows gets this object, so AddingChartBoost is added on each such
		// load.
		new GameObject("chartboost").AddComponent<AddingChartBoost>();
		// Distinct, because the two hidden menu windows each hold a back_select_team.
		Console.WriteLine("tap: " + string.Join(", ", buttons.Distinct()) + "; or escape, close");
	}
	void MainMenu()
	{
		GameObject camera = new GameObject("Main Camera");
		// The camera's AudioSource carries the menu music that MenuMusic plays and stops.
		camera.AddComponent<AudioSource>().clip = new AudioClip("menu_music");
		camera.AddComponent<MenuMusic>();
		// These objects only receive showads, each logging a line where an ad would show.
		new GameObject("airpush").AddComponent<AdStandIn>();
		new GameObject("startaps").AddComponent<AdStandIn>();
		// Parent of the menu buttons, so making it inactive makes every button inactive,
		// unfindable and deaf to SendMessage; the windows are not under it.
		GameObject root = new GameObject("GameObject");
		// Only the three large buttons get an Animation. The windows of btn_play and btn_setting
		// are built here, hidden, with their own buttons.
		MenuButton("btn_play", Btn_mainmenu.Play, root, TeamWindow()).AddComponent<Animation>();
		MenuButton("btn_team", Btn_mainmenu.Tournament, root, null).AddComponent<Animation>();
		MenuButton("btn_setting", Btn_mainmenu.Setting, root, SettingsWindow()).AddComponent<Animation>();
		MenuButton("Credit", Btn_mainmenu.Credit, root, Window("credit_window"));
		MenuButton("Helps", Btn_mainmenu.Helps, root, Window("help_window"));
		MenuButton("MoreGames", Btn_mainmenu.MoreGames, root, null);
		MenuButton("AdsFree", Btn_mainmenu.AdsFree, root, null);
		MenuButton("rateus", Btn_mainmenu.rateus, root, null);
	}
	/// <summary>
	/// Fills the fields a menubtns reads: Art gives it name_0 and name_1, and one window, or null,
	/// fills both window fields.
	/// </summary>
	GameObject MenuButton(string name, Btn_mainmenu type, GameObject root, GameObject window)
	{
		GUITexture g = Button(name, root);
		menubtns m = g.gameObject.AddComponent<menubtns>();
		m.Btn_mainmenuType = type;
		m.level_guitexture = g;
		m.level_tex2d = Art(name, 2);
		m.click_Btn_mainmenuSound = click;
		m.swipeSound = swipe;
		m.selection_team = m.gameobject = window;
		return g.gameObject;
	}
	/// <summary>
	/// Starts hidden, so Find cannot see it until it is activated.
	/// </summary>
	static GameObject Window(string name)
	{
		GameObject window = new GameObject(name);
		window.active = false;
		window.AddComponent<ChildWindowResetter>();
		return window;
	}
	/// <summary>
	/// Both selectors share the two flag pictures, the Player and Opponent renderers and ten flags
	/// and uniforms, flag_0 to flag_9.
	/// </summary>
	GameObject TeamWindow()
	{
		GameObject window = new GameObject("team_window");
		window.active = false;
		GUITexture playerFlag = Picture("player_flag", window);
		GUITexture opponentFlag = Picture("opponent_flag", window);
		GameObject player = Child("Player", window);
		GameObject opponent = Child("Opponent", window);
		player.AddComponent<Renderer>();
		opponent.AddComponent<Renderer>();
		Texture2D[] flags = Art("flag", 10);
		Texture2D[] uniforms = Art("uniform", 10);
		// p_up gets no button; each of the two buttons is named after its value.
		foreach (click_state type in new[] { click_state.op_up, click_state.op_down })
		{
			OpponentSelector s = Button(type.ToString(), window).gameObject.AddComponent<OpponentSelector>();
			s.BtnType = type;
			s.playerflages_guitexture = playerFlag;
			s.oppontflages_guitexture = opponentFlag;
			s.flages_texture2d = flags;
			s.click_BtnSound = click;
			s.Player = player;
			s.Opponent = opponent;
			s.uniform_Texture = uniforms;
		}
		// Children of the window, so these can be tapped only while it is shown.
		TournamentButton("play_match", tbtns_status.play_match, window);
		TournamentButton("back_select_team", tbtns_status.back_select_team, window);
		return window;
	}
	GameObject SettingsWindow()
	{
		GameObject window = new GameObject("settings_window");
		window.active = false;
		// Texture counts indexed by the btns_name value: Music 2, Sound 2, Difficulty 3, time 4;
		// the enum's order must match.
		int[] textures = { 2, 2, 3, 4 };
		foreach (btns_name name in Enum.GetValues<btns_name>())
		{
			// The picture that shows a row's value, such as Music_value; it is not a Button, so it
			// cannot be tapped.
			GUITexture shown = Picture(name + "_value", window);
			Texture2D[] art = Art(name.ToString(), textures[(int)name]);
			foreach (settingbtns type in Enum.GetValues<settingbtns>())
			{
				// Named like Music_back or time_next; both buttons of a row share its value
				// picture and textures.
				SettingButton s = Button(name + "_" + type, window).gameObject.AddComponent<SettingButton>();
				s.Btn_Name = name;
				s.BtnType = type;
				s.btn_gui = shown;
				s.btn_texture = art;
				s.click_BtnSound = click;
			}
		}
		TournamentButton("back_select_team", tbtns_status.back_select_team, window);
		return window;
	}
	/// <summary>
	/// This scene has no window, so every object is built at the root.
	/// </summary>
	void Tournament()
	{
		GameObject o = new GameObject("tournament");
		TournamentMatch t = o.AddComponent<TournamentMatch>();
		t.playerflages_guitexture = Picture("player_flag", null);
		t.oppontflages_guitexture = Picture("opponent_flag", null);
		t.flages_texture2d = Art("flag", 10);
		t.match_status_gui = Picture("stage_marker", null);
		// stage_0 to stage_3, one per stage.
		t.match_status = Art("stage", 4);
		o.AddComponent<tournament_status>();
		TournamentButton("play_match", tbtns_status.play_match, null);
		TournamentButton("newgame", tbtns_status.newgame, null);
		TournamentButton("back_select_team", tbtns_status.back_select_team, null);
	}
	void SelectTeam()
	{
		GUITexture flag = Picture("player_flag", null);
		Texture2D[] flags = Art("flag", 10);
		// One button per arrow, arrow_next and arrow_back, both setting the same flag picture.
		foreach (tournament_state type in Enum.GetValues<tournament_state>())
		{
			FlagSelector f = Button(type.ToString(), null).gameObject.AddComponent<FlagSelector>();
			f.BtnType = type;
			f.playerflages_guitexture = flag;
			f.flages_texture2d = flags;
			f.click_BtnSound = click;
			f.swipeSound = swipe;
		}
		TournamentButton("play_select_team", tbtns_status.play_select_team, null);
		TournamentButton("back_select_team", tbtns_status.back_select_team, null);
	}
	void TournamentButton(string name, tbtns_status type, GameObject parent)
	{
		GUITexture g = Button(name, parent);
		// Every navigation button gets the same fields whatever its type; its art is name_0 and
		// name_1.
		tournament_play_back b = g.gameObject.AddComponent<tournament_play_back>();
		b.BtnType = type;
		b.level_guitexture = g;
		b.level_tex2d = Art(name, 2);
		b.click_BtnSound = click;
	}
	/// <summary>
	/// A tappable object: each gets its own place on the screen and an audio source.
	/// </summary>
	GUITexture Button(string name, GameObject parent)
	{
		// The slot is the count before adding, so a scene's first button is slot 0.
		int slot = buttons.Count;
		buttons.Add(name);
		GameObject o = Child(name, parent);
		o.AddComponent<AudioSource>();
		GUITexture g = o.AddComponent<GUITexture>();
		// Eight 90 by 50 buttons a row, 100 pixels apart, rows 60 apart, so none overlap: slot 9
		// sits at (100, 60).
		g.pixelInset = new Rect(100 * (slot % 8), 60 * (slot / 8), 90, 50);
		return g;
	}
	static GUITexture Picture(string name, GameObject parent)
	{
		return Child(name, parent).AddComponent<GUITexture>();
	}
	/// <summary>
	/// With a null parent the object stays at the root and is active whenever its own flag is set.
	/// </summary>
	static GameObject Child(string name, GameObject parent)
	{
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.parent = parent.transform;
		return o;
	}
	/// <summary>
	/// count blank textures named name_0 up to name_(count-1): Art("flag", 10) gives flag_0 to
	/// flag_9.
	/// </summary>
	static Texture2D[] Art(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => new Texture2D(name + "_" + i)).ToArray();
	}
}
