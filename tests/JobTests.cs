// One test a job of ../shared/JOBS.md, played through the example's scenes as a player does,
// then the error paths that the jobs rest on. The scripts keep static state, so tests run one at
// a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new instance for every test, so the constructor runs before each one and Dispose
/// after it.
/// </summary>
public class JobTests : IDisposable
{
	TextWriter console = Console.Out;
	StringWriter output = new StringWriter();
	Game game;
	public JobTests()
	{
		// PlayerPrefs and menubtns' static fields outlive a test in this process, so both are
		// reset before the menu loads.
		PlayerPrefs.DeleteAll();
		menubtns.leadbolt_fre = false;
		// Captured before the Game exists, so the first scene's lines are in output for Job01.
		Console.SetOut(output);
		game = new Game();
	}
	public void Dispose()
	{
		// Gives the console back, so later output does not land in this test's buffer.
		Console.SetOut(console);
	}
	/// <summary>
	/// What the player saw and heard since the last call.
	/// </summary>
	string[] Said()
	{
		// The text ends with a newline, so the last element is an empty string; the assertions
		// match whole lines, so it does not disturb them.
		string[] lines = output.ToString().Split(Environment.NewLine);
		output.GetStringBuilder().Clear();
		return lines;
	}
	static string Shows(string name)
	{
		// A missing or hidden object makes Find return null and this throw, which fails the test.
		return GameObject.Find(name).GetComponent<GUITexture>().texture.name;
	}
	static bool MusicPlays()
	{
		return GameObject.Find("Main Camera").audio.isPlaying;
	}
	void Do(params string[] commands)
	{
		foreach (string command in commands)
			game.Do(command);
	}
	[Fact]
	public void Job01_FirstStartSavesDefaultsPlaysMusicAndShowsAd()
	{
		// The constructor's two seconds of frames have already run; the first start must have
		// saved player 4, opponent 1, and sound and music on.
		Assert.Equal(new[] { 4, 1, 1, 1 }, new[] { "playerteam", "oppentsteam", "sound", "Music" }.Select(k => PlayerPrefs.GetInt(k)));
		Assert.True(MusicPlays());
		// Exactly one airpush ad line in everything printed so far, the first load included.
		Assert.Single(Said(), "ad shown by airpush");
	}
	[Fact]
	public void Job02_PlayHidesMenuAndOpensTeamWindow()
	{
		// Drops the startup lines, so only the tap's output is checked.
		Said();
		// Tap and Run instead of Do, whose fixed two seconds would pass the moment the menu goes.
		game.Tap("btn_play");
		game.Run(1.3f);
		// After the tap's two frames and 1.3 s the menu is still there; 0.2 s later it is gone,
		// which brackets the moment it is hidden.
		Assert.NotNull(GameObject.Find("GameObject"));
		game.Run(0.2f);
		string[] said = Said();
		Assert.Contains("btn_play plays animation btn_play_selector", said);
		Assert.Contains("btn_team plays animation btn_team_selector", said);
		Assert.Contains("btn_setting plays animation btn_setting_selector", said);
		Assert.Contains("ad shown by startaps", said);
		Assert.Null(GameObject.Find("GameObject"));
		// Default -1, so a missing key fails instead of passing as 0.
		Assert.Equal(0, PlayerPrefs.GetInt("is_tounament_match", -1));
		Assert.NotNull(GameObject.Find("team_window"));
		Assert.True(menubtns.is_child_window_show);
	}
	[Fact]
	public void Job03_SettingOpensSettingsWindow()
	{
		Said();
		Do("btn_setting");
		string[] said = Said();
		Assert.Contains("btn_play plays animation btn_play_selector", said);
		Assert.Contains("ad shown by startaps", said);
		Assert.NotNull(GameObject.Find("settings_window"));
		Assert.True(menubtns.is_child_window_show);
	}
	[Fact]
	public void Job04_TournamentLoadsTournamentScene()
	{
		Said();
		Do("btn_team");
		string[] said = Said();
		Assert.Contains("btn_team plays animation btn_team_selector", said);
		Assert.Contains("ad shown by airpush", said);
		// Build matches any case, so the scene name is compared ignoring case.
		Assert.Equal("tournament", Application.loadedLevelName, StringComparer.OrdinalIgnoreCase);
		Assert.NotNull(GameObject.Find("stage_marker"));
		Assert.Equal(2, PlayerPrefs.GetInt("is_tounament_match"));
	}
	[Fact]
	public void Job05_CreditAndHelpBlockMenuUntilClosed()
	{
		// Each window must set the flag while open and clear it on close, and each close must
		// leave no window shown.
		foreach (string button in new[] { "Credit", "Helps" })
		{
			Do(button);
			Assert.NotNull(GameObject.Find(button == "Credit" ? "credit_window" : "help_window"));
			Assert.True(menubtns.is_child_window_show);
			Do("close");
			Assert.Null(GameObject.Find("credit_window") ?? GameObject.Find("help_window"));
			Assert.False(menubtns.is_child_window_show);
		}
	}
	[Fact]
	public void Job05_ResetUnblocksMenuHalfASecondAfterClosing()
	{
		// reset is sent by hand while the window stays open: the flag is still set 0.4 s later and
		// cleared by 0.6 s.
		Do("Credit");
		GameObject.Find("credit_window").SendMessage("reset");
		game.Run(0.4f);
		Assert.True(menubtns.is_child_window_show);
		game.Run(0.2f);
		Assert.False(menubtns.is_child_window_show);
	}
	[Fact]
	public void Job06_MoreGamesAlternatesSceneAndAppWall()
	{
		Do("MoreGames");
		// moregames is not a scene Build knows, so the example ends there.
		Assert.Equal("moregames", Application.loadedLevelName);
		Assert.True(game.Over);
		// A new Game keeps PlayerPrefs and the scripts' static fields, so the second tap takes the
		// other branch and stays on the menu.
		game = new Game();
		Said();
		Do("MoreGames");
		Assert.Contains(Said(), l => l.StartsWith("open http://ad.leadboltads.net/show_app_wall"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
	[Fact]
	public void Job07_AdsFreeAndRateUsOpenStore()
	{
		Said();
		Do("AdsFree", "rateus");
		// Only the lines of opened addresses, in tap order: AdsFree's first, then rateus's.
		string[] opened = Said().Where(l => l.StartsWith("open ")).ToArray();
		Assert.Equal(new[] { "open https://play.google.com/store/apps/details?id=com.example.football.adsfree&hl=en", "open https://play.google.com/store/apps/details?id=com.example.football.free&hl=en" }, opened);
	}
	[Fact]
	public void Job08_ButtonShowsPressedPlaysClickAndFiresOnceOnPhone()
	{
		Said();
		Do("rateus");
		string[] said = Said();
		// A tap gives the click first, then the pressed art _1, then the normal art _0.
		Assert.Equal(new[] { "sound click", "rateus shows rateus_1", "rateus shows rateus_0" }, said.Take(3));
		Assert.Single(said, l => l.StartsWith("open "));
		// With sound 0 the click is not played.
		PlayerPrefs.SetInt("sound", 0);
		Do("rateus");
		Assert.DoesNotContain("sound click", Said());
		// A tournament button in the Tournament scene must then click exactly once with sound back
		// on.
		Do("btn_team");
		Said();
		PlayerPrefs.SetInt("sound", 1);
		Do("newgame");
		Assert.Single(Said(), "sound click");
	}
	[Fact]
	public void Job08_MouseOnDesktopFiresButtonsOnce()
	{
		// Set after the constructor, so the menu was built as on Android, but taps now send mouse
		// messages without touches.
		Application.platform = RuntimePlatform.WindowsPlayer;
		Said();
		Do("rateus");
		string[] said = Said();
		Assert.Contains("rateus shows rateus_1", said);
		Assert.Single(said, l => l.StartsWith("open "));
		Do("btn_team");
		Said();
		Do("newgame");
		said = Said();
		Assert.Single(said, "sound click");
		// One scene line: the mouse release loaded Select_Tournement_Team only once.
		Assert.Single(said, "scene Select_Tournement_Team");
	}
	[Fact]
	public void Job09_BackKeyQuitsMenuUnlessWindowOpenAndLeavesTournament()
	{
		// escape with Credit open does not quit, but after close it does; in a new Game, escape in
		// Tournament returns to MainMenu instead.
		Do("Credit", "escape");
		Assert.False(game.Over);
		Do("close", "escape");
		Assert.True(game.Over);
		game = new Game();
		Do("btn_team", "escape");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(game.Over);
	}
	[Fact]
	public void Job09_BackKeyIgnoredOnDesktop()
	{
		// On WindowsPlayer escape on the menu does not end the run.
		Application.platform = RuntimePlatform.WindowsPlayer;
		Do("escape");
		Assert.False(game.Over);
	}
	[Fact]
	public void Job10_MusicTogglesAndStopsOrPlays()
	{
		// Music starts at 1 and back turns it to 0. The shown texture runs opposite to the value:
		// 0 shows Music_1, 1 shows Music_0.
		Do("btn_setting", "Music_back");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal("Music_1", Shows("Music_value"));
		Assert.False(MusicPlays());
		Do("Music_next");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal("Music_0", Shows("Music_value"));
		Assert.True(MusicPlays());
	}
	[Fact]
	public void Job11_SoundTogglesAndClicksFollow()
	{
		// next also turns sound 1 into 0, so both buttons toggle; the art is inverted as for
		// music.
		Do("btn_setting", "Sound_next");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal("Sound_1", Shows("Sound_value"));
		Said();
		// time_next serves only as a button whose click is heard or not.
		Do("time_next");
		Assert.DoesNotContain("sound click", Said());
		Do("Sound_back");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("Sound_0", Shows("Sound_value"));
		Do("time_next");
		Assert.Contains("sound click", Said());
	}
	[Fact]
	public void Job12_DifficultyAndTimeStepAndWrapAtBothEnds()
	{
		Do("btn_setting");
		// From 0, difficulty has three values, so back wraps it to 2; time has four, so back wraps
		// it to 3; next from the top wraps to 0.
		foreach ((string button, string key, int value) in new[] { ("Difficulty_back", "difficulty", 2), ("Difficulty_next", "difficulty", 0), ("Difficulty_next", "difficulty", 1), ("time_back", "time", 3), ("time_next", "time", 0), ("time_next", "time", 1) })
		{
			Do(button);
			Assert.Equal(value, PlayerPrefs.GetInt(key));
			// For these two rows the texture index equals the value, unlike Music and Sound.
			Assert.Equal(key == "time" ? "time_" + value : "Difficulty_" + value, Shows(key == "time" ? "time_value" : "Difficulty_value"));
		}
	}
	[Fact]
	public void Job13_SettingsWindowShowsSavedValuesAndMusicFollows()
	{
		// Saved before the window opens, so its pictures must show them; music 0 must also keep
		// the menu music stopped.
		PlayerPrefs.SetInt("Music", 0);
		PlayerPrefs.SetInt("sound", 0);
		PlayerPrefs.SetInt("difficulty", 2);
		PlayerPrefs.SetInt("time", 3);
		Do("btn_setting");
		Assert.Equal(new[] { "Music_1", "Sound_1", "Difficulty_2", "time_3" }, new[] { "Music", "Sound", "Difficulty", "time" }.Select(n => Shows(n + "_value")));
		Assert.False(MusicPlays());
	}
	[Fact]
	public void Job14_OpponentStepsSkipsPlayerAndWraps()
	{
		Do("btn_play");
		// The default player is 4: the first op_down gives 9, op_up wraps 9 to 0, and 3 up gives 5
		// and 5 down gives 3, skipping the player.
		foreach ((string button, int team) in new[] { ("op_down", 9), ("op_up", 0), ("op_up", 1), ("op_up", 2), ("op_up", 3), ("op_up", 5), ("op_down", 3) })
		{
			Do(button);
			Assert.Equal(team, PlayerPrefs.GetInt("oppentsteam"));
			Assert.Equal("flag_" + team, Shows("opponent_flag"));
			Assert.Equal("uniform_" + team, GameObject.Find("Opponent").renderer.material.mainTexture.name);
		}
	}
	[Fact]
	public void Job14_OpponentWrapsPastPlayerAtEitherEnd()
	{
		// start is the opponent once the window has opened: 1 with player 0, 0 with player 9; each
		// step skips the player and wraps past either end.
		foreach ((int player, int start, string button, int team) in new[] { (0, 1, "op_down", 9), (0, 1, "op_up", 2), (9, 0, "op_down", 8), (9, 0, "op_up", 1) })
		{
			PlayerPrefs.SetInt("playerteam", player);
			game = new Game();
			Do("btn_play");
			Assert.Equal(start, PlayerPrefs.GetInt("oppentsteam"));
			Do(button);
			Assert.Equal(team, PlayerPrefs.GetInt("oppentsteam"));
		}
		// The last round left player 9 and opponent 1: down gives 0, then 8, skipping 9; up from 8
		// skips 9 and wraps to 0.
		Do("op_down", "op_down");
		Assert.Equal(8, PlayerPrefs.GetInt("oppentsteam"));
		Do("op_up");
		Assert.Equal(0, PlayerPrefs.GetInt("oppentsteam"));
	}
	[Fact]
	public void Job15_TournamentTeamStartsAtSavedAndWraps()
	{
		Do("btn_team");
		// Set after Tournament loads but before newgame builds the team chooser that reads it.
		PlayerPrefs.SetInt("player_tournament", 9);
		Said();
		Do("newgame");
		// newgame plays one swipe and no click.
		Assert.Single(Said(), "sound swipe");
		Assert.Equal("flag_9", Shows("player_flag"));
		// next wraps 9 to 0; back wraps 0 to 9 and then gives 8.
		foreach ((string button, int team) in new[] { ("arrow_next", 0), ("arrow_back", 9), ("arrow_back", 8) })
		{
			Do(button);
			Assert.Equal(team, PlayerPrefs.GetInt("player_tournament"));
			Assert.Equal("flag_" + team, Shows("player_flag"));
		}
	}
	[Fact]
	public void Job16_TournamentButtonsNavigateAfterOneSecond()
	{
		Do("btn_team", "newgame");
		Assert.Equal("Select_Tournement_Team", Application.loadedLevelName);
		// Each load happens within Do's two seconds.
		game.Do("play_select_team");
		Assert.Equal("Tournament", Application.loadedLevelName);
		// Set by hand so the back button can be seen to clear it.
		menubtns.is_child_window_show = true;
		game.Tap("back_select_team");
		// The tap's two frames plus 0.85 s stay under one second and the scene stays; 0.2 s more
		// passes it and MainMenu loads.
		game.Run(0.85f);
		Assert.Equal("Tournament", Application.loadedLevelName);
		game.Run(0.2f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(menubtns.is_child_window_show);
		// play_match in the team window loads Play match, which Build does not know, so the run
		// ends.
		Do("btn_play", "play_match");
		Assert.Equal("Play match", Application.loadedLevelName);
		Assert.True(game.Over);
	}
	[Fact]
	public void Job17_StagePlaysDrawnOpponentsOfChosenTeam()
	{
		string[] stage = { "group1", "group2", "semifinal", "final" };
		Do("btn_team", "newgame");
		// player_tournament starts at 0, so each arrow_next picks the next team, 1 to 8; each pick
		// must draw four different opponents, none of them that team.
		for (int team = 1; team <= 8; team++)
		{
			Do("arrow_next", "play_select_team");
			int[] drawn = stage.Select(s => PlayerPrefs.GetInt("oponent_tournament_" + s)).ToArray();
			Assert.Equal(4, drawn.Distinct().Count());
			Assert.DoesNotContain(team, drawn);
			// newgame returns to the chooser for the next pick.
			Do("newgame");
		}
		float[] marker = { 0.14f, 0.38f, 0.62f, 0.857f };
		for (int status = 0; status < 4; status++)
		{
			PlayerPrefs.SetInt("status_tounament", status);
			Application.LoadLevel("Tournament");
			game.Run(0.1f);
			int[] drawn = stage.Select(s => PlayerPrefs.GetInt("oponent_tournament_" + s)).ToArray();
			// The last pick, 8, must now be the player, and the stage's drawn team the opponent.
			Assert.Equal(8, PlayerPrefs.GetInt("playerteam"));
			Assert.Equal(drawn[status], PlayerPrefs.GetInt("oppentsteam"));
			Assert.Equal("flag_8", Shows("player_flag"));
			Assert.Equal("flag_" + drawn[status], Shows("opponent_flag"));
			// The marker must move to the stage's x and show stage_0 to stage_3.
			Assert.Equal(marker[status], GameObject.Find("stage_marker").transform.position.x);
			Assert.Equal("stage_" + status, Shows("stage_marker"));
		}
	}
	[Fact]
	public void Job18_ChartboostSetUpOnEveryThirdLoad()
	{
		Do("btn_team", "newgame", "back_select_team");
		// Split at each scene line: four loads, the constructor's MainMenu and one per tap.
		string[] loads = string.Join("\n", Said()).Split("scene ").Skip(1).ToArray();
		// CBManager, CBEventListener and ChartBoost must appear on the first and fourth loads
		// only, that is every third load.
		Assert.Equal(new[] { true, false, false, true }, loads.Select(l => l.Contains("CBManager set up") && l.Contains("CBEventListener set up") && l.Contains("ChartBoost set up")));
	}
	[Fact]
	public void BlockedMenuIgnoresTaps()
	{
		// While Help is open the menu taps must open and animate nothing; after close, rateus
		// works again.
		Do("Helps");
		Said();
		Do("rateus", "btn_play");
		Assert.DoesNotContain(Said(), l => l.StartsWith("open ") || l.Contains("plays animation"));
		Do("close", "rateus");
		Assert.Contains(Said(), l => l.StartsWith("open "));
	}
}
