/*
 * Opens the door and enables the cheese once every button shows its expected sprite and the
 * palette puzzle reports finished. The check repeats each tick until unlock succeeds, so a palette
 * that finishes later still opens the door.
 */
using UnityEngine;

public class ButtonHandler : MonoBehaviour {

	public GameObject[] buttons;
	public bool unlocked;
	public GameObject door;
	public GameObject cheese;

	public GameObject palletemanager;
	PalleteManager PM;

	string[] vals = new string[]{"bb","bo","br","bp","bg"};
	// Use this for initialization
	void Start () {
		PM = palletemanager.GetComponent<PalleteManager>();
	}
	
	void FixedUpdate () {
		if(!unlocked)
		{
			bool unlock = true;
			for(int i=0; i<buttons.Length; i++)
			{
				GameObject temp = buttons[i];
				tk2dSprite sprite = temp.GetComponent<tk2dSprite>();
				// The button at index i must show vals[i], so the order of the buttons array
				// matters.
				if(sprite.CurrentSprite.name != vals[i])
				{
					unlock = false;
					break;
				}
			}
			if(unlock)
			{
				this.unlock();
			}
		}
	}

	void unlock()
	{
		// If the palette is not finished, unlocked stays false and the attempt is retried on the
		// next tick.
		if(PM.finished)
		{
			cheese.GetComponent<Predmet>().enabled = true;
			if(audio != null)
				if(MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn)
					audio.Play();
			door.GetComponent<tk2dSprite>().SetSprite(door.GetComponent<tk2dSprite>().GetSpriteIdByName("wm-open"));
			unlocked = true;
		}
	}
}
