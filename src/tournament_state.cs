using System;



/// <summary>
/// Team chooser arrows; Game names one button after each value.
/// </summary>
[Serializable]

public enum tournament_state

{

	arrow_next,

	arrow_back

}
