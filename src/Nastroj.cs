using UnityEngine;

/// <summary>
/// A tool the player drags. Dropped, it is used on the first enabled Container under the mouse that
/// accepts it, and goes back to where it lay once that use is over, unless the use placed it (which
/// disables this component). Dropped on nothing, it goes back at once.
/// </summary>
public class Nastroj : MonoBehaviour
{
	/// <summary>
	/// Steps that one use of a tool lasts.
	/// </summary>
	public int actionSteps = 30;
	public ToolItem _toolItem;

	private Vector3 _home;

	private void Awake()
	{
		_toolItem = new ToolItem(gameObject);
	}

	private void Start()
	{
		_home = transform.position;
	}

	private void FixedUpdate()
	{
		if (_toolItem.ACTION_STATE > 0)
		{
			if (--_toolItem.ACTION_STATE == 0)
			{
				transform.position = _home;
			}
			return;
		}
		if (!_toolItem.beingDrag && Input.GetMouseButtonDown(0) && _toolItem.hoverTest())
		{
			_toolItem.beingDrag = true;
		}
		if (!_toolItem.beingDrag)
		{
			return;
		}
		Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = new Vector3(mouse.x, mouse.y, transform.position.z);
		if (!Input.GetMouseButton(0))
		{
			_toolItem.beingDrag = false;
			Drop();
		}
	}

	private void Drop()
	{
		foreach (Container container in FindObjectsOfType<Container>())
		{
			if (container.enabled && container.gameObject != gameObject && new ClickableObject(container.gameObject).hoverTest() && container.canUseOnObject(gameObject))
			{
				container.useOnGameObject(gameObject);
				_toolItem.ACTION_STATE = actionSteps;
				return;
			}
		}
		transform.position = _home;
	}
}
