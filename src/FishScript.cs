/*
 * Moves the fish along the rod states stored in level data. With rodState at 3 and wormState at 1,
 * it stops its own animation, resumes the rope's, jumps to the hook and sets rodState to 4. In
 * states 4 and 5 it follows the hook at a fixed offset and tilt. At state 5 it advances to 6 and
 * enables its Nastroj component.
 */
using UnityEngine;

public class FishScript : MonoBehaviour {
	public GameObject rope;
	public GameObject hook;
	public GameObject cheese;
	public GameObject fishCaptured;
	public GameObject Hook
	{
		get{ return hook; }
		set{ hook = value; }
	}
	Nastroj _nastroj;
	/// <summary>
	/// Offset from the hook position applied every tick in states 4 and 5.
	/// </summary>
	Vector3 fishPositionFix = new Vector3(21.8f,-106.6f,-0.2f);
	Vector3 fishRotationFix = new Vector3(0,0,-8);
	// Use this for initialization
	void Start () {
		_nastroj = gameObject.GetComponent<Nastroj>();
	}
	
	void FixedUpdate () {
		if(LevelHandler.getHandler().getLevelData("rodState") == 3 && LevelHandler.getHandler().getLevelData("wormState") == 1)
		{
			// Setting rodState to 4 right after this block means the block runs only on the first
			// tick that meets its condition.
			if(gameObject.animation != null)
			{
				gameObject.animation.Stop();
				AnimationController _ac = rope.GetComponent<AnimationController>();
				_ac.continueAnimation();
			}
			gameObject.transform.position = hook.transform.position;
			LevelHandler.getHandler().appendData("rodState",4);
		}
		if(LevelHandler.getHandler().getLevelData("rodState") == 4 || LevelHandler.getHandler().getLevelData("rodState") == 5)
		{
			gameObject.transform.position = hook.transform.position + fishPositionFix;
			gameObject.transform.rotation = Quaternion.identity;
			// Rotation is reset first and then set to a -8 degree z tilt.
			gameObject.transform.eulerAngles = fishRotationFix;
		}
		if(LevelHandler.getHandler().getLevelData("rodState") == 5)
		{
			LevelHandler.getHandler().appendData("rodState",6);
			_nastroj.enabled = true;
		}
	}
	public void PlayAudio()
	{
		if(MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn)
		audio.Play();
	}
}
