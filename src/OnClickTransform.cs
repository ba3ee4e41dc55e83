using UnityEngine;

/// <summary>
/// Each click on the object turns it by angle degrees and adds one to the level data modName.
/// </summary>
public class OnClickTransform : MonoBehaviour
{
	public float angle = 90;
	public string modName;

	private ClickableObject _co;

	private void Start()
	{
		_co = new ClickableObject(gameObject);
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0) && _co.hoverTest())
		{
			transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z + angle);
			LevelHandler.getHandler().appendData(modName, LevelHandler.getHandler().getLevelData(modName) + 1);
		}
	}
}
