/*
 * Navigation kinds, set on each tournament_play_back that Game builds.
 */
using System;



[Serializable]

public enum tbtns_status

{

	play_match,

	play_select_team,

	back_select_team,

	newgame

}
