using UnityEngine;

/// <summary>
/// This class is attached to spiral in the start room.
/// If previous level is no completed it is notified by
/// activating object. (So spiral can appear only if previuos level is solved)
/// </summary>
public class LevelRequired : MonoBehaviour 
{
	/// <summary>
	/// Scene Id of the level which has to be completed
	/// </summary>
	public int levelId = 0; 
	public GameObject gObject;
	
	void Start () 
	{
		
	}
	
	void FixedUpdate () 
	{	
		// Evaluated every physics step, so the object hides as soon as the level's completion
		// value reaches 1.
		if ( LevelHandler.getHandler().getLevelData(levelId, WELSARIOLevelLoader.COMPLETETION) < 1 )
		{
			gObject.SetActive(true);
		}
		else
		{
			gObject.SetActive(false);
		}
	}
}
