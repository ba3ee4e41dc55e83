/*
 * Checks a rotating-pipe puzzle made of this object's children. Each tick reads one pipe. After a
 * full sweep it tests all the results, and when every pipe is solved it writes "pipestate" = 1,
 * disables the pipes and hides the object 50 ticks later. A blinking light alternates every 10
 * ticks, red before the solve and green after.
 */
using UnityEngine;

public class PipeManager : MonoBehaviour {

	/// <summary>
	/// One entry per checked child; the first ChildCount - 4 children are read by index.
	/// </summary>
	bool[] bValues;
	public GameObject red;
	public GameObject red_on;
	public GameObject green;
	public GameObject green_on;
	bool beepV;
	int ptr;
	bool unlocked;
	/// <summary>
	/// Starts at -1 and keeps decreasing, so it only reaches 0 after checkAllValues sets it to 50.
	/// </summary>
	int dissapearTimer = -1;
	int beep = 10;

	// Use this for initialization
	void Start () {
		bValues=new bool[gameObject.transform.GetChildCount()-4];
	}
	
	void FixedUpdate () {
		beep--;
		if(beep <= 0)
		{
			beep = 10;
			beepV = !beepV;
			if(!unlocked)
			{
				red_on.SetActive(beepV);
			}
			else
			{
				green_on.SetActive(beepV);
			}
		}
		if(dissapearTimer == 0)
		{
			unlocked = true;
			gameObject.SetActive(false);
		}
		else
		{
			dissapearTimer--;
		}
		if(!unlocked)
		{
			// The full set is evaluated when ptr wraps, before the next sweep starts overwriting
			// results.
			if(ptr >= bValues.Length)
			{
				ptr = 0;
				checkAllValues();
			}
			checkValue(ptr);
			ptr++;
		}
	}

	void checkValue(int i)
	{
		pipeScript test = gameObject.transform.GetChild(i).gameObject.GetComponent<pipeScript>();
		if(test != null)
		{
			// A pipe counts as solved at rotation 0 or when marked unnessary; a child without a
			// pipeScript keeps its false entry and blocks the solve.
			if(test.rot == 0 || test.unnessary)
			{
				bValues[i] = true;
			}
			else
			{
				bValues[i] = false;
			}
		}
	}

	void Disable(int i)
	{
		pipeScript test = gameObject.transform.GetChild(i).gameObject.GetComponent<pipeScript>();
		if(test != null)
		{
			test.enabled = false;
		}
	}

	void checkAllValues()
	{
		// Skips the check while the disappear countdown is running.
		if(dissapearTimer > 0)
		{
			return;
		}
		bool allRight = true;
		foreach(bool v in bValues)
		{
			if(v == false)
			{
				allRight = false;
			}
		}
		if(allRight)
		{
			unlocked = true;
			LevelHandler.getHandler().appendData("pipestate",1);
			for(int i=0;i<bValues.Length;i++)
			{
				Disable(i);
			}
			if(audio != null)
			if(MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn)
				audio.Play();
			dissapearTimer = 50;
		}
	}
}
