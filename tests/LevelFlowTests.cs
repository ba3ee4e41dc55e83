/*
 * Tests of the in-level side: the tk2d button row built by Buttons, the pause panel of
 * InterfaceHandler, the OnGUI menus GameMap and GameMenu whose drawn textures Drawn lists, the tap
 * counter, the cheese that ends a level and the microwave keypad. Progress is read back through
 * Levels, which keeps values per level and key. A load started by a button is waited for with
 * RESTART_LOAD + 2 steps before the loaded level is read.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The in-level buttons, the GUI menus, the tap counter and the cheese.</summary>
public class LevelFlowTests : GameTest
{
	/// <summary>Builds the in-level tk2d buttons in the loaded level, as its scene holds them.</summary>
	private static GameObject Buttons()
	{
		GameObject buttons = Make("InGameButtons");
		InGameButtonsController controller = buttons.AddComponent<InGameButtonsController>();
		foreach (string name in new[] { "RestartButton", "homeButton", "PlayNextButton" })
			Make(name, 0, 0, buttons).AddComponent<tk2dUIItem>();
		// The next button is the third child; it gets an Animation because the controller plays
		// one on it once the next level is allowed.
		controller.button = buttons.transform.GetChild(2).gameObject;
		controller.button.AddComponent<Animation>();
		Host.Step();
		return buttons;
	}

	/// <summary>
	/// Click sends the tk2dUIItem message up to InGameButtonsController on the parent, so the child
	/// index picks the button: 0 restart, 1 home, 2 next.
	/// </summary>
	private static void Click(GameObject buttons, int index) { buttons.transform.GetChild(index).GetComponent<tk2dUIItem>().Click(); }

	private static int Next(int level)
	{
		Host.LoadLevel(level);
		Click(Buttons(), 2);
		Host.Step(LevelHandler.RESTART_LOAD + 2);
		return Application.loadedLevel;
	}

	[Fact]
	public void NextFollowsTheLevelOrderTheBonusChainAndLevel31AndTheEndingOnlyOnceAllAreDone()
	{
		Assert.Equal(2, Next(1));
		Assert.Equal(40, Next(39));
		// Before levels 1 to 35 are complete, next from 31, 35 and 42 leads to the menu, while
		// from 1 and 39 it goes to the following level.
		Assert.Equal(LevelHandler.MENU, Next(31));
		Assert.Equal(LevelHandler.MENU, Next(35));
		Assert.Equal(LevelHandler.MENU, Next(42));
		for (int level = 1; level <= 35; level++)
			Levels.appendData(level, WELSARIOLevelLoader.COMPLETETION, 1);
		Assert.Equal(LevelHandler.ENDING, Next(35));
		Assert.NotEqual(100000, GCScore._lastSentAmount);
		// The ending is reached from level 35 only the first time; the same move again goes to the
		// menu.
		Assert.Equal(LevelHandler.MENU, Next(35));
	}

	[Fact]
	public void RestartReloadsTheLevelAfreshHomeAndEscapeTogglePauseAndDoneLevelsPlayTheNextAnimation()
	{
		Host.LoadLevel(4);
		GameObject buttons = Buttons();
		CustomMouseManager.clickAmount = 5;
		Click(buttons, 1);
		Assert.True(MonoSingletonPersistent<InterfaceHandler>.GetInstance().UIControllsVisible);
		Click(buttons, 1);
		Assert.False(MonoSingletonPersistent<InterfaceHandler>.GetInstance().UIControllsVisible);
		// The two home clicks lower the tap count only once, from 5 to 4.
		Assert.Equal(4, CustomMouseManager.clickAmount);
		Host.fixedSteps = 2;
		// With two fixed steps in the frame, the single Escape press must still leave the pause
		// panel shown, so it is not toggled twice.
		Host.PressKey(KeyCode.Escape);
		Host.Step();
		Assert.True(MonoSingletonPersistent<InterfaceHandler>.GetInstance().UIControllsVisible);
		Host.fixedSteps = 1;
		InGameButtonsController.canGoToNextLevel = true;
		Host.Step();
		Assert.True(buttons.transform.GetChild(2).GetComponent<Animation>().isPlaying);
		Levels.appendData("pipestate", 1);
		Levels.appendData(WELSARIOLevelLoader.COMPLETETION, 1);
		Click(buttons, 0);
		// Restart also takes one off the tap count, 4 to 3.
		Assert.Equal(3, CustomMouseManager.clickAmount);
		Host.Step(LevelHandler.RESTART_LOAD + 2);
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(0, Levels.getLevelData("pipestate"));
		// After the reload 'pipestate' is back to 0, the level's completion is kept and
		// canGoToNextLevel is cleared.
		Assert.Equal(1, Levels.getLevelData(WELSARIOLevelLoader.COMPLETETION));
		Assert.False(InGameButtonsController.canGoToNextLevel);
	}

	[Fact]
	public void ThePausePanelsButtonsDoTheirJobsALevelAfterMenuStartsUnpausedAndTheMenuViewRestoresThePurchase()
	{
		Host.LoadLevel(4);
		GameObject buttons = Buttons();
		Click(buttons, 1);
		Host.Step(2);
		PlayerProperties properties = MonoSingletonPersistent<PlayerProperties>.GetInstance();
		Levels.appendData(WELSARIOLevelLoader.COMPLETETION, 1);
		Levels.appendData(LevelHandler.CLICK_AMOUNT, 7);
		foreach (string button in new[] { "Sound", "Music", "Help", "Moregames", "Partner", "Gamecenter", "SendScore", "Continue" })
			Program.Find<tk2dUIItem>(button).Click();
		Assert.False(properties.SoundOn || properties.MusicOn);
		Assert.Equal(new[] { "walkthrough", "www.studio.example", "partner.example" }, Host.urls.Select(u => u.Contains("walk") ? "walkthrough" : u.Split('/')[2]));
		Assert.Contains("GameCenter: show leaderboard", Host.log);
		// The score sent is the level's stored CLICK_AMOUNT, 7.
		Assert.Equal(7, GCScore._lastSentAmount);
		Assert.False(MonoSingletonPersistent<InterfaceHandler>.GetInstance().UIControllsVisible);
		Click(buttons, 1);
		Host.Step();
		RoomSelectObject.zoomedIn = true;
		Program.Find<tk2dUIItem>("Menu").Click();
		Host.Step(LevelHandler.RESTART_LOAD + 2);
		// The Menu item must load the menu and also clear the static zoomedIn flag set just
		// before.
		Assert.True(Application.loadedLevel == LevelHandler.MENU && !RoomSelectObject.zoomedIn);
		Add<InterfaceHandler>("InterfaceHandler");
		Host.Step();
		GameObject menu = Object.FindObjectOfType<InteractionController>().gameObject;
		Program.Find<tk2dUIItem>("RestorePurchase").Click();
		Host.Step();
		// While the full version is not owned, a restore keeps all 9 children of the menu view;
		// once owned, a restore sets HasFullVersion and one child goes, leaving 8.
		Assert.Equal(9, menu.transform.childCount);
		InAppPurchaseManager.Own(PurchaseHandler.FULL_VERSION);
		Program.Find<tk2dUIItem>("RestorePurchase").Click();
		Host.Step();
		Assert.True(MonoSingletonPersistent<PurchaseHandler>.GetInstance().HasFullVersion && menu.transform.childCount == 8);
		Host.LoadLevel(9);
		buttons = Buttons();
		Assert.False(PauseView().activeSelf);
		Click(buttons, 1);
		Host.Step();
		// Level 9 opens with the pause panel hidden although it was shown when Menu was clicked,
		// and the home button still opens it.
		Assert.True(PauseView().activeSelf);
	}

	[Fact]
	public void LevelHandlerKeepsProgressInPlayerPrefsAndFullResetClearsIt()
	{
		Levels.appendData(9, WELSARIOLevelLoader.COMPLETETION, 1);
		Levels.appendData(9, "seed0", 1);
		// Clearing the private static _handler by reflection makes the next Levels call start a
		// new handler holding only what PlayerPrefs kept: the completion survives, 'seed0' does
		// not.
		typeof(LevelHandler).GetField("_handler", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
		Assert.Equal(1, Levels.getLevelData(9, WELSARIOLevelLoader.COMPLETETION));
		Assert.Equal(0, Levels.getLevelData(9, "seed0"));
		Levels.fullResetLevelData(9);
		Assert.Equal(0, PlayerPrefs.GetInt("level9." + WELSARIOLevelLoader.COMPLETETION));
		Assert.Equal(LevelHandler.MENU, LevelHandler.GetLevelId(43));
	}

	[Fact]
	public void GameMapRestartsAndShowsAndServesNextOnlyWhenAllowedAndANextSceneExists()
	{
		Host.LoadLevel(3);
		Add<GameMap>("GameMap");
		Host.Step();
		Assert.Equal(new[] { "restart" }, Drawn());
		Tap(1664, 128);
		// Twelve steps are enough for the restart at 1664 to reload level 3.
		Host.Step(12);
		Assert.Equal(3, Application.loadedLevel);
		InGameButtonsController.canGoToNextLevel = true;
		Host.Step();
		Assert.Equal(new[] { "restart", "Next" }, Drawn());
		Host.SetLevelCount(4);
		Host.Step();
		// With the level count at 4 there is no scene after level 3, so Next is hidden even though
		// canGoToNextLevel is true.
		Assert.Equal(new[] { "restart" }, Drawn());
		Host.SetLevelCount(43);
		Levels.appendData("tries", 1);
		Tap(1920, 128);
		Host.Step(12);
		// The tap at 1920 is expected to clear level 3's 'tries' across the reload.
		Assert.Equal(0, Levels.getLevelData(3, "tries"));
		Add<GameMap>("GameMap");
		InGameButtonsController.canGoToNextLevel = true;
		Host.Step();
		Tap(1664, 128);
		Host.Step(12);
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void GameMenuDrawsItsButtonsAndRestartsTogglesSoundGoesToTheMenuAndToTheNextLevel()
	{
		Host.LoadLevel(3);
		Add<GameMenu>("GameMenu");
		CustomMouseManager.clickAmount = 6;
		Host.Step();
		Assert.Equal(new[] { "restart", "sound-on", "menu", "star", "6" }, Drawn());
		Assert.True(Host.drawn[3].rect.Contains(new Vector2(Host.drawn[4].rect.x, Host.drawn[4].rect.y)), "the tap count is drawn on the star");
		Tap(1664, 128);
		Assert.False(MonoSingletonPersistent<PlayerProperties>.GetInstance().SoundOn);
		Assert.Contains("sound-off", Drawn());
		InGameButtonsController.canGoToNextLevel = true;
		Host.Step();
		Assert.Contains("Next", Drawn());
		Tap(1152, 128);
		Host.Step(12);
		Assert.Equal(4, Application.loadedLevel);
		Add<GameMenu>("GameMenu");
		Host.Step();
		Tap(1408, 128);
		Host.Step(12);
		Assert.Equal(LevelHandler.MENU, Application.loadedLevel);
		Add<GameMenu>("GameMenu");
		Host.Step();
		Tap(1920, 128);
		Host.Step(12);
		Assert.Equal(LevelHandler.MENU, Application.loadedLevel);
		// In the menu the tap at 1920 reloads the menu as well, and no GameMenu survives the load.
		Assert.Empty(Object.FindObjectsOfType<GameMenu>());
	}

	[Fact]
	public void TapCounterShowsTheCountAndTheMedalOfTheLevelsScoreRanges()
	{
		Host.LoadLevel(1);
		Scenes.TargetGame();
		GameObject star = GameObject.FindObjectsOfType<ClickAmountTextScript>()[0].transform.parent.gameObject;
		Host.Step();
		Tap(5, 5);
		Host.Step();
		Assert.Equal("1", star.transform.GetChild(0).GetComponent<tk2dTextMesh>().text);
		Assert.Equal("star", Sprite(star));
		CustomMouseManager.clickAmount = 20;
		Host.Step();
		// A higher tap count gives a lower medal: 1 tap shows star, 20 star-silver, 40
		// star-bronze.
		Assert.Equal("star-silver", Sprite(star));
		CustomMouseManager.clickAmount = 40;
		Host.Step();
		Assert.Equal("star-bronze", Sprite(star));
	}

	[Fact]
	public void ACollectedCheeseCompletesTheLevelWithItsTapCountAndAllowsNext()
	{
		Host.LoadLevel(2);
		Scenes.Camera();
		Add<CustomMouseManager>("Mouse");
		Predmet cheese = Add<Predmet>("Cheese", 500, 500);
		Host.Step();
		Tap(900, 900);
		Tap(500, 500);
		Assert.False(cheese.gameObject.activeSelf);
		Assert.Equal(1, Levels.getLevelData(2, WELSARIOLevelLoader.COMPLETETION));
		// The miss at 900,900 counts as well, so the stored count and the total are both 2.
		Assert.Equal(2, Levels.getLevelData(2, LevelHandler.CLICK_AMOUNT));
		Assert.Equal(2, CustomMouseManager.TotalClickAmount);
		Assert.True(InGameButtonsController.canGoToNextLevel);
	}

	[Fact]
	public void MicrowaveKeypadOpensOnItsObjectUnlocksWith1243IgnoresAFifthDigitClearsAndClosesForPause()
	{
		Host.LoadLevel(12);
		Scenes.Camera();
		Add<MicrowaveKeyboard>("Microwave", 300, 300);
		Host.Step();
		Tap(300, 300);
		Assert.True(MicrowaveKeyboard.opened);
		foreach (float[] key in new[] { new float[] { 824, 908 }, new float[] { 1024, 908 }, new float[] { 824, 733 }, new float[] { 1224, 908 } })
			Tap(key[0], key[1]);
		Assert.True(MicrowaveKeyboard.unlocked);
		Assert.False(MicrowaveKeyboard.opened);
		Tap(300, 300);
		for (int i = 0; i < 5; i++)
			Tap(824, 908);
		// Five presses of one key keep only four digits.
		Assert.Equal("1111", MicrowaveKeyboard.InPut);
		Tap(824, 383);
		Assert.Equal("", MicrowaveKeyboard.InPut);
		MonoSingletonPersistent<InterfaceHandler>.GetInstance().UIControllsVisible = true;
		Host.Step();
		// Showing the pause controls closes an open keypad on the next step.
		Assert.False(MicrowaveKeyboard.opened);
	}
}
