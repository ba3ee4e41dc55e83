/*
 * Runs a level picker in which a lower-left toggle opens or closes a panel of level buttons that
 * fade through a shared static alpha. At most five buttons are made, for the first scenes. They
 * take clicks only while the panel is open, and each is drawn only while its target scene index
 * exists. Screen-size changes resize the shared layout.
 */
using UnityEngine;

/// <summary>
/// Drop-down level picker. A toggle fades in up to five level buttons, which load scene roomPtr +
/// index, or with no room selected the level on their label.
/// </summary>
public class LevelMap : MonoBehaviour
{
    /// <summary>
    /// Base scene index for the buttons. Button i loads roomPtr + i; with -1 (no room) the base is
    /// level 1.
    /// </summary>
    public static int roomPtr = -1;

    private LayoutController _layout;

    private GUISprite _background;
    private GUIRectButton _openMapButton;
    private GUIRectButton _moreButton; 
    private GUIRectButton[] _levelButtons = new GUIRectButton[25];
    private GUISlider _slider;
    private Vector2 _initScreenSize;
    private Vector2 _pos;

    public static bool opened = false;

    public static float ALPHA = 0;

    private void Awake()
    {
        _layout = GUISprite.GetLayoutController();

        _initScreenSize = new Vector2(Screen.width, Screen.height);
        _pos = new Vector2(Screen.width / 2, Screen.height / 2);
    }

    private void Start ()
	{
        _openMapButton = new GUIRectButton("GUI/restart", new Vector2(0f, 0f), GUISpriteAnchor.LowerLeft, true);
        Vector2 _size = _openMapButton.unscaledSize;
        Vector2 _offset = new Vector2();
        float startOffset = -1538f;
        // Negative x offsets move right from the left edge, so the first button starts at virtual
        // x 1538, and the first row lies along the top. Each button steps one width right; past
        // -2048 the column resets and the row drops one height. With 256-wide buttons, the offsets
        // run -1538, -1794, then -2050 wraps, so two fit per row.
        float offset = 1536f - _size.y;

        for (int i = 0; i <Application.levelCount; i++)
        {
            if(i < 5 && i < _levelButtons.Length)
            {
                _levelButtons[i] = new GUIRectButton("GUI/lvl" + (i + 1), new Vector2(startOffset, offset), GUISpriteAnchor.LowerLeft, true);
                startOffset -= _size.x;
                if(startOffset < -2048f)
                {
                    startOffset = -1538f;
                    offset -= _size.y;
                }
            }
            
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.DrawSphere(_pos, 5);
    }

	private void Update ()
	{
        if(_openMapButton.Clicked())
        {
            opened = !opened;
        }

        if (opened)
        {
            // ALPHA closes a twenty-fifth of its gap to the target each frame, so after 25 open
            // frames it is about 0.64.
            ALPHA += (1 - ALPHA) / 25f;
            for (int i =0; i < _levelButtons.Length; i++)
            {
                if (_levelButtons[i] != null)
                {
                    _levelButtons[i]._scale = new Vector2(ALPHA, ALPHA);

                    if(_levelButtons[i].Clicked())
                    {
                        LevelHandler.getHandler().loadLevel(Mathf.Max(roomPtr, 1) + i, 30);
                    }
                }
            }
        }
        else
        {
            ALPHA += (0 - ALPHA)/25f;
        }
	}
	
	void OnGUI()
	{
        int count = 0;
        foreach (var _button in _levelButtons)
        {
            if(_button != null && Mathf.Max(roomPtr, 1) + count < Application.levelCount)
                _button.Draw(new Color(1, 1, 1, ALPHA));
            count++;
        }


        Vector2 _screenSize = new Vector2(Screen.width, Screen.height);
        if (_initScreenSize != _screenSize)
        {
            _initScreenSize = _screenSize;

            if (_layout != null)
                _layout.Resize();
        }
    }
}
