using UnityEngine;

/// <summary>
/// A room on the map: a click on it, while no room is zoomed in, selects its level panel and zooms
/// onto it.
/// </summary>
public class RoomSelectObject : MonoBehaviour
{
	public static bool zoomedIn = false;

	public int roomId;
	public float zoom = 384;

	private ClickableObject _co;

	private void Start()
	{
		_co = new ClickableObject(gameObject);
	}

	private void Update()
	{
		if (!zoomedIn && Input.GetMouseButtonUp(0) && _co.hoverTest())
		{
			LevelMap.roomPtr = roomId;
			zoomedIn = true;
			ZoomerScript.zoomOn(transform, zoom);
		}
	}
}
