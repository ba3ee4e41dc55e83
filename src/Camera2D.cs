using UnityEngine;

/// <summary>
/// The map camera. In the menu, while no room is zoomed in, a drag scrolls it up and down; when the
/// map opens again it is back where it was when a level was loaded.
/// </summary>
public class Camera2D : MonoBehaviour
{
	public static Camera2D lastCamera;
	/// <summary>
	/// The camera's y when a level was loaded from the map; NaN until then.
	/// </summary>
	public static float lastMapCameraY = float.NaN;

	private void Awake()
	{
		lastCamera = this;
	}

	private void Start()
	{
		if (!float.IsNaN(lastMapCameraY))
		{
			Vector3 position = transform.localPosition;
			transform.localPosition = new Vector3(position.x, lastMapCameraY, position.z);
		}
	}

	private void Update()
	{
		if (LevelHandler.getHandler().currentLevel != LevelHandler.MENU || RoomSelectObject.zoomedIn)
		{
			return;
		}
		Vector2 drag = MonoSingleton<TouchController>.GetInstance().difference;
		float height = 2 * GetComponent<Camera>().orthographicSize;
		transform.localPosition = transform.localPosition - new Vector3(0, drag.y * height, 0);
	}
}
