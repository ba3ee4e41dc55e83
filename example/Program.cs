// The start: plays Unity's player for one short session. It loads scene 0, steps the frames and
// gives the input: leave the intro, pick room 1 on the map, load level 1, hit the targets until
// the cheese shows, collect it and press Next. The game's own log is printed as it goes.
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;

public static class Program
{
	public static int Main()
	{
		// The config servers are not here: their requests go to this machine, where nobody answers.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
		Host.Reset();
		Host.sceneLoader = Scenes.Build;
		Host.LoadLevel(LevelHandler.MENU);
		Host.Step(2);
		Say("the intro (scene " + Application.loadedLevel + ") is on; a tap leaves it");
		Tap(1024, 768);
		Say("scene " + Application.loadedLevel + ": a click on room 1");
		Tap(600, 900);
		Host.Step(40);
		Say("room " + LevelMap.roomPtr + " is picked; its level panel is open");
		Find<tk2dUIItem>("1").Click();
		Host.Step(LevelHandler.RESTART_LOAD + 2);
		Say("scene " + Application.loadedLevel + ": the target game");
		LevelController game = UnityEngine.Object.FindObjectOfType<LevelController>();
		for (int frame = 0; frame < 20000 && !game.cheeseTarget.activeSelf; frame++)
		{
			Target good = game.positions.Select(p => p.GetComponent<Target>()).FirstOrDefault(t => t.type == 0 && t.delay > 10 && t.transform.localScale.y >= 1);
			if (good != null)
			{
				Say("hit on " + good.name);
				Tap(good.transform.position.x, good.transform.position.y + 150);
			}
			Host.Step();
		}
		Say("label " + game.label.text + "; the cheese is out");
		Host.Step(2);
		Tap(1024, 900);
		Say("cheese collected: " + InGameButtonsController.canGoToNextLevel);
		Find<tk2dUIItem>("PlayNextButton").Click();
		Host.Step(LevelHandler.RESTART_LOAD + 2);
		Say("scene " + Application.loadedLevel + " is loaded");
		return Application.loadedLevel == 2 ? 0 : 1;
	}

	private static void Say(string text)
	{
		Console.WriteLine("> " + text);
	}

	/// <summary>The live component on the active object of that name.</summary>
	public static T Find<T>(string name) where T : Component
	{
		return UnityEngine.Object.FindObjectsOfType<T>().First(c => c.name == name);
	}

	/// <summary>Presses the mouse at a screen point for one frame and lets go in the next.</summary>
	public static void Tap(float x, float y)
	{
		Host.SetMouse(x, y, true);
		Host.Step();
		Host.SetMouse(x, y, false);
		Host.Step();
	}
}
