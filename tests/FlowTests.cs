/*
 * Xunit tests on GameTest that drive the menu side of the game through Host: they load levels,
 * step frames, tap screen points or call tk2dUIItem.Click, then check Application.loadedLevel, the
 * pages recorded in Host.urls and which objects are active. Static fields such as LevelMap.roomPtr
 * and LevelMap.opened are set directly and keep their values across a level load inside one test,
 * and several steps rely on that.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menu, the panels and the level flow.</summary>
public class FlowTests : GameTest
{
	[Fact]
	public void TheIntroShowsOnceAndATapLeadsToTheMenu()
	{
		Host.sceneLoader = Scenes.Build;
		Host.LoadLevel(LevelHandler.MENU);
		Host.Step(3);
		// Three steps after the first menu load end on level 37, not the menu; a tap returns to
		// the menu and three more steps stay there, so the redirect must not repeat.
		Assert.Equal(37, Application.loadedLevel);
		Tap(1000, 700);
		Assert.Equal(LevelHandler.MENU, Application.loadedLevel);
		Host.Step(3);
		Assert.Equal(LevelHandler.MENU, Application.loadedLevel);
	}

	[Fact]
	public void InterfaceHandlerLoadsThePausePanelHiddenAndTheMenuViewOnlyInTheMenu()
	{
		Add<InterfaceHandler>("InterfaceHandler");
		Host.Step();
		Assert.False(PauseView().activeSelf);
		Assert.NotNull(Object.FindObjectOfType<InteractionController>());
		MonoSingletonPersistent<InterfaceHandler>.GetInstance().UIControllsVisible = true;
		Host.LoadLevel(3);
		// Loading a level must reset UIControllsVisible although it was set just before; the next
		// step drops the menu view, and the pause panel stays hidden.
		Assert.False(MonoSingletonPersistent<InterfaceHandler>.GetInstance().UIControllsVisible);
		Host.Step();
		Assert.False(PauseView().activeSelf);
		Assert.Null(Object.FindObjectOfType<InteractionController>());
	}

	[Fact]
	public void CameraGUIHandlerShowsTheMenuPanelInTheMenuAndTheGamePanelElsewhere()
	{
		CameraGUIHandler handler = Add<CameraGUIHandler>("Camera");
		handler.MenuGUI = Make("MenuGUI", 0, 0, handler.gameObject);
		handler.InGameGUI = Make("InGameGUI", 0, 0, handler.gameObject);
		// Without DontDestroyOnLoad the handler and its two panels would go with the load below,
		// and the second check would have nothing to read.
		Object.DontDestroyOnLoad(handler.gameObject);
		Host.Step();
		Assert.True(handler.MenuGUI.activeSelf && !handler.InGameGUI.activeSelf);
		Host.LoadLevel(4);
		Host.Step();
		Assert.True(!handler.MenuGUI.activeSelf && handler.InGameGUI.activeSelf);
	}

	[Fact]
	public void TheStudioItemOfTheMenuViewOpensTheStudioPage()
	{
		GameObject menu = Prefabs.Load("UI/UIMenu");
		Host.Step();
		// Click sends the item's message to its own object and each parent, so a component on the
		// prefab root receives it.
		menu.transform.GetChild(0).GetComponent<tk2dUIItem>().Click();
		Assert.Equal(new[] { "http://studio.example/" }, Host.urls);
	}

	[Fact]
	public void LevelMapToggleOpensThePickerFadesItsButtonsInAndAButtonLoadsRoomPtrPlusIndexOrItsLevelWithNoRoom()
	{
		LevelMap.roomPtr = 10;
		Add<LevelMap>("LevelMap");
		Host.Step();
		Tap(128, 128);
		Assert.True(LevelMap.opened);
		Host.Step(30);
		GUIDrawn second = Host.drawn.First(d => d.texture.name == "lvl2");
		Assert.True(second.color.a > 0.7f && second.rect.width < 256);
		Tap(1922, 1408);
		Host.Step(31);
		// With roomPtr 10 the button at 1922, the second one, loads level 11: roomPtr plus its
		// index 1.
		Assert.Equal(11, Application.loadedLevel);
		Add<LevelMap>("LevelMap");
		Host.Step();
		Tap(128, 128);
		// LevelMap.opened is static and still true from the first map, so this tap closes it; the
		// next tap reopens it for the roomPtr -1 case, where the button at 1666 loads level 1.
		Assert.False(LevelMap.opened);
		LevelMap.roomPtr = -1;
		Tap(128, 128);
		Host.Step(30);
		Tap(1666, 1408);
		Host.Step(31);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LevelPanelOpensForItsRoomLoadsAnOpenLevelNotALockedOneAndResetsTheRoom()
	{
		GameObject camera = Scenes.Camera();
		camera.AddComponent<Camera2D>();
		camera.transform.localPosition = new Vector3(1024, 500, 0);
		GameObject panel = Make("LevelPanel2", 3200, 520);
		panel.AddComponent<LevelButtonsController>().room_ptr = 2;
		foreach (string name in new[] { "6", "7", "reset" })
			Make(name, 0, 0, panel).AddComponent<tk2dUIItem>();
		LevelMap.roomPtr = 2;
		Host.Step(60);
		// The panel starts at x 3200 and, with roomPtr equal to its room_ptr 2, slides to about
		// 1800 within 60 steps.
		Assert.InRange(panel.transform.localPosition.x, 1800, 1810);
		Levels.appendData(7, WELSARIOLevelLoader.COMPLETETION, -1);
		panel.transform.GetChild(1).GetComponent<tk2dUIItem>().Click();
		Host.Step(LevelHandler.RESTART_LOAD + 2);
		// Level 7 is marked with -1, and clicking it is expected to leave the menu loaded.
		Assert.Equal(LevelHandler.MENU, Application.loadedLevel);
		Levels.appendData(10, WELSARIOLevelLoader.COMPLETETION, 1);
		Levels.appendData(11, WELSARIOLevelLoader.COMPLETETION, 1);
		panel.transform.GetChild(2).GetComponent<tk2dUIItem>().Click();
		Assert.Equal(0, Levels.getLevelData(10, WELSARIOLevelLoader.COMPLETETION));
		// The reset item of room 2 clears level 10's completion but leaves level 11's.
		Assert.Equal(1, Levels.getLevelData(11, WELSARIOLevelLoader.COMPLETETION));
		panel.transform.GetChild(0).GetComponent<tk2dUIItem>().Click();
		Host.Step(LevelHandler.RESTART_LOAD + 2);
		Assert.Equal(6, Application.loadedLevel);
		Host.LoadLevel(LevelHandler.MENU);
		Scenes.Camera().AddComponent<Camera2D>();
		Host.Step();
		// Back on the menu, the new Camera2D is expected at y 500, where the first camera was
		// placed.
		Assert.Equal(500, Camera2D.lastCamera.transform.localPosition.y);
	}

	[Fact]
	public void LevelRequiredShowsItsObjectUntilTheLevelIsDone()
	{
		LevelRequired required = Add<LevelRequired>("Spiral");
		required.levelId = 3;
		required.gObject = Make("Hint");
		Host.Step();
		Assert.True(required.gObject.activeSelf);
		Levels.appendData(3, WELSARIOLevelLoader.COMPLETETION, 1);
		Host.Step();
		Assert.False(required.gObject.activeSelf);
	}

	[Fact]
	public void MoreGamesOpensTheConfiguredPageWhenTheConfigHasOne()
	{
		Serve("url_more=http://more.example/games\n");
		GameObject panel = Prefabs.Load("UI/UIControlls");
		StepUntil(() => NetworkConfig.GetInstance().GetValue("url_more") != null);
		panel.SendMessage("ClickOnMoregames");
		Assert.Equal(new[] { "http://more.example/games" }, Host.urls);
	}
}
