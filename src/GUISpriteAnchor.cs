/// <summary>
/// The nine points of the screen that a GUISprite is placed from.
/// </summary>
public enum GUISpriteAnchor
{
	UpperLeft,
	UpperCenter,
	UpperRight,
	MiddleLeft,
	MiddleCenter,
	MiddleRight,
	LowerLeft,
	LowerCenter,
	LowerRight
}
