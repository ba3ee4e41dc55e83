using UnityEngine;

/// <summary>
/// Placeholder component with no behaviour.
/// </summary>
public class QuitAppScript : MonoBehaviour 
{
	void Start() 
	{
		
	}
	
	void Update() 
	{
		
	}
}
