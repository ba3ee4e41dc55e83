using UnityEngine;

/// <summary>
/// Something a tool (Nastroj) can be used on or put in.
/// </summary>
public abstract class Container : MonoBehaviour
{
	public abstract bool canPutInObject(GameObject o);

	public abstract bool canUseOnObject(GameObject o);

	public abstract void useOnGameObject(GameObject o);

	/// <summary>
	/// Called every physics step.
	/// </summary>
	public abstract void secUpdate();

	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
		secUpdate();
	}
}
