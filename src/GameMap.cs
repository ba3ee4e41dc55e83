/*
 * Draws a restart button in the lower right, plus a next button once the level is finished and a
 * next scene exists, and loads the matching level on click. It also resizes the shared GUI layout
 * when the screen size changes.
 */
using UnityEngine;

public class GameMap : MonoBehaviour
{
	private LayoutController _layout;
	private GUISprite _background;
	private GUISprite _title;
	private GUISprite _menuButton;
	private GUISprite _startButton;
	private GUISprite _soundButton;
	private GUISprite _helpButton;


    private GUIRectButton _restartButton;
    private GUIRectButton _nextButton;

	private GUISlider _slider;
	private Vector2 _initScreenSize;
	private Vector2 _pos;

    public GUIScaledText _text;

    public static bool canGoToNextLevel = false;

	private void Awake()
	{
		_layout = GUISprite.GetLayoutController ();
		
		_initScreenSize = new Vector2 (Screen.width, Screen.height);
		_pos = new Vector2 (Screen.width/2, Screen.height/2);
	}

	private void Start ()
	{
        _restartButton = new GUIRectButton("GUI/restart", new Vector2(0, 0), GUISpriteAnchor.LowerRight, true);
        _nextButton = new GUIRectButton("GUI/Next", new Vector2(256, 0), GUISpriteAnchor.LowerRight, true);
	}

	private void Update ()
	{
        if (_restartButton.Clicked())
        {
            LevelHandler.getHandler().loadLevel(LevelHandler.getHandler().currentLevel, LevelHandler.RESTART_LOAD);
        }
        // The check reads the finished flag on InGameButtonsController, not this class's own
        // static. A next click clears that flag before loading, so the flag is not acted on twice.
        if (InGameButtonsController.canGoToNextLevel && _nextButton.Clicked())
        {
            InGameButtonsController.canGoToNextLevel = false;
            LevelHandler.getHandler().loadLevel(LevelHandler.getHandler().currentLevel +1, LevelHandler.RESTART_LOAD);
        }
	}

	void OnGUI()
	{
        _restartButton.Draw();
        if (InGameButtonsController.canGoToNextLevel && LevelHandler.getHandler().currentLevel + 1 < Application.levelCount)
        {
            _nextButton.Draw();    
        }

		// The screen size is compared on every GUI event. The stored size is updated before
		// Resize, so each change triggers exactly one resize.
		Vector2 _screenSize = new Vector2 (Screen.width, Screen.height);
		if (_initScreenSize != _screenSize)
		{
			_initScreenSize = _screenSize;
			
			if(_layout != null)
				_layout.Resize();
		}
	}
}
