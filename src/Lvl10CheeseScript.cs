/*
 * Every 10 ticks, enables the Predmet component once heverState reaches 9; nothing here disables
 * it again.
 */
using UnityEngine;

public class Lvl10CheeseScript : MonoBehaviour {
	Predmet _pred;
	public int checkTimer = 10;

	// Use this for initialization
	void Start () {
		_pred = gameObject.GetComponent<Predmet>();
	}
	
	void FixedUpdate () {
		checkTimer--;
		if(checkTimer <= 0)
		{
			checkTimer = 10;
			if(LevelHandler.getHandler().getLevelData("heverState") == 9 && !_pred.enabled)
			{
				_pred.enabled = true;
			}
		}
	}
}
