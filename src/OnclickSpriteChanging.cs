/*
 * Cycles the sprite through the names in vals each time the object is clicked and released. A
 * click counts only if the optional level data requirements match. FixedUpdate sets the sprite
 * from current_ptr every tick, and an optional mirror sprite shows "lb-1" at index 0 and "lb-2"
 * otherwise.
 */
using UnityEngine;

public class OnclickSpriteChanging : MonoBehaviour {
	public int current_ptr;
	public bool enableReq0;
	public int reqValue0;
	public string reqName0;
	public bool enableReq1;
	public int reqValue1;
	public string reqName1;
	tk2dSprite _s;
	public tk2dSprite _mirror;
	ClickableObject _co;
	bool mouseDown;
	/// <summary>
	/// -1 leaves the clickable's own radius unchanged.
	/// </summary>
	public float RADIUS = -1;
	public string[] vals = new string[9];
	// Use this for initialization
	void Start () {
		_s = gameObject.GetComponent<tk2dSprite>();
		_co = new ClickableObject(gameObject);
		_co.totalRadiusModifier = 0.5f;
	}
	
	void FixedUpdate () {
		if(RADIUS != -1)
		{
			_co.SpriteRadius = RADIUS;
		}
		// A click is a press while hovering followed by a release while still hovering; moving off
		// the object cancels it.
		if(_co.hoverTest())
		{
			if(Input.GetMouseButton(0))
			{
				mouseDown = true;
			}
			else if(mouseDown)
			{
				OnClick ();
			}
		}
		else
		{
			mouseDown = false;
		}
		_s.SetSprite(_s.GetSpriteIdByName(vals[current_ptr]));
	}
	void OnClick()
	{
		// When a requirement fails, mouseDown stays set, so every later tick with the button up
		// over the object retries OnClick.
		if(!enableReq0 || LevelHandler.getHandler().getLevelData(reqName0) == reqValue0)
		{
			if(!enableReq1 || LevelHandler.getHandler().getLevelData(reqName1) == reqValue1)
			{
				mouseDown = false;
				current_ptr++;
				if(audio != null)
					if(MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn)
						audio.Play();
				if(current_ptr > vals.Length -1)
				{
					current_ptr = 0;
				}
				// The first null or empty entry acts as the end of the list: with vals
				// {"a","b",null,...} the index goes 0, 1, then back to 0 instead of 2.
				if(vals[current_ptr] == null || vals[current_ptr] == string.Empty)
				{
					current_ptr = 0;
				}
				if(_mirror != null)
				{
					if(current_ptr == 0)
					{
						_mirror.SetSprite(_mirror.GetSpriteIdByName("lb-1"));
					}
					else
					{
						_mirror.SetSprite(_mirror.GetSpriteIdByName("lb-2"));
					}
				}
			}
		}
	}
}
