using UnityEngine;
using GameCenterProxy;

/// <summary>
/// This script handles clicks on the option panels buttons.
/// </summary>
public class OptionsUIController : MonoBehaviour
{
	/// <summary>
	/// This leaderboard id is used both to load scores and before showing the leaderboard UI.
	/// </summary>
	private const string _scoreLeaderboardID = "grp.clickAmountLeaderboard";
	private GameCenter _gc;
	private NetworkConfig _nc;
	private InAppPurchaseManager _pm;
	
	void Start()
	{
		// Scores are requested at start so the leaderboard already has data when it is opened.
		LoadGameCenter();
		_nc = MonoSingletonPersistent<NetworkConfig>.GetInstance();
	}
	
	private void LoadGameCenter()
	{
		_gc = Singleton<GameCenter>.GetInstance();		
		_gc.LoadScores(_scoreLeaderboardID);
	}

	void Update()
	{
	}

	/// <summary>
	/// Close the options (inside of the game) panel.
	/// </summary>
	public void ClickOnContinue()
	{
        // Only clears the flag; InterfaceHandler applies it to the panel on its next physics step.
        MonoSingletonPersistent<InterfaceHandler>.GetInstance().UIControllsVisible = false;
	}

	/// <summary>
	/// Turn sound on or off.
	/// </summary>
	public void ClickOnSound()
	{
		MonoSingletonPersistent<PlayerProperties>.GetInstance().SoundOn = !MonoSingletonPersistent<PlayerProperties>.GetInstance().SoundOn;
	}

	/// <summary>
	/// Turn mumsic on or off.
	/// </summary>
	public void ClickOnMusic()
	{
		MonoSingletonPersistent<PlayerProperties>.GetInstance().MusicOn = !MonoSingletonPersistent<PlayerProperties>.GetInstance().MusicOn;
	}

	/// <summary>
	/// Open default browser with walkthrough information.
	/// </summary>
	public void ClickOnHelp()
	{
		Application.OpenURL("http://www.studio.example/games/world-of-cheese/walkthrough");
	}
   	
	/// <summary>
	/// Start game from beginning (menu).
	/// </summary>
	public void ClickOnMenu()
	{
        LevelHandler.getHandler().loadLevel( LevelHandler.MENU, LevelHandler.RESTART_LOAD );
        // Resets the room zoom flag so the menu opens unzoomed.
        RoomSelectObject.zoomedIn = false;
	}

	/// <summary>
	/// Redirects to more games page.
	/// </summary>
	public void ClickOnMoregames()
	{
		// The link comes from the network config; when the key returns null, the fixed studio page
		// opens instead.
		string moregamesUrl = _nc.GetValue("url_more");
		
		if(null != moregamesUrl)
		{
			Application.OpenURL(moregamesUrl);			
		}
		else
		{
			Application.OpenURL("http://www.studio.example");
		}
 	}

	/// <summary>
	/// Open native IOS menu for gamecenter.
	/// </summary>
	public void ClickOnGamecenter()
	{
		Debug.Log("Click on gamecenter.");
		// Scores are reloaded before the native leaderboard UI is shown, so the listing includes
		// recent results.
		_gc.LoadScores(_scoreLeaderboardID);
		_gc.ShowLeaderboardUI();
	}
	
	/// <summary>
	/// Open default browser to redirect at the partner's game.
	/// </summary>
	public void ClickOnEllaza()
	{
		Application.OpenURL("http://partner.example/?utm_source=game&utm_medium=banner&utm_campaign=worldofcheese");
	}
	
	/// <summary>
	/// Send score to the server (GameCenter).
	/// </summary>
	public void SendScoreToGC()
	{
		Debug.Log ("Sending score: " + CustomMouseManager.TotalClickAmount);
        // Sends the GCScore value; the logged total is for debugging only.
        MonoSingletonPersistent<GCScore>.GetInstance().sendScore();
	}
}
