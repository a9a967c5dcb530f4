/// <summary>
/// Receives music_on and music_off and plays or stops its object's music.
/// </summary>
[System.Serializable]
public class MenuMusic : UnityEngine.MonoBehaviour
{
	public virtual void music_on()
	{
		if (!audio.isPlaying)
			audio.Play();
	}
	public virtual void music_off()
	{
		audio.Stop();
	}
}
