/*
 * Runs a colour-square puzzle. Each click advances a square's colour among five sprites. A
 * square's correct colour comes from the end of its object name. When every square registered in
 * the shared SQManager matches, "electricity" is set to 1, and after that clicks on any square are
 * ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class SQScript : MonoBehaviour {
	ClickableObject _co;
	public SQManager sQManager;
	List<SQScript> allSQs{
		get{ return sQManager.allSQs;}
	}
	bool unlocked;
	bool mouseDown;
	string[] names = {
		"blue",
		"red",
		"yellow",
		"pink",
		"green"
	};
	/// <summary>
	/// -1 means no colour yet; the first updateColor picks a random index from 0 to 4.
	/// </summary>
	public int ptr = -1;
	/// <summary>
	/// -2 means not yet resolved from the object name.
	/// </summary>
	public int rightPtr = -2;
	
	// Use this for initialization
	void Start () {
		_co = new ClickableObject(gameObject);
		_co.SpriteRadius = 90;
		allSQs.Add(this);
	}

	void FixedUpdate () {
		updateColor();
		if(!unlocked){
			if(_co.hoverTest())
			{
				if(Input.GetMouseButton(0))
				{
					mouseDown = true;
				}
				else if(mouseDown)
				{
					mouseDown = false;
					if(!unlocked && LevelHandler.getHandler().getLevelData("electricity") != 1)
					{
						ptr++;
						if(audio != null)
							if(MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn)
								audio.Play();
						// Wrapping through updateColor before checkAll keeps an index of 5 from
						// being compared; it becomes 0 first.
						updateColor();
						checkAll();
					}
				}
			}
			else
			{
				mouseDown = false;
			}
		}
	}

	void updateColor()
	{
		if(rightPtr == -2)
		{
			setCurrentRightPtr();
		}
		if(ptr == -1)
			ptr = Random.Range(0,5);
		if(ptr >= 5)
		{
			ptr -= 5;
		}
		_co.sprite.SetSprite(_co.sprite.GetSpriteIdByName("sq-" + names[ptr]));
	}

	void setCurrentRightPtr()
	{
		// Drops the first three characters and takes the first colour the remainder ends with, so
		// a name like "sq-red" gives index 1. With no match rightPtr stays -2 and can never equal
		// ptr.
		string currentName = gameObject.name.Substring(3);
		for(int i=0; i<names.Length; i++)
		{
			if(currentName.EndsWith(names[i]))
			{
				rightPtr = i;
				break;
			}
		}
	}

	public void checkAll()
	{
		bool check = true;
		foreach(SQScript sq in allSQs)
		{
			if(sq != null)
			if(sq.ptr != sq.rightPtr)
			{
				check = false;
				break;
			}
		}
		if(check)
		{
			unlocked = true;
			LevelHandler.getHandler().appendData("electricity",1);
		}
	}
}
