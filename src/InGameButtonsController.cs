/*
 * Handles the in-level buttons by game object name: restart, the pause toggle and moving on to the
 * next level. Update plays the button's animation once when the static canGoToNextLevel flag turns
 * on, and Escape toggles the pause menu. The next-level path picks the target scene from the level
 * order, bonus and completion rules.
 */
using UnityEngine;

/// <summary>
/// This scripts controlls the RestartGame, HomeButton, NextLevel buttons behaviour.
/// </summary>
public class InGameButtonsController : MonoBehaviour 
{
    /// <summary>
    /// Static and shared across instances, so any code can enable the next-level animation.
    /// </summary>
    public static bool canGoToNextLevel = false;
	
    public GameObject button;
   
    /// <summary>
    /// Limits the animation to one play per component instance, even while the flag stays true.
    /// </summary>
    private bool animPlayed = false; // flag for playing the level end animation
   
    // Use this for initialization
    void Start() 
    {

    }
    
    void Update()
    {
        if ( canGoToNextLevel && !animPlayed)
        {
            animPlayed = true;
            
            Animation anim = button.GetComponent<Animation>();
            anim.Play();
        }
        
        if ( Input.GetKeyDown( KeyCode.Escape ) )
        {
            MonoSingletonPersistent<InterfaceHandler>.GetInstance().UIControllsVisible = !MonoSingletonPersistent<InterfaceHandler>.GetInstance().UIControllsVisible;
        }
    }
	
	void setAllChildrenActive( bool val )
	{
		for ( int i = 0; i < gameObject.transform.GetChildCount(); ++i )
		{
			gameObject.transform.GetChild(i).gameObject.SetActive(val);
		}
	}
	
	void Clicked(tk2dUIItem clickedUIItem) 
	{
		string name = clickedUIItem.gameObject.name;
		
		if ( name == "RestartButton" )
		{
			LevelHandler.getHandler().loadLevel ( LevelHandler.getHandler().currentLevel, LevelHandler.RESTART_LOAD );
			CustomMouseManager.clickAmount--;
		}
		if ( name == "homeButton")
		{
			// The counter is only decremented when the pause menu is being opened, not when it is
			// being closed.
			if ( MonoSingletonPersistent<InterfaceHandler>.GetInstance().UIControllsVisible == false )
			{
				CustomMouseManager.clickAmount--;
			}
			MonoSingletonPersistent<InterfaceHandler>.GetInstance().UIControllsVisible = !MonoSingletonPersistent<InterfaceHandler>.GetInstance().UIControllsVisible;
		}
		if ( name == "PlayNextButton")
		{
			CustomMouseManager.clickAmount--;
			MonoSingletonPersistent<AskForReviewController>.GetInstance().finishedLevels++;
			
			int nextLevel = LevelHandler.GetLevelId(LevelHandler.GetNextLevel( LevelHandler.getHandler().currentLevel ));
			
			Debug.Log ("Next level: " + nextLevel);
			
			// The four levels after FIRST_BONUS advance by plain id instead of the level order.
			if (LevelHandler.getHandler().currentLevel >= LevelHandler.FIRST_BONUS && LevelHandler.getHandler().currentLevel <= LevelHandler.FIRST_BONUS + 3)
			{
				nextLevel = LevelHandler.getHandler().currentLevel + 1;	
			}
			if ( LevelHandler.getHandler().currentLevel == 31 )
			{
				nextLevel = LevelHandler.MENU;
			}
			
			// The ending is only kept if every level from 1 to LAST_LEVEL has completion of at
			// least 1; otherwise the player goes to the menu.
			if (nextLevel == LevelHandler.ENDING )
			{
				for ( int i = 1; i <= LevelHandler.LAST_LEVEL; i++)
				{
					if ( LevelHandler.getHandler().getLevelData(i, WELSARIOLevelLoader.COMPLETETION) < 1)
					{
						nextLevel = LevelHandler.MENU;
						break;
					}
				}
			}
			
			bool okToSendScore = true;
			for ( int i = 1; i <= LevelHandler.LAST_LEVEL; i++)
			{
				if ( LevelHandler.getHandler().getLevelData(i, WELSARIOLevelLoader.COMPLETETION) < 1)
				{
					okToSendScore = false;
					break;
				}
			}
			// At this point nextLevel can no longer be ENDING. It becomes ENDING again only below,
			// when all levels are complete and _lastSentAmount equals 100000.
			if (nextLevel == LevelHandler.ENDING )
			{
				nextLevel = LevelHandler.MENU;
			}
			
			if ( okToSendScore == true && GCScore._lastSentAmount == 100000 )
			{
				nextLevel = LevelHandler.ENDING;
			}
			
			// The score is sent only on the path that loads the ending.
			if ( nextLevel == LevelHandler.ENDING )
			{
				MonoSingletonPersistent<GCScore>.GetInstance().sendScore();
			}
		
			Debug.Log( "Loading level: " + nextLevel);
			LevelHandler.getHandler().loadLevel( nextLevel, LevelHandler.RESTART_LOAD );
		}
	}
}
