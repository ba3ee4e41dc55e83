using UnityEngine;

/// <summary>
/// This script deal with main menu interaction
/// </summary>
public class InteractionController : MonoBehaviour 
{
	
	void Start() 
	{
		
	}
	
	
	
	void Clicked(tk2dUIItem clickedUIItem) 
	{
		// Objects are matched by their scene name, so renaming the object disables this link.
		if ( clickedUIItem.gameObject.name == "WelsarioGames" )
		{
			Application.OpenURL("http://studio.example/");
		}
	}
}
