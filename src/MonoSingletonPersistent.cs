using UnityEngine;

/// <summary>
/// A MonoSingleton whose object is kept across level loads.
/// </summary>
public class MonoSingletonPersistent<T> : MonoSingleton<T> where T : MonoBehaviour
{
	public static new T GetInstance()
	{
		T instance = MonoSingleton<T>.GetInstance();
		DontDestroyOnLoad(instance.gameObject);
		return instance;
	}

	protected new void Awake()
	{
		base.Awake();
		if (this)
		{
			DontDestroyOnLoad(gameObject);
		}
	}
}
