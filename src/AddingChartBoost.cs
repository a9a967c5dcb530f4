/// <summary>
/// Counts its own Awake calls in the persistent PlayerPrefs key "ChartBoost" and builds the
/// CBManager, CBEventListener and ChartBoost objects only when the count reads 1. Start puts the
/// count back to 0 once it reaches 3, so the cycle is: 1 creates, 2 and 3 take the destroy branch,
/// then 1 creates again.
/// </summary>
[System.Serializable]
public class AddingChartBoost : UnityEngine.MonoBehaviour
{
	private UnityEngine.GameObject goCBM;
	private UnityEngine.GameObject goCBE;
	private UnityEngine.GameObject goCB;
	public virtual void Awake()
	{
		UnityEngine.PlayerPrefs.SetInt("ChartBoost", UnityEngine.PlayerPrefs.GetInt("ChartBoost", 0) + 1);
		if (UnityEngine.PlayerPrefs.GetInt("ChartBoost", 0) == 1)
		{
			print("Chartboost Awake");
			goCBM = new UnityEngine.GameObject();
			goCBM.AddComponent("CBManager");
			goCBE = new UnityEngine.GameObject();
			goCBE.AddComponent("CBEventListener");
		}
		else
		{
			UnityEngine.Object.Destroy(goCBM, 0.1f);
			UnityEngine.Object.Destroy(goCBE, 0.1f);
			UnityEngine.Object.Destroy(goCB, 0.1f);
		}
	}
	public virtual System.Collections.IEnumerator Start()
	{
		if (UnityEngine.PlayerPrefs.GetInt("ChartBoost", 0) == 1)
		{
			print("Chartboost Start");
			goCB = new UnityEngine.GameObject();
			goCB.AddComponent("ChartBoost");
			yield return null;
		}
		else if (UnityEngine.PlayerPrefs.GetInt("ChartBoost", 0) == 3) UnityEngine.PlayerPrefs.SetInt("ChartBoost", 0);
	}
	public virtual void Update()
	{
	}
}
