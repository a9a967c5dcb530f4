/*
 * Serializable two-value enum that tells the player's side apart from the opposing side.
 */
using System;



[Serializable]

public enum OpponentTeams

{

	Player,

	Opponent

}
