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
/// <summary>
/// The three Chartboost components only say that they were set up.
/// </summary>
public class ChartboostStandIn : MonoBehaviour
{
	protected void Awake()
	{
		Engine.Say(GetType().Name + " set up");
	}
}
public class CBManager : ChartboostStandIn
{
}
public class CBEventListener : ChartboostStandIn
{
}
public class ChartBoost : ChartboostStandIn
{
}
