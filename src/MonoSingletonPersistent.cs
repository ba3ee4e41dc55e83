using UnityEngine;

/// <summary>
/// A MonoSingleton whose object its Awake keeps across level loads.
/// </summary>
public class MonoSingletonPersistent<T> : MonoSingleton<T> where T : MonoBehaviour
{
	protected new void Awake()
	{
		base.Awake();
		if (this)
		{
			DontDestroyOnLoad(gameObject);
		}
	}
}
