/*
 * Component with an empty Awake, so it adds no behaviour.
 */
using UnityEngine;

public class GameCenterButton : MonoBehaviour 
{
	void Awake () 
	{
		
	}
}
