/*
 * While the tool's item is being dragged, hides the bubble's own renderer and every renderer under
 * it, then shows them again once dragging stops.
 */
using UnityEngine;

public class BubbleScript : MonoBehaviour {
	public new Renderer renderer;
	public Nastroj nastroj;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		renderer.enabled = !nastroj._toolItem.beingDrag;
		Renderer[] rs = transform.GetComponentsInChildren<Renderer>();
		foreach(Renderer r in rs)
		{
			r.enabled = !nastroj._toolItem.beingDrag;
		}
	}
}
