/// <summary>
/// Lets the player step the opponent team up or down through slots 0 to 9 without ever landing on
/// the player's own team. Start reads the player's team, picks a different opponent, saves it under
/// "oppentsteam" and paints both flags and uniforms. A release on a button whose BtnType is op_up
/// or op_down moves the opponent index, saves it and repaints the opponent side; other BtnType
/// values do nothing on release. The indices are static, so separate up and down button instances
/// share one value. Both texture arrays need ten entries, one per slot.
/// </summary>
[System.Serializable]
public class OpponentSelector : UnityEngine.MonoBehaviour
{
	public click_state BtnType;
	public UnityEngine.GUITexture pup_guitexture;
	public UnityEngine.GUITexture pdown_guitexture;
	public UnityEngine.GUITexture playerflages_guitexture;
	public UnityEngine.GUITexture oppontflages_guitexture;
	public UnityEngine.Texture2D[] flages_texture2d;
	public UnityEngine.AudioClip click_BtnSound;
	[System.NonSerialized]
	public static int p_flage_no;
	[System.NonSerialized]
	public static int op_flage_no;
	public UnityEngine.GameObject Player;
	public UnityEngine.GameObject Opponent;
	public UnityEngine.Texture2D[] uniform_Texture;
	public OpponentSelector()
	{
		BtnType = click_state.p_up;
	}
	public virtual void btn_sound()
	{
		if (UnityEngine.PlayerPrefs.GetInt("sound") == 1)
			audio.PlayOneShot(click_BtnSound);
	}
	public virtual void Start()
	{
		p_flage_no = UnityEngine.PlayerPrefs.GetInt("playerteam");
		// Opponent defaults to slot 0, or to 1 when the player holds 0, so the two start
		// different.
		op_flage_no = 0;
		if (p_flage_no == 0)
			op_flage_no = 1;
		UnityEngine.PlayerPrefs.SetInt("oppentsteam", op_flage_no);
		playerflages_guitexture.texture = flages_texture2d[p_flage_no];
		oppontflages_guitexture.texture = flages_texture2d[op_flage_no];
		Player.renderer.material.mainTexture = uniform_Texture[p_flage_no];
		this.Opponent.renderer.material.mainTexture = uniform_Texture[op_flage_no];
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
		if (BtnType == click_state.op_up)
		{
			UnityEngine.Debug.Log("up");
			// Steps up one, but jumps two when the next slot is the player's; past the top it
			// wraps to 0, or to 1 if the player holds 0. Example: player 5, opponent 4 gives 6;
			// player 9, opponent 8 gives 0.
			if (p_flage_no != op_flage_no + 1)
				if (op_flage_no < 9)
					op_flage_no++;
				else if (p_flage_no == 0)
					op_flage_no = 1;
				else
					op_flage_no = 0;
			else if (op_flage_no < 8)
				op_flage_no += 2;
			else if (p_flage_no == 0)
				op_flage_no = 1;
			else
				op_flage_no = 0;
			UnityEngine.PlayerPrefs.SetInt("oppentsteam", op_flage_no);
			oppontflages_guitexture.texture = flages_texture2d[op_flage_no];
			this.Opponent.renderer.material.mainTexture = uniform_Texture[op_flage_no];
		}
		else if (BtnType == click_state.op_down)
		{
			// Mirror of the up step: jumps two over the player's slot and wraps below 0 to 9, or
			// to 8 if the player holds 9. Example: player 0, opponent 1 fails every guard and
			// becomes 9.
			if (p_flage_no != op_flage_no - 1)
				if (op_flage_no > 0)
					op_flage_no--;
				else if (p_flage_no == 9)
					op_flage_no = 8;
				else
					op_flage_no = 9;
			else if (op_flage_no > 1)
				op_flage_no -= 2;
			else if (p_flage_no == 9)
				op_flage_no = 8;
			else
				op_flage_no = 9;
			UnityEngine.PlayerPrefs.SetInt("oppentsteam", op_flage_no);
			oppontflages_guitexture.texture = flages_texture2d[op_flage_no];
			this.Opponent.renderer.material.mainTexture = uniform_Texture[op_flage_no];
		}
	}
	public virtual bool IsMobile()
	{
		return UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer || UnityEngine.Application.platform == UnityEngine.RuntimePlatform.Android;
	}
}
