/*
 * Runs an immediate-mode microwave keypad. A click on the object opens it, nine number keys append
 * digits to a static input of at most four characters, and the tenth key clears it. Typing the
 * matching code closes the keypad and sets the static unlocked flag. Update handles state and
 * input, and OnGUI draws the panel, display and labelled keys, then resizes the shared layout when
 * the screen size changes.
 */
using UnityEngine;

public class MicrowaveKeyboard : MonoBehaviour
{
	public static string InPut = "";
	
	LayoutController _layout;
    GUISprite _background;
    GUISprite _display;
    GUIRectButton[] _buttons = new GUIRectButton[10];
	
	GUIRectButton _closeButton;
	GUIRectButton _moreButton;
	GUIScaledText _text;
	GUISlider _slider;
	ClickableObject _co;
	
	Vector2 _initScreenSize;
	Vector2 _pos;
	
	public static bool opened = false;
	public static bool unlocked = false;

    void Awake()
    {
        _layout = GUISprite.GetLayoutController();
        // The stored size lets OnGUI detect a screen resize; _pos is only used for the gizmo.
        _initScreenSize = new Vector2(Screen.width, Screen.height);
        _pos = new Vector2(Screen.width / 2, Screen.height / 2);
    }

    void Start()
    {
		_background = new GUISprite("GUI/MW/mw-place", new Vector2(0, 0), GUISpriteAnchor.MiddleCenter);
		_display = 	new GUISprite("GUI/MW/display", new Vector2(0, 350), GUISpriteAnchor.MiddleCenter);
		_closeButton = new GUIRectButton("GUI/MW/xbutton", new Vector2(-320, 450), GUISpriteAnchor.MiddleCenter, true, true);
         
		// Keys are laid out three per row from x 200 leftward in 200-unit steps, with each row 175
		// units lower. Keys 0-2 sit at y 140, 3-5 at -35 and 6-8 at -210, and key 9 at (200,
		// -385).
		Vector2 offsetSize = new Vector2(200, 140);
		
		int _c = 0;
		
		for(int i = 0; i < _buttons.Length; i++)
        {
			// The last key uses a different sprite and acts as the clear key.
			if( i == _buttons.Length - 1)
			{
				_buttons[i] = new GUIRectButton("GUI/MW/mw-buttonr", offsetSize, GUISpriteAnchor.MiddleCenter, true, true);
			}
			else
            {
				_buttons[i] = new GUIRectButton("GUI/MW/mw-button", offsetSize, GUISpriteAnchor.MiddleCenter, true, true);
			}
            offsetSize = new Vector2(offsetSize.x - 200, offsetSize.y);
			_c++;
			if( _c == 3 )
			{
				_c = 0;
				offsetSize = new Vector2(200, offsetSize.y - 175);
			}
        }
		
		_text = new GUIScaledText(new Vector2(0, 370), "Fonts/PatrickHand-Regular", 100, "Test Text", Color.white, GUISpriteAnchor.MiddleCenter);
		_text.SetText("");
		_text.SetColor(Color.green);
		_text.SetSize(120);
		_co = new ClickableObject(gameObject);
    }
	
	void OnDrawGizmos()
	{
		Gizmos.DrawSphere(_pos, 5);
	}
	
	void Update()
	{
		// An open pause menu forces the keypad shut. Because of the else-if, clicks on the
		// microwave cannot open it while paused.
		if( MonoSingletonPersistent<InterfaceHandler>.GetInstance().UIControllsVisible)
		{
			opened = false;
		}
		// A click on the microwave itself opens the keypad.
		else if ( Input.GetMouseButtonUp(0) && _co.hoverTest() )
		{
			opened = true;
		}
		
		if ( opened == true )
		{
			if(_closeButton.Clicked())
			{
				if ( null != audio && MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn == true )
                {
					audio.Play();
				}
				opened = false;
			}
			for(int i = 0; i < _buttons.Length; i++)
            {
				if(_buttons[i].Clicked())
				{
					if ( null != audio && MonoSingletonPersistent<AudioHandler>.GetInstance().SoundOn == true )
                    {
						audio.Play();
					}
					// Key i types the digit i+1, so key 0 types "1". Once four characters are
					// entered, further digits are dropped until the input is cleared.
					if ( i == _buttons.Length - 1)
					{
						InPut = "";
					} else
					if ( InPut.Length < 4 )
					{
						InPut = InPut + "" + (i + 1);
					}
					
					// On a match the keypad closes and stays unlocked for as long as the static
					// flag remains set.
					if (InPut.Equals("1243"))
						{
							opened = false;
							unlocked = true;
						}
					
					_text.SetText(InPut);
				}
			}
		}
		else
		{
			// While the keypad is closed the input is emptied, so every opening starts blank.
			InPut = "";
		}
	}

    void OnGUI()
    {
		if ( opened == true )
		{
			
	        _background.Draw();
			_display.Draw();
			_closeButton.Draw();
			
			// A single text object is reused. It first draws the display at (0, 370), then moves
			// onto each key to draw labels 1 to 9; the tenth key gets no label.
			_text.SetOffset(new Vector2(0, 370));
			_text.SetText(InPut);
			_text.DrawWithShadow();
			
	        int index = 1;
	        foreach (GUIRectButton b in _buttons)
	        {
	            if (b != null)
	            {
	                b.Draw();
					if ( index != 10 )
					{
		                _text.SetOffset(b.offset);
						_text.SetText("" + index);
						_text.Draw();
					}
	            }
				index++;
	        }
		}

        // Runs every OnGUI call, even while the keypad is closed, so a screen size change always
        // triggers one layout resize.
        Vector2 currentSize = new Vector2(Screen.width, Screen.height);
        if (_initScreenSize != currentSize)
        {
            _initScreenSize = currentSize;

            if (_layout != null)
            {
                _layout.Resize();
            }
        }
    }
}
