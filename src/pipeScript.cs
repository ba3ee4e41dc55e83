/*
 * Makes one pipe tile that turns a quarter turn each time it is clicked and released. Its rot
 * value, 0 to 3, is what PipeManager reads to decide whether the pipe is solved. Pipes marked
 * unnessary are held at rot 0 every tick.
 */
using UnityEngine;

public class pipeScript : MonoBehaviour {
	ClickableObject _co;
	public int rot;
	public bool unnessary;
	bool mouseDown;

	// Use this for initialization
	void Start () {
		_co = new ClickableObject(gameObject);
		// Integer Random.Range excludes 4, giving a start of 0 to 3 quarter turns.
		rot = Random.Range(0,4);
		if(rot >= 4)
		{
			rot -= 4;
		}
		// The object's name must have a digit as its second character, or int.Parse throws.
		int x = int.Parse(gameObject.name.ToCharArray()[1]+string.Empty) - 1;
		Vector3 position = new Vector3(162*x,0,0);
		if(gameObject.name.StartsWith("a"))
		{
			position = new Vector3(162*x,0,0);
		}
		if(gameObject.name.StartsWith("b"))
		{
			position = new Vector3(162*x,-162,0);
		}
		if(gameObject.name.StartsWith("c"))
		{
			position = new Vector3(162*x,-324,0);
		}
		Transform tr = gameObject.transform;
		tr.rotation = Quaternion.identity;
		// The rotation is reset, then set to 90 degrees per step of rot.
		tr.eulerAngles = new Vector3(0,0,90*rot);
	}

	void FixedUpdate () {
		if(unnessary)
		{
			rot = 0;
		}
		// A press over the pipe followed by a release over it rotates once; moving off cancels the
		// press.
		if(_co.hoverTest())
		{
			if(Input.GetMouseButton(0))
			{
				mouseDown = true;
			}
			else if(mouseDown)
			{
				mouseDown = false;
				if(audio != null)
					if(MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn)
						audio.Play();
				rotate();
			}
		}
		else
		{
			mouseDown = false;
		}
	}
	void rotate()
	{
		rot++;
		// Wraps from 3 back to 0.
		if(rot >= 4)
		{
			rot-=4;
		}
		Transform tr = gameObject.transform;
		tr.rotation = Quaternion.identity;
		tr.eulerAngles = new Vector3(0,0,90*rot);
	}
}
