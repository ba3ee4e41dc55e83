/*
 * Runs a whack-a-target round. Targets are registered with this controller and start lowered.
 * While no target is up and fewer than 10 right hits have landed, a random position is raised. The
 * label shows hits out of 10. Reaching 10 raises the cheese target once.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelController : MonoBehaviour {

	public List<GameObject> positions = new List<GameObject>();
	/// <summary>
	/// Targets write this through rightHits; the setter marks the label for a rebuild.
	/// </summary>
	int _rightHits;
	public tk2dTextMesh label;
	public GameObject cheeseTarget;
	bool finished;
	bool _labelUpdate;
	public int objectsUp;
	public int max_objectsUp = 1;

	public int rightHits
	{
		get{
			return _rightHits;
		}
		set{
			_rightHits = value;
			_labelUpdate = true;
		}
	}

	// Use this for initialization
	void Start () {
		foreach(GameObject o in positions)
		{
			if(o != null)
			{
				Target t = o.GetComponent<Target>();
				t.controller = this;
				t.popDown();
			}
		}
	}
	
	void FixedUpdate () {
		if(rightHits < 10)
		{
			if(objectsUp == 0)
			{
				// Random.Range with integer arguments excludes the upper bound, so every index in
				// the list can be picked; null entries simply skip the tick.
				GameObject g = positions[Random.Range(0,positions.Count)];
				if(g != null)
				{
					Target t = g.GetComponent<Target>();
					// A target still counting down its delay is not raised again.
					if(t.delay <= 0)
						t.popUp();
				}
			}
		}
		if(_labelUpdate)
		{
			// Setting rightHits here triggers the setter again, so the label refresh covers the
			// clamped value.
			if(rightHits > 10)
				rightHits = 10;
			_labelUpdate = false;
			// For example, 7 hits shows "7/10".
			label.text = string.Empty + rightHits + "/" + 10;
			label.ForceBuild();
		}
		if(rightHits == 10 && !finished)
		{
			finished = true;
			cheeseTarget.SetActive(true);
			Target him = cheeseTarget.GetComponent<Target>();
			him.popUp();
		}
	}
}
