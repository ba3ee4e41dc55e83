/*
 * Plays this object's animation once, when both planks sit on boards of their own colour and all
 * eight nails report state 2. FixedUpdate re-evaluates the puzzle every tick through
 * checkForFinish. The animated flag keeps the animation from restarting. setVisible is the public
 * entry that shows or hides the balloon, plays its sound and enables the cheese's Predmet
 * component.
 */
using UnityEngine;

public class Baloon : MonoBehaviour {
	public GameObject plank0;
	public GameObject plank1;
	public Predmet _cheese;
	Animation anim;
	bool finished;
	bool animated;
	/// <summary>
	/// Per-plank result for planks 0 and 1; a plank whose parent matches neither board position
	/// keeps its previous value.
	/// </summary>
	bool[] doskys = new bool[2];
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<Animation>();
	}
	
	void FixedUpdate () {
		checkForFinish();
		if(finished && !animated)
		{
			animated = true;
			anim.Play();
		}
	}
	public void setVisible(int val)
	{
		if(audio != null)
			if(MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn)
				audio.Play();
		// Only 1 shows the renderer; any other value hides it, while the cheese is enabled either
		// way.
		gameObject.renderer.enabled = val == 1?true:false;
		_cheese.enabled = true;
	}

	void checkForFinish()
	{
		GameObject test = plank0;
		// A plank counts as correct when it lies on a board position and shows that board's
		// sprite, for example "b-board" under "blueBoardPos".
		if(test.transform.parent.gameObject.name == "blueBoardPos")
		{
			tk2dSprite ts = test.GetComponent<tk2dSprite>();
			if(ts.CurrentSprite.name == "b-board")
			{
				doskys[0] = true;
			}
			else
			{
				doskys[0] = false;
			}
		}
		if(test.transform.parent.gameObject.name == "whiteBoardPos")
		{
			tk2dSprite ts = test.GetComponent<tk2dSprite>();
			if(ts.CurrentSprite.name == "w-board")
			{
				doskys[0] = true;
			}
			else
			{
				doskys[0] = false;
			}
		}

		test = plank1;
		if(test.transform.parent.gameObject.name == "blueBoardPos")
		{
			tk2dSprite ts = test.GetComponent<tk2dSprite>();
			if(ts.CurrentSprite.name == "b-board")
			{
				doskys[1] = true;
			}
			else
			{
				doskys[1] = false;
			}
		}
		if(test.transform.parent.gameObject.name == "whiteBoardPos")
		{
			tk2dSprite ts = test.GetComponent<tk2dSprite>();
			if(ts.CurrentSprite.name == "w-board")
			{
				doskys[1] = true;
			}
			else
			{
				doskys[1] = false;
			}
		}
		if(!doskys[0] || !doskys[1])
		{
			finished = false;
			return;
		}
		else
		{
			finished = true;
			// Checks level data keys "nail0State" through "nail7State"; any value other than 2
			// clears finished.
			for(int i=0; i<8;i++)
			{
				if(LevelHandler.getHandler().getLevelData("nail"+i+"State") != 2)
				{
					finished = false;
					break;
				}
			}
		}
	}
}
