// Stand-ins for the ad SDKs, which are not rebuilt: they show no ad and reach no server. Each logs
// one line when it is used. AdStandIn is the "showads" receiver of the objects "airpush" and
// "startaps"; CBManager, CBEventListener and ChartBoost are the Chartboost components that
// AddingChartBoost adds by name.
using UnityEngine;

public class AdStandIn : MonoBehaviour
{
	public void showads()
	{
		Engine.Say("ad shown by " + gameObject.name);
	}
}
public class CBManager : MonoBehaviour
{
	void Awake()
	{
		Engine.Say("CBManager set up");
	}
}
public class CBEventListener : MonoBehaviour
{
	void Awake()
	{
		Engine.Say("CBEventListener set up");
	}
}
public class ChartBoost : MonoBehaviour
{
	void Awake()
	{
		Engine.Say("ChartBoost set up");
	}
}
