using UnityEngine;

/// <summary>
/// Live copies of the views under Resources/.
/// </summary>
public static class Prefabs
{
	public static GameObject Load(string path)
	{
		return Object.Instantiate(Resources.Load(path)) as GameObject;
	}
}
