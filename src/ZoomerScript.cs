using UnityEngine;

/// <summary>
/// Sits on the map camera: zoomOn eases it onto a room and zooms (zoom is the camera's size there);
/// zoomOn(null, 0f) eases it back to where it was.
/// </summary>
public class ZoomerScript : MonoBehaviour
{
	private static Transform _target;
	private static float _zoom;

	private Camera _camera;
	private bool _away;
	private Vector3 _home;
	private float _homeSize;

	public static void zoomOn(Transform target, float zoom)
	{
		_target = target;
		_zoom = zoom;
		if (target == null)
		{
			RoomSelectObject.zoomedIn = false;
		}
	}

	private void Start()
	{
		_camera = GetComponent<Camera>();
	}

	private void Update()
	{
		if (_target != null && !_away)
		{
			_away = true;
			_home = transform.position;
			_homeSize = _camera.orthographicSize;
		}
		if (!_away)
		{
			return;
		}
		Vector3 goal = _target != null ? new Vector3(_target.position.x, _target.position.y, _home.z) : _home;
		float size = _target != null ? _zoom : _homeSize;
		transform.position = transform.position + (goal - transform.position) / 10;
		_camera.orthographicSize += (size - _camera.orthographicSize) / 10;
		if (_target == null && (goal - transform.position).magnitude < 1)
		{
			transform.position = _home;
			_camera.orthographicSize = _homeSize;
			_away = false;
		}
	}
}
