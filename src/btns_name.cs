/*
 * Settings rows; Game names buttons and sizes texture arrays by this order.
 */
using System;



[Serializable]

public enum btns_name

{

	Music,

	Sound,

	Difficulty,

	time

}
