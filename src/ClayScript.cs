/*
 * Drops this clay into the first free position within 100 units whose matching "seed" + index flag
 * is 1. It then plays the carrier's animation, optionally writes a level value and disables
 * itself, so the placement happens only once.
 */
using UnityEngine;

public class ClayScript : MonoBehaviour {

	public Transform[] positions;
	public int modValue;
	public string modName;

	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
		for(int i=0; i<positions.Length; i++)
		{
			Transform test = positions[i];
			if(test.childCount == 0 && LevelHandler.getHandler().getLevelData("seed"+i) == 1 && Vector3.Distance(test.position,transform.position) < 100)
			{
				transform.parent.parent.gameObject.animation.Play("SpadeAnim3");
				transform.parent = test;
				// The z offset of -1 keeps the clay in front of the position it is attached to.
				transform.localPosition = Vector3.zero + new Vector3(0,0,-1);
				transform.localScale = Vector3.one;
				transform.localRotation = Quaternion.identity;
				// An empty modName skips the level data write.
				if(modName != string.Empty)
				{
					LevelHandler.getHandler().appendData(LevelHandler.getHandler().currentLevel,modName,modValue);
				}
				enabled = false;
				if(audio != null)
					if(MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn)
						audio.Play();
				break;
			}
		}
	}
}
