using UnityEngine;

/// <summary>
/// The player's settings, kept in PlayerPrefs; both are on until turned off.
/// </summary>
public class PlayerProperties : MonoSingletonPersistent<PlayerProperties>
{
	public bool SoundOn
	{
		get { return PlayerPrefs.GetInt("SoundOn", 1) == 1; }
		set { PlayerPrefs.SetInt("SoundOn", value ? 1 : 0); }
	}

	public bool MusicOn
	{
		get { return PlayerPrefs.GetInt("MusicOn", 1) == 1; }
		set { PlayerPrefs.SetInt("MusicOn", value ? 1 : 0); }
	}
}
