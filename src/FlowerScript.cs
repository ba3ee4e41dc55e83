/*
 * Grows a flower when the configured tool is used on it, provided clay is planted. Growth eases
 * the animation speed toward 1. A static counter shared by all flowers writes "stone" = 1 when the
 * second flower calls unlockStone. enableBufferfly reveals the paired flower's butterfly and plays
 * a sound.
 */
using UnityEngine;

public class FlowerScript : Container {
	
	public GameObject ToolToChange;
	public GameObject butterfly;
	public Transform clayPosition;
	public FlowerScript secondFlower;
	public bool used;
	public int ptr;
	public bool forceAnimOnTool;
	/// <summary>
	/// Shared by every FlowerScript and reset in each Start.
	/// </summary>
	static int totalFlowerGrown = 0;
	Animation animation;
	float speed;
	
	public override bool canPutInObject (GameObject o)
	{
		return false;
	}
	
	public override bool canUseOnObject (GameObject o)
	{
		// Matches by object name, and needs at least one child under clayPosition.
		if(o.name.Equals(ToolToChange.name) && clayPosition.childCount>0)
		{
			return true;
		}
		return false;
	}
	public override void useOnGameObject (GameObject o)
	{
		if(o.name.Equals(ToolToChange.name))
		{
			speed = 1;
		}
	}
	
	public override void secUpdate ()
	{

	}
	
	public override void Start ()
	{
		animation = gameObject.GetComponent<Animation>();
		animation["FlowerAnim"].speed = 0;
		// Clearing the shared counter in each Start resets it when the flowers initialise.
		totalFlowerGrown = 0;
	}
	
	public override void FixedUpdate ()
	{
		// Moves 1/50 of the remaining gap per tick: from 0 toward 1 the speed becomes 0.02, then
		// 0.0396, then about 0.0588.
		animation["FlowerAnim"].speed += (speed-animation["FlowerAnim"].speed)/50;
	}
	public void unlockStone()
	{
		totalFlowerGrown++;
		// Only the exact count of 2 writes the value, so later calls write nothing.
		if(totalFlowerGrown == 2)
		{
			LevelHandler.getHandler().appendData("stone",1);
		}
	}
	public void enableBufferfly()
	{
		// The visibility test uses this flower's butterfly, but the renderers turned on belong to
		// secondFlower's butterfly.
		if(!butterfly.renderer.enabled)
		{
			MeshRenderer[] rs = secondFlower.butterfly.GetComponentsInChildren<MeshRenderer>();
			foreach(MeshRenderer r in rs)
			{
				r.enabled = true;
			}
			secondFlower.butterfly.renderer.enabled = true;
		}
		if(audio!=null)
			if(MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn)
			audio.Play();
	}
}
