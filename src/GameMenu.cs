/*
 * Runs the in-level button bar: restart, sound toggle, menu and next buttons in a row at the lower
 * right, plus a star with the click count drawn over it. Update acts on clicks and OnGUI draws,
 * and both pick the sound button from the current SoundOn value. The shared layout is resized when
 * the screen size changes.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour
{
	private LayoutController _layout;
	private GUISprite _background;
	private GUISprite _star;
	private GUIRectButton _restartButton;
	private GUIRectButton _menuButton;
	private GUIRectButton _soundOnButton;
	private GUIRectButton _soundOffButton;
	private GUIRectButton _nextButton;

    private GUIScaledText _score;

	private GUISlider _slider;
	private Vector2 _initScreenSize;
	private Vector2 _pos;

    public static bool soundEnabled = true;
	public GUIScaledText _text;

	public static bool canGoToNextLevel;

	private void Awake()
	{
		_layout = GUISprite.GetLayoutController ();
		
		_initScreenSize = new Vector2 (Screen.width, Screen.height);
		_pos = new Vector2 (Screen.width / 2, Screen.height / 2);
	}
	
	private void Start ()
	{
		int _off = 0;

		// Each += advances the offset before its button is built, giving restart 0, sound 256,
		// menu 512 and next 768 units left of the corner. The on and off sound buttons share one
		// slot.
		_restartButton 		= new GUIRectButton ("GUI/restart", new Vector2 (_off, 0), GUISpriteAnchor.LowerRight, true);
		_soundOnButton 		= new GUIRectButton ("GUI/sound-on", new Vector2 (_off += 256, 0), GUISpriteAnchor.LowerRight, true);
		_soundOffButton 	= new GUIRectButton ("GUI/sound-off", new Vector2 (_off, 0), GUISpriteAnchor.LowerRight, true);
		_menuButton 		= new GUIRectButton ("GUI/menu", new Vector2 (_off += 256, 0), GUISpriteAnchor.LowerRight, true);
		_nextButton 		= new GUIRectButton ("GUI/Next", new Vector2 (_off += 256, 0), GUISpriteAnchor.LowerRight, true);

        _score = new GUIScaledText(new Vector2(-904f, 618), "Fonts/PatrickHand-Regular", 100, "Test Text", Color.white);
        // The star is centre-anchored, so its centre sits at (1024 + 904, 768 - 618) = (1928, 150)
        // in virtual units, near the upper right.
        _star = new GUISprite("GUI/star", new Vector2(-904f, 618), GUISpriteAnchor.MiddleCenter);
	}
	
	private void Update ()
	{
		PlayerProperties properties = MonoSingletonPersistent<PlayerProperties>.GetInstance();
		if (_restartButton.Clicked())
			LevelHandler.getHandler().loadLevel(LevelHandler.getHandler().currentLevel, LevelHandler.RESTART_LOAD);
		// Only the button for the current state is checked, and a click flips SoundOn so the other
		// button is used from the next frame.
		if ((properties.SoundOn ? _soundOnButton : _soundOffButton).Clicked())
			properties.SoundOn = !properties.SoundOn;
		if (_menuButton.Clicked())
			LevelHandler.getHandler().loadLevel(LevelHandler.MENU, LevelHandler.RESTART_LOAD);
		if (NextShown() && _nextButton.Clicked())
			LevelHandler.getHandler().loadLevel(LevelHandler.getHandler().currentLevel + 1, LevelHandler.RESTART_LOAD);
	}
	
	/// <summary>
	/// Next is shown once the level is done, while a next scene exists.
	/// </summary>
	private bool NextShown()
	{
		return InGameButtonsController.canGoToNextLevel && LevelHandler.getHandler().currentLevel + 1 < Application.levelCount;
	}

	void OnGUI()
	{
		_restartButton.Draw();
		(MonoSingletonPersistent<PlayerProperties>.GetInstance().SoundOn ? _soundOnButton : _soundOffButton).Draw();
		_menuButton.Draw();
		if (NextShown())
			_nextButton.Draw();
		// Drawn before the score, so the number overlays the star.
		_star.Draw();
		_score.SetText("" + CustomMouseManager.clickAmount);
		_score.Draw();

		Vector2 _screenSize = new Vector2 (Screen.width, Screen.height);
		if (_initScreenSize != _screenSize)
		{
			_initScreenSize = _screenSize;
			_layout.Resize();
		}
	}
}
