/*
 * Every tick in which fuelState is 2, writes 3 into gasdoorState.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
	public GameObject gas_entrance;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if(LevelHandler.getHandler().getLevelData("fuelState") == 2)
		{
			LevelHandler.getHandler().appendData("gasdoorState",3);
		}
	}
}
