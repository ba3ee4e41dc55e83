// The host's part of the start: it builds the objects that a scene holds, as the scene file would.
// Positions are in the screen pixels of the 2048x1536 canvas that the map camera shows.
using UnityEngine;

public static class Scenes
{
	public static void Build(int level)
	{
		if (level == LevelHandler.MENU)
			Menu();
		else if (level == 1)
			TargetGame();
		else if (level != 37)
			Camera();
	}

	public static GameObject Make(string name, float x, float y, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>A camera that shows the canvas one world unit to a pixel.</summary>
	public static GameObject Camera()
	{
		GameObject camera = Make("Main Camera", 1024, 768);
		camera.AddComponent<Camera>();
		return camera;
	}

	/// <summary>The menu: the map camera, room 1 on the map and its level panel.</summary>
	public static void Menu()
	{
		Make("SceneController", 0, 0).AddComponent<SceneController>();
		Make("InterfaceHandler", 0, 0).AddComponent<InterfaceHandler>();
		GameObject camera = Camera();
		camera.AddComponent<Camera2D>();
		camera.AddComponent<ZoomerScript>();
		GameObject room = Make("Room1", 600, 900);
		room.AddComponent<tk2dSprite>().SetSprite("room1");
		room.AddComponent<RoomSelectObject>().roomId = 1;
		GameObject panel = Make("LevelPanel1", 3200, 520);
		panel.AddComponent<LevelButtonsController>().room_ptr = 1;
		foreach (string button in new[] { "1", "2", "3", "4", "5", "return", "reset" })
			Make(button, 3200, 520, panel).AddComponent<tk2dUIItem>();
	}

	/// <summary>Level 1: ten good hits on the targets that pop up bring out the cheese target.</summary>
	public static LevelController TargetGame()
	{
		Camera();
		Make("CustomMouseManager", 0, 0).AddComponent<CustomMouseManager>();
		Make("GameMap", 0, 0).AddComponent<GameMap>();
		GameObject star = Make("Star", 150, 1400);
		star.AddComponent<tk2dSprite>().SetSprite("star");
		star.AddComponent<Animation>();
		Make("TapCount", 150, 1400, star).AddComponent<tk2dTextMesh>();
		star.transform.GetChild(0).gameObject.AddComponent<ClickAmountTextScript>();
		GameObject buttons = Make("InGameButtons", 0, 0);
		InGameButtonsController controller = buttons.AddComponent<InGameButtonsController>();
		foreach (string button in new[] { "RestartButton", "homeButton", "PlayNextButton" })
			Make(button, 1900, 100, buttons).AddComponent<tk2dUIItem>();
		controller.button = buttons.transform.GetChild(2).gameObject;
		controller.button.AddComponent<Animation>();

		LevelController game = Make("LevelController", 0, 0).AddComponent<LevelController>();
		game.label = Make("Label", 1024, 1400).AddComponent<tk2dTextMesh>();
		for (int i = 0; i < 4; i++)
		{
			GameObject target = Make("Target" + i, 400 + 400 * i, 500);
			target.AddComponent<tk2dSprite>();
			target.AddComponent<Target>();
			game.positions.Add(target);
		}
		game.cheeseTarget = Make("CheeseTarget", 1024, 900);
		game.cheeseTarget.AddComponent<tk2dSprite>().SetSprite("cheese");
		game.cheeseTarget.AddComponent<Target>().serious = true;
		game.cheeseTarget.AddComponent<Predmet>();
		game.cheeseTarget.SetActive(false);
		return game;
	}
}
