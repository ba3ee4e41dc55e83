using UnityEngine;

/// <summary>
/// Finished while the level data reqName equals reqValue.
/// </summary>
public class PalleteManager : MonoBehaviour
{
	public string reqName;
	public int reqValue;

	public bool finished
	{
		get { return LevelHandler.getHandler().getLevelData(reqName) == reqValue; }
	}
}
