using UnityEngine;

/// <summary>
/// Tests whether the mouse lies on an object: within SpriteRadius x totalRadiusModifier of the
/// object's position plus Anchor, in world units.
/// </summary>
public class ClickableObject
{
	public GameObject gameObject;
	public tk2dSprite sprite;
	public float SpriteRadius = 100;
	public float totalRadiusModifier = 1;
	public Vector2 Anchor = Vector2.zero;

	public ClickableObject(GameObject gameObject)
	{
		this.gameObject = gameObject;
		sprite = gameObject.GetComponent<tk2dSprite>();
	}

	public bool hoverTest()
	{
		Vector2 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector2 centre = (Vector2)gameObject.transform.position + Anchor;
		return Vector2.Distance(mouse, centre) <= SpriteRadius * totalRadiusModifier;
	}
}
