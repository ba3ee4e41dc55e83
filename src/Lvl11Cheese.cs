using UnityEngine;

public class Lvl11Cheese : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Predmet _p = gameObject.GetComponent<Predmet>();
		// Re-read every frame, so the cheese is collectable only while "cheeseProductionState" is
		// exactly 2.
		_p.enabled = LevelHandler.getHandler().getLevelData("cheeseProductionState") == 2;
	}
}
