using UnityEngine;

/// <summary>
/// Resumes its object's paused animation.
/// </summary>
public class AnimationController : MonoBehaviour
{
	public void continueAnimation()
	{
		foreach (AnimationState state in animation)
		{
			state.speed = 1;
		}
		animation.Play();
	}
}
