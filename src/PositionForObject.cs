using UnityEngine;

/// <summary>
/// A place that holds one of the objects it accepts (by name). The object put here stays and its
/// tool is disabled; modName is set to modValue in the level data.
/// </summary>
public class PositionForObject : Container
{
	public GameObject[] acceptableObjects;
	public string modName;
	public int modValue;

	private GameObject _held;

	public override bool canPutInObject(GameObject o)
	{
		return canUseOnObject(o);
	}

	public override bool canUseOnObject(GameObject o)
	{
		if (o == null || _held != null)
		{
			return false;
		}
		foreach (GameObject acceptable in acceptableObjects)
		{
			if (acceptable != null && acceptable.name == o.name)
			{
				return true;
			}
		}
		return false;
	}

	public override void useOnGameObject(GameObject o)
	{
		_held = o;
		o.transform.parent = transform;
		o.transform.localPosition = new Vector3(0, 0, -1);
		Nastroj tool = o.GetComponent<Nastroj>();
		if (tool != null)
		{
			tool.enabled = false;
		}
		if (!string.IsNullOrEmpty(modName))
		{
			LevelHandler.getHandler().appendData(modName, modValue);
		}
	}

	public override void secUpdate()
	{
	}
}
