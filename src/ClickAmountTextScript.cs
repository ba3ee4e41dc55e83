/*
 * Shows the current level's click count as text and switches the parent's star sprite as the count
 * crosses the level's silver and bronze thresholds. It replays the parent's animation each time
 * the count changes.
 */
using UnityEngine;

public class ClickAmountTextScript : MonoBehaviour 
{

	private tk2dTextMesh _text;
	
	private tk2dSprite 	 _sprite;
	
	private int oldCM = 0;
	
	private int _silverStart;
	
	private int _bronzeStart;
	
	void Start() 
	{
		_text = 		gameObject.GetComponent<tk2dTextMesh>();
		_sprite = 		gameObject.transform.parent.gameObject.GetComponent<tk2dSprite>();
		// The shared counter is reset here, so every level starts counting from zero.
		CustomMouseManager.clickAmount = 0;
		
		_silverStart = MonoSingletonPersistent<ScoreRanges>.GetInstance().GetSilverStart(LevelHandler.getHandler().currentLevel);
		_bronzeStart = MonoSingletonPersistent<ScoreRanges>.GetInstance().GetBronzeStart(LevelHandler.getHandler().currentLevel);
	}
	
	void FixedUpdate() 
	{
		if ( oldCM != CustomMouseManager.clickAmount)
		{
			oldCM = CustomMouseManager.clickAmount;
			Animation anim = gameObject.transform.parent.gameObject.GetComponent<Animation>();
			anim.Stop();
			anim.Play();
			
			// With silver start 5 and bronze start 8: 1-4 clicks give "star", 5-7 give
			// "star-silver", and 8 or more give "star-bronze". A count of zero matches no branch
			// and leaves the sprite unchanged.
			if ( oldCM >= 1 && oldCM < _silverStart )
			{
				_sprite.SetSprite("star");
			}
			if ( oldCM >= _silverStart && oldCM < _bronzeStart )
			{
				_sprite.SetSprite("star-silver");
			}
			if ( oldCM >= _bronzeStart )
			{
				_sprite.SetSprite("star-bronze");
			}
		}
			
		_text.text = "" + CustomMouseManager.clickAmount;
		_text.Commit();
	}
}
