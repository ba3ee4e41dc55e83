/*
 * Slides and spins the play-next sprite in from the left toward x 1580, and shows the hover sprite
 * while the pointer is over it.
 */
using UnityEngine;

public class PlayButtonScript : MonoBehaviour 
{
    public float state = 0;
    void Start()
    {
		_co = new ClickableObject( gameObject );
		_s = gameObject.GetComponent<tk2dSprite>();
		_tran = gameObject.transform;
    }
	
	void FixedUpdate () 
	{
		// state moves 1/50 of its remaining gap to 1 on each step, so it approaches 1 without
		// quickly reaching it.
		if ( state != 1)
		state += (1 - state) / 50;
        
        // Interpolates x from -500 at state 0 to 1580 at state 1. At state 0.02, x is -500·0.98 +
        // 1580·0.02 = -458.4.
        _tran.position = new Vector3(-500 * ( 1 - state) + 1580 * state, 128, -999);
		
		_tran.rotation = Quaternion.identity;
		// The z angle runs from 359 to -359 degrees, so the button turns about two full turns
		// while sliding in.
		_tran.eulerAngles = new Vector3(0,0,359 * ( 1 - state) - 359 * state);

        if(_co.hoverTest())
        {
            _s.SetSprite( _s.GetSpriteIdByName( hover ) );
        }
        else
        {
            _s.SetSprite( _s.GetSpriteIdByName( normal ) );
        }
	}
	
	private ClickableObject _co;
	private tk2dSprite _s;
	
	private string normal = "play_next";
    private string hover = "play_next_hover";
    private Transform _tran;
}
