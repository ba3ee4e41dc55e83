/*
 * Singleton that tracks the first touch. Update records its start, previous and current positions
 * and the accumulated touch time, and clears them all once no finger is down. The difference
 * getter turns the movement since the last consumed position into a viewport-space delta and
 * advances the previous position. Other members expose pinch zoom, touch phase, flipped mouse
 * position and the sign of the last delta.
 */
using UnityEngine;

/// <summary>
/// For getting touch data. (version dependent)
/// </summary>
public class TouchController : MonoSingleton<TouchController>
{	
	private const float _factor = 1;
	
	private Vector2 _currPos;
	private Vector2 _oldPos;
	private Vector2 _diff;
	private float _touchTime = 0;
	private Vector2 _initialPosition = Vector2.zero; 
	
	public float TotalDistance
	{
		get
		{
			// Straight-line distance from where this touch began to where it is now, not the
			// length of the path.
			return Vector2.Distance(_initialPosition, _currPos);
		}
	}
	
	public float TouchTime
	{
		get 
		{
			return _touchTime;
		}
	}
	
	public Vector2 difference
    {
        get
        {
			//Old touches to the menu are ignored.
			if(Camera.main.ScreenToViewportPoint(_currPos).x < 0.125f)
			{	
				return Vector2.zero;
			}
			
			_diff = _currPos - _oldPos;

			if (Input.touchCount > 0)
			{
				// A delta is reported after 0.025 s of touching, on a jump of more than 40 pixels,
				// or at any time in the menu. Moving _oldPos up means the next read returns only
				// new movement.
				if ( _touchTime > 0.025f || _diff.magnitude > 40 || LevelHandler.getHandler().currentLevel == LevelHandler.MENU )
				{
					_oldPos = _currPos;
					// For a full-screen camera this divides by the pixel size, so a 96-pixel drag
					// on a 960-wide screen gives x 0.1.
					return Camera.main.ScreenToViewportPoint(new Vector3( _diff.x, _diff.y, 0));
				}
			}
			
            // Zeroing here makes Update take the next frame's touch as the new previous position.
            _oldPos = Vector2.zero;
			_currPos = Vector2.zero;
			return Vector2.zero;
        }
    }

	public Vector2 offset 
    {
        get
        {
            return _diff;
        }
        set
        {
            _diff = value;
        }
    }

    void Update()
    {
		if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
		
			// Vector2.zero marks "unset" for both the start and previous positions, which are
			// filled from the first touched frame.
			if( _initialPosition == Vector2.zero)
			{
				_initialPosition = touch.position * _factor;	
			}
			
            if (_oldPos == Vector2.zero)
            {
                _oldPos = touch.position * _factor;
            }
            _currPos = touch.position * _factor;
			_touchTime += touch.deltaTime;
		} 
		else 
		{
			_oldPos = Vector2.zero;
			_currPos = Vector2.zero;
			_initialPosition = Vector2.zero;
			_touchTime = 0;
		}
		
    }

    public bool PinchZoom(out float _delta)
    {
        _delta = 0;
        if (Input.touchCount == 2)
        {
            Touch touchZero = Input.GetTouch(0);
            Touch touchOne = Input.GetTouch(1);

            Vector2 a = touchZero.position - touchOne.position;
            // b is the distance between the fingers on the previous frame, rebuilt from each
            // finger's deltaPosition.
            Vector2 b = touchZero.position - touchZero.deltaPosition - (touchOne.position - touchOne.deltaPosition);

            // Spreading the fingers gives a negative value. For example, 300 apart now and 280
            // before gives -(300-280)/200 = -0.1. With any count other than two touches, the
            // method returns false and 0.
            _delta = -(a.magnitude - b.magnitude) / 200;

            return true;
        }
        return false;
    }

    public TouchPhase phase
    {
        get
        {
            if (Input.touchCount > 0)
            {
                return Input.touches[0].phase;
            }
            else
            {
                // Canceled is returned when there is no touch.
                return TouchPhase.Canceled;
            }
        }
    }

    public Vector2 position
    {
        get
        {
            // The y flip puts the origin at the top left, as GUI coordinates expect.
            return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
        }
    }

    public Vector2 sign
    {
        get
        {
            // Mathf.Sign returns 1 for zero, so a zero delta gives (1, 1).
            return new Vector2(Mathf.Sign(_diff.x), Mathf.Sign(_diff.y));
        }
    }

    public void OnDrawGizmos()
    {
        int r = 50;
        Vector2 dx = new Vector2(r, 0);
        Vector2 dy = new Vector2(0, r);

        Gizmos.color = Color.red;
        // Red marks the current position, blue the previous one, and white the last delta.
        Gizmos.DrawLine(_currPos - dx, _currPos + dx);
        Gizmos.DrawLine(_currPos - dy, _currPos + dy);

        Gizmos.color = Color.blue;
        Gizmos.DrawLine(_oldPos - dx, _oldPos + dx);
        Gizmos.DrawLine(_oldPos - dy, _oldPos + dy);

        Gizmos.color = Color.white;
        Gizmos.DrawLine(_oldPos + _diff, _currPos + _diff);

        Gizmos.color = Color.cyan;

        Camera cam = Camera.main;
		Vector3 c_size = new Vector3(cam.pixelWidth * _factor, cam.pixelHeight * _factor, cam.orthographicSize);
        Gizmos.DrawWireCube(Vector3.zero + c_size / 2, c_size);
    }
}
