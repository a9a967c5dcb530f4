/*
 * Serializable two-value enum whose values mark a forward or backward choice.
 */
using System;



[Serializable]

public enum Opponent

{

	Next,

	Back

}
