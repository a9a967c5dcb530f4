/*
 * Step directions; each settings row gets one back and one next button.
 */
using System;



[Serializable]

public enum settingbtns

{

	back,

	next

}
