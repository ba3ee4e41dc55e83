using UnityEngine;

/// <summary>
/// Depending on wherether im editor or main menu
/// choose wchich gui to display.
/// </summary>
public class CameraGUIHandler : MonoBehaviour 
{	
	// prefab
	public GameObject InGameGUI;
	// prefab
	public GameObject MenuGUI;
	
	
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs every frame, so exactly one of the two panels stays active while the current level
		// decides which.
		if (LevelHandler.getHandler().currentLevel == LevelHandler.MENU)
		{
			if ( MenuGUI != null )
				MenuGUI.SetActive ( true );
			if ( InGameGUI != null )
				InGameGUI.SetActive ( false );
		}
		else
		{
			if ( InGameGUI != null )
				InGameGUI.SetActive ( true );
			if ( MenuGUI != null )
				MenuGUI.SetActive ( false );
		}
	}
}
