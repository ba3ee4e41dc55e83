/*
 * Once wheelState becomes 1, swaps the wheel's Nastroj off and its OnClickTransform on, doing this
 * only once.
 */
using UnityEngine;

public class WheelController : MonoBehaviour {
	Nastroj _n;
	OnClickTransform _oct;
	bool appended;

	// Use this for initialization
	void Start () {
		_n = gameObject.GetComponent<Nastroj>();
		_oct = gameObject.GetComponent<OnClickTransform>();
	}
	
	void FixedUpdate () {
		if(LevelHandler.getHandler().getLevelData("wheelState") == 1 && !appended)
		{
			_n.enabled = false;
			appended = true;
			_oct.enabled = true;
		}
	}
}
