using UnityEngine;

/// <summary>
/// Attached to a button which goes to the next level
/// </summary>
public class PlayNextLevelButton : MonoBehaviour 
{
	void Start() 
	{
		
	}
	
	void Update() 
	{
		
	}
	
	public void PlayAudio()
	{
		// Plays only when an AudioSource is attached and sound is enabled.
		if ( null != audio && MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn )
		{
			audio.Play();
		}
	}
}
