using UnityEngine;
using GameCenterProxy;

/// <summary>
/// Persistent singleton that loads the intro scene once per app run, outside the editor.
/// </summary>
public class SceneController : MonoSingletonPersistent<SceneController>
{
	public static bool introViewed = false;

	void Awake()
	{
		base.Awake();
		
		// The static flag survives scene loads, so returning here does not replay the intro.
		if (!introViewed && !Application.isEditor)
		{
			Application.LoadLevel( 37 );
			introViewed = true;
		}
	}

	void Update()
	{
		// A tap in the intro leads on to the menu.
		if (Application.loadedLevel == 37 && Input.GetMouseButtonDown(0))
			Application.LoadLevel(LevelHandler.MENU);
	}
	
	
}
