using UnityEngine;

/// <summary>
/// Hide this object if Level ID == current level Id
/// Else display
/// </summary>
public class HideIfLevelIsSelected : MonoBehaviour 
{
	// integer id of the level in which the object should be hidden
	public int roomId = 0;
	// object to change the state of
	public GameObject _object;
	
	void Start()
	{
	}
	
	void FixedUpdate()
	{
		// Checked every physics step, so the object follows the selected room without any event
		// being sent.
		if ( _object != null )
		{
			if ( LevelMap.roomPtr == roomId )
			{
				_object.SetActive(false);
			}
			else
			{
				_object.SetActive(true);
			}
		}
	}
}
