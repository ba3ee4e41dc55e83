using UnityEngine;

/// <summary>
/// The one live component of type T in the scene: the registered one, else one found in the scene,
/// else a new object carrying it. A second copy destroys itself in Awake.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T GetInstance()
	{
		if (_instance == null)
		{
			_instance = FindObjectOfType<T>();
		}
		if (_instance == null)
		{
			_instance = new GameObject(typeof(T).Name).AddComponent(typeof(T)) as T;
		}
		return _instance;
	}

	protected void Awake()
	{
		if (_instance == null)
		{
			_instance = this as T;
		}
		else if (_instance != this)
		{
			Destroy(gameObject);
		}
	}
}
