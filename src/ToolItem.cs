using UnityEngine;

/// <summary>
/// The clickable part of a tool: whether it is being dragged, and the steps left of its current use.
/// </summary>
public class ToolItem : ClickableObject
{
	public bool beingDrag;
	public int ACTION_STATE;

	public ToolItem(GameObject gameObject) : base(gameObject)
	{
	}
}
