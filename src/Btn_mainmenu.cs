/*
 * Main-menu button kinds; Game gives one to each menubtns it builds.
 */
using System;



[Serializable]

public enum Btn_mainmenu

{

	Play,

	Credit,

	Helps,

	MoreGames,

	AdsFree,

	Setting,

	Tournament,

	rateus

}
