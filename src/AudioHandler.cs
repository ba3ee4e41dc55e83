using UnityEngine;

/// <summary>
/// Plays the background music while music is on; scripts ask it whether sounds may play.
/// </summary>
public class AudioHandler : MonoSingletonPersistent<AudioHandler>
{
	public bool SoundOn
	{
		get { return MonoSingletonPersistent<PlayerProperties>.GetInstance().SoundOn; }
	}

	private new void Awake()
	{
		base.Awake();
		gameObject.AddComponent<AudioSource>().clip = Resources.Load("Music/theme") as AudioClip;
	}

	private void Update()
	{
		bool musicOn = MonoSingletonPersistent<PlayerProperties>.GetInstance().MusicOn;
		if (musicOn && !audio.isPlaying)
		{
			audio.Play();
		}
		else if (!musicOn && audio.isPlaying)
		{
			audio.Stop();
		}
	}
}
