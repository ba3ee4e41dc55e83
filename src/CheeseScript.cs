/*
 * Each physics step, shows the first child's renderer only while Predmet is enabled and active.
 */
using UnityEngine;

public class CheeseScript : MonoBehaviour {
	private Predmet _pred;

	// Use this for initialization
	void Start () {
		_pred = gameObject.GetComponent<Predmet>();
	}
	
	void FixedUpdate() {
		// Expects at least one child object.
		gameObject.transform.GetChild(0).gameObject.renderer.enabled = _pred.enabled && _pred.active;
	}
}
