/// <summary>
/// Sets up a four-round tournament for the team stored under "player_tournament". matchwith draws
/// four distinct opponents, none equal to the player, and saves one per round in PlayerPrefs;
/// oponect_team_selection then reads the current round from "status_tounament", loads that round's
/// opponent, copies both teams into the "playerteam" and "oppentsteam" keys, and moves and reskins
/// the round marker. Start runs them in that order, so every Start draws a fresh set of four before
/// one is read. Both methods overwrite the static p_flage_no and op_flage_no.
/// </summary>
[System.Serializable]
public class TournamentMatch : UnityEngine.MonoBehaviour
{
	public UnityEngine.GUITexture playerflages_guitexture;
	public UnityEngine.GUITexture oppontflages_guitexture;
	public UnityEngine.Texture2D[] flages_texture2d;
	public UnityEngine.GUITexture match_status_gui;
	public UnityEngine.Texture2D[] match_status;
	private int group1;
	private int group2;
	private int semifinal;
	private int final;
	[System.NonSerialized]
	public static int p_flage_no;
	[System.NonSerialized]
	public static int op_flage_no;
	public virtual void Start()
	{
		this.matchwith();
		oponect_team_selection();
	}
	public virtual void Awake()
	{
	}
	public virtual void oponect_team_selection()
	{
		p_flage_no = UnityEngine.PlayerPrefs.GetInt("player_tournament");
		int status = UnityEngine.PlayerPrefs.GetInt("status_tounament");
		// Mirrors the tournament team into "playerteam", the key OpponentSelector also reads at
		// Start.
		UnityEngine.PlayerPrefs.SetInt("playerteam", p_flage_no);
		UnityEngine.Vector3 position;
		// Rounds 0 to 3 each read their own stored opponent and slide the marker to a viewport x
		// of 0.14, 0.38, 0.62 or 0.857; any other status keeps the opponent drawn last by
		// matchwith.
		if (status == 0)
		{
			print("OP_Flag_No " + UnityEngine.PlayerPrefs.GetInt("oppentsteam", op_flage_no));
			op_flage_no = UnityEngine.PlayerPrefs.GetInt("oponent_tournament_group1");
			UnityEngine.PlayerPrefs.SetInt("oppentsteam", op_flage_no);
			// Transform.position returns a copy, so x is changed on the local and written back.
			position = match_status_gui.transform.position;
			position.x = 0.14f;
			match_status_gui.transform.position = position;
		}
		else if (status == 1)
		{
			op_flage_no = UnityEngine.PlayerPrefs.GetInt("oponent_tournament_group2");
			UnityEngine.PlayerPrefs.SetInt("oppentsteam", op_flage_no);
			position = match_status_gui.transform.position;
			position.x = 0.38f;
			match_status_gui.transform.position = position;
			UnityEngine.Debug.Log("op_flage_no :" + op_flage_no);
		}
		else if (status == 2)
		{
			op_flage_no = UnityEngine.PlayerPrefs.GetInt("oponent_tournament_semifinal");
			UnityEngine.PlayerPrefs.SetInt("oppentsteam", op_flage_no);
			position = match_status_gui.transform.position;
			position.x = 0.62f;
			match_status_gui.transform.position = position;
		}
		else if (status == 3)
		{
			op_flage_no = UnityEngine.PlayerPrefs.GetInt("oponent_tournament_final");
			UnityEngine.PlayerPrefs.SetInt("oppentsteam", op_flage_no);
			position = match_status_gui.transform.position;
			position.x = 0.857f;
			match_status_gui.transform.position = position;
		}
		playerflages_guitexture.texture = flages_texture2d[p_flage_no];
		oppontflages_guitexture.texture = flages_texture2d[op_flage_no];
		// match_status is indexed by the raw status, so it needs an entry for each round from 0 to
		// 3.
		match_status_gui.texture = match_status[status];
	}
	public virtual void matchwith()
	{
		p_flage_no = UnityEngine.PlayerPrefs.GetInt("player_tournament");
		UnityEngine.PlayerPrefs.SetInt("team_selected", 1);
		// Integer Random.Range excludes its upper bound, so opponents come from 0 to 8; each loop
		// redraws until the value differs from the player and from every earlier pick.
		op_flage_no = UnityEngine.Random.Range(0, 9);
		while (p_flage_no == op_flage_no) op_flage_no = UnityEngine.Random.Range(0, 9);
		UnityEngine.PlayerPrefs.SetInt("oponent_tournament_group1", op_flage_no);
		group1 = op_flage_no;
		op_flage_no = UnityEngine.Random.Range(0, 9);
		while (p_flage_no == op_flage_no || op_flage_no == group1) op_flage_no = UnityEngine.Random.Range(0, 9);
		UnityEngine.PlayerPrefs.SetInt("oponent_tournament_group2", op_flage_no);
		group2 = op_flage_no;
		op_flage_no = UnityEngine.Random.Range(0, 9);
		while (p_flage_no == op_flage_no || (op_flage_no == group1 || op_flage_no == group2)) op_flage_no = UnityEngine.Random.Range(0, 9);
		UnityEngine.PlayerPrefs.SetInt("oponent_tournament_semifinal", op_flage_no);
		semifinal = op_flage_no;
		op_flage_no = UnityEngine.Random.Range(0, 9);
		while (p_flage_no == op_flage_no || (op_flage_no == group1 || (op_flage_no == group2 || op_flage_no == semifinal))) op_flage_no = UnityEngine.Random.Range(0, 9);
		UnityEngine.PlayerPrefs.SetInt("oponent_tournament_final", op_flage_no);
		final = op_flage_no;
	}
}
