/*
 * Adds an empty handler to the assigned animator's AnimationEventTriggered in Start; EventTrigger,
 * whenever it runs, unsubscribes itself from the animator that raised it.
 */
using UnityEngine;

public class AnimationTest : MonoBehaviour 
{
	
	public tk2dSpriteAnimator animation;
	
	void Start () 
	{
		animation.AnimationEventTriggered += delegate(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frame) {};
		
		animation.AnimationEventTriggered -= EventTrigger;
	}
	void Update()
	{
		
	}
	void EventTrigger(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip, int frame) 
	{
		animator.AnimationEventTriggered -= EventTrigger;
	}
	
	
	
	
}
