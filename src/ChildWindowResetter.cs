/// <summary>
/// Coroutine waits half a second, then clears menubtns.is_child_window_show, unlocking the menu
/// buttons.
/// </summary>
[System.Serializable]
public class ChildWindowResetter : UnityEngine.MonoBehaviour
{
	public virtual System.Collections.IEnumerator reset()
	{
		yield return new UnityEngine.WaitForSeconds(0.5f);
		menubtns.is_child_window_show = false;
	}
}
