/*
 * Opponent chooser button kinds; Game builds buttons named op_up and op_down.
 */
using System;



[Serializable]

public enum click_state

{

	p_up,

	op_up,

	op_down

}
