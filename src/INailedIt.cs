/*
 * Every 10 ticks, once the nail's Nastroj is disabled, enables the first SpriteChangingObject on
 * the object. Under "NailPositionBot" that component targets "nail-3" and writes 2. After the
 * first component reports a change, it is switched off and a second one, if present, takes over.
 */
using UnityEngine;

public class INailedIt : MonoBehaviour {
	SpriteChangingObject[] sco;
	Nastroj nas;
	/// <summary>
	/// Tick countdown; it resets to 10 each time the checks run.
	/// </summary>
	int updateRate = 10;
	// Use this for initialization
	public void Start () {
		sco = gameObject.GetComponents<SpriteChangingObject>();
		nas = gameObject.GetComponent<Nastroj>();
	}
	
	public void FixedUpdate () {
		updateRate--;
		if(updateRate <= 0)
		{
			updateRate = 10;
			if(!nas.enabled)
			{
				sco[0].enabled = true;
				if(transform.parent.gameObject.name == "NailPositionBot")
				{
					sco[0].ChangeToSprite = "nail-3";
					sco[0].modValue = 2;
				}
			}
			if(sco[0].hasBeenChanged)
			{
				sco[0].enabled = false;
				if(sco.Length > 1)
				{
					sco[1].enabled = true;
				}
			}
		}
	}
}
