/*
 * Runs one pop-up target for LevelController. popUp raises the target by 0.25 y-scale per tick and
 * sets a countdown. When the countdown reaches 29 the target lowers itself. A click while the
 * delay is above 10 lowers it at once: type 0 adds a right hit and other types remove one, never
 * going below 0. Serious targets skip the countdown, clicks and random types.
 */
using UnityEngine;

public class Target : MonoBehaviour {
	public LevelController controller;
	ClickableObject _co;
	bool up;
	bool down;
	Transform _tran;
	tk2dSprite _sprite;
	public bool serious;
	/// <summary>
	/// Sprite names indexed by type; index 0 is the only type that scores.
	/// </summary>
	string[] types = {
		"target",
		"snail-target",
		"box-target",
		"milk-target"
	};
	public int delay = 60;
	public int type;
	/// <summary>
	/// Types are drawn from 0 to typeRange - 1, so values above 4 would run past types.
	/// </summary>
	public int typeRange = 4;

	public AudioSource hitGood;
	public AudioSource hitWrong;

	// Use this for initialization
	void Start () {
		_tran = gameObject.transform;
		_sprite = gameObject.GetComponent<tk2dSprite>();
		_co = new ClickableObject(gameObject);
		Vector3 temp = new Vector3(0,150,0);
		temp = _tran.TransformPoint(temp);
		// Click anchor is the point 150 local units above the pivot, as a world-space offset.
		_co.Anchor = new Vector2(temp.x-_tran.position.x,temp.y-_tran.position.y);
		randType();
	}
	
	void FixedUpdate () {
		if(!serious)
		{
			delay--;
			// With integer delays this is only 29, and the !down test keeps a lowering target from
			// being triggered again.
			if(delay < 30 && delay > 28 && !down)
			{
				popDown();
			}
		}
		if(down)
		{
			up = false;
			if(_tran.localScale.y <= 0)
			{
				down = false;
			}
			else
			{
				// From full height the target reaches 0 in four ticks.
				_tran.localScale = new Vector3(1,_tran.localScale.y-0.25f,1);
			}
		}
		if(up)
		{
			_tran.localScale = new Vector3(1,_tran.localScale.y+0.25f,1);
			if(_tran.localScale.y >= 1)
			{
				up = false;
			}
		}
		if(!serious && delay > 10 && Input.GetMouseButton(0) && _co.hoverTest())
		{
			_tran.localScale = new Vector3(1,0.25f,1);
			popDown();
			// Dropping delay to 10 makes the delay > 10 test fail, so the same appearance can't be
			// hit twice.
			delay = 10;
			if(type == 0)
			{
				controller.rightHits++;
				if(hitGood != null)
					if(MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn)
						hitGood.Play();
			}
			else
			{
				controller.rightHits--;
				if(hitWrong != null)
					if(MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn)
						hitWrong.Play();
				// Hitting at 0 passes -1 through the setter before it is reset to 0.
				if(controller.rightHits < 0)
				{
					controller.rightHits = 0;
				}
			}
		}
	}

	public void popUp()
	{
		up = true;
		if(controller != null)
		{
			// The window shrinks as hits rise: at 0 hits the delay is 100 to 119, at 5 hits 75 to
			// 79.
			delay = Random.Range(100 - controller.rightHits*5,120- controller.rightHits*8);
			controller.objectsUp++;
		}
		randType();
	}

	public void popDown()
	{
		down = true;
		// Every target calls this, including at LevelController.Start, so the counter is clamped
		// at 0.
		controller.objectsUp--;
		if(controller.objectsUp < 0)
		{
			controller.objectsUp = 0;
		}
	}

	public void randType()
	{
		if(!serious)
		{
			type = Random.Range(0,typeRange);
			updateSprite();
		}
	}

	public void updateSprite()
	{
		_sprite.SetSprite(types[type]);
	}
}
