/*
 * Singleton that owns the pause-menu visibility flag. Each FixedUpdate pushes the flag onto a
 * pause GUI that is loaded from a prefab on demand and kept across scene loads. While the menu
 * level is current, it also loads the main menu GUI once.
 */
using UnityEngine;

/// <summary>
/// Manges the pause menu.
/// </summary>
public class InterfaceHandler : MonoSingletonPersistent<InterfaceHandler>
{
	private static GameObject _UIControlls; // Pause GUI

	
	private bool _UIControllsVisible; // Is pause (options) menu visible?

	private static GameObject _UIMenu; // Main menu GUI

    public bool UIControllsVisible
	{
		get
		{
			return _UIControllsVisible;
		}
		set
		{
			_UIControllsVisible = value;
		}
	}
    
	
	public void Awake()
	{
		// After this destroy the static reference compares equal to null, so the next FixedUpdate
		// loads a fresh pause GUI.
		Destroy(_UIControlls);
	}
	
	private void FixedUpdate()
	{
        
		if(_UIControlls != null)
		{
			_UIControlls.SetActive(_UIControllsVisible);	
		}
		else
		{
            _UIControlls = Prefabs.Load("UI/UIControlls");
			_UIControlls.SetActive(_UIControllsVisible);	
			// Keeping the pause GUI across scene loads lets a single instance serve every level.
			DontDestroyOnLoad(_UIControlls);
		}

		if (_UIMenu == null && LevelHandler.getHandler().currentLevel == LevelHandler.MENU )
		{
			_UIMenu = Prefabs.Load ("UI/UIMenu");
			_UIMenu.SetActive ( true );
		}
		
	}
}
