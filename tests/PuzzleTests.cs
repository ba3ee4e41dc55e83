/*
 * Tests of single puzzle pieces, each built as loose objects on level 8 with a camera, played by
 * taps and drags, and read back through Levels values and sprite names. Pieces interact only
 * through shared Levels keys such as 'pipestate', 'seed0' or 'rodState', so many tests set such a
 * key directly instead of playing the piece that would set it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The puzzles, each on a scene built as its level holds it, played with the mouse.</summary>
public class PuzzleTests : GameTest
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts on level 8 with its own
	/// camera.
	/// </summary>
	public PuzzleTests()
	{
		Host.LoadLevel(8);
		Scenes.Camera();
	}

	private static T Tool<T>(string name, float x, float y) where T : Component, new()
	{
		GameObject go = Make(name, x, y);
		go.AddComponent<tk2dSprite>();
		// The tk2dSprite is added first, so Tool<tk2dSprite> returns that sprite rather than
		// adding a second, and every other tool has a sprite to switch.
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	private static Vector3 At(Component c) { return c.transform.position; }

	[Fact]
	public void ClicksTurnPipesAndAllAtZeroSetPipestateAndHideThePanel()
	{
		GameObject panel = Make("Pipes");
		PipeManager manager = panel.AddComponent<PipeManager>();
		pipeScript[] pipes = { Make("a1", 200, 1000, panel).AddComponent<pipeScript>(), Make("b2", 600, 1000, panel).AddComponent<pipeScript>() };
		manager.red = Make("red", 0, 0, panel);
		manager.red_on = Make("red_on", 0, 0, panel);
		manager.green = Make("green", 0, 0, panel);
		manager.green_on = Make("green_on", 0, 0, panel);
		Host.Step();
		pipes[0].rot = 3;
		pipes[1].rot = 1;
		Tap(200, 1000);
		// rot runs from 0 to 3 and wraps, so one click takes 3 to 0, and the z angle follows.
		Assert.Equal(0, pipes[0].rot);
		Assert.Equal(0, pipes[0].transform.eulerAngles.z, 3);
		while (pipes[1].rot != 0)
			Tap(600, 1000);
		Host.Step(3);
		Assert.Equal(1, Levels.getLevelData("pipestate"));
		Assert.False(pipes[1].enabled);
		Host.Step(50);
		// Once both pipes are at 0, 'pipestate' is set and the pipes stop taking clicks; the panel
		// is hidden some steps later.
		Assert.False(panel.activeSelf);
	}

	[Fact]
	public void SquaresTakeTheirTargetColourFromTheNameSetElectricityAndThenIgnoreClicks()
	{
		SQManager manager = Add<SQManager>("Squares");
		SQScript red = Tool<SQScript>("sq_red", 300, 800), blue = Tool<SQScript>("sq_blue", 700, 800);
		red.sQManager = blue.sQManager = manager;
		red.ptr = 0;
		blue.ptr = 4;
		Host.Step();
		// rightPtr comes from the name: sq_red gives 1, sq_blue gives 0.
		Assert.Equal(new[] { 1, 0 }, new[] { red.rightPtr, blue.rightPtr });
		Tap(300, 800);
		Assert.Equal(0, Levels.getLevelData("electricity"));
		Tap(700, 800);
		// One right square is not enough; 'electricity' becomes 1 only when blue also wraps from 4
		// to 0.
		Assert.Equal(1, Levels.getLevelData("electricity"));
		Assert.Equal("sq-blue", Sprite(blue.gameObject));
		Tap(300, 800);
		// Once solved, a click no longer changes a square.
		Assert.Equal(1, red.ptr);
	}

	[Fact]
	public void OnclickSpriteChangingCyclesItsSpritesOnceItsRequirementHoldsAndSetsTheMirror()
	{
		OnclickSpriteChanging lever = Tool<OnclickSpriteChanging>("Lever", 500, 500);
		lever.vals = new[] { "l-1", "l-2", "l-3", null };
		lever.enableReq0 = true;
		lever.reqName0 = "power";
		lever.reqValue0 = 1;
		lever._mirror = Tool<tk2dSprite>("Mirror", 0, 0);
		Tap(500, 500);
		// Before 'power' is 1 the tap does nothing.
		Assert.Equal(0, lever.current_ptr);
		Levels.appendData("power", 1);
		Host.Step();
		Assert.Equal("lb-2", Sprite(lever._mirror.gameObject));
		Tap(500, 500);
		Tap(500, 500);
		Assert.Equal("l-1", Sprite(lever.gameObject));
		// The mirror follows the lever: lb-2 once the requirement holds, lb-1 after the two taps
		// bring the lever back to l-1.
		Assert.Equal("lb-1", Sprite(lever._mirror.gameObject));
	}

	[Fact]
	public void TheRightCodeOpensTheDoorOnlyOnceThePalleteIsFinished()
	{
		ButtonHandler handler = Add<ButtonHandler>("Code");
		handler.buttons = new[] { Tool<tk2dSprite>("B0", 0, 0).gameObject, Tool<tk2dSprite>("B1", 0, 0).gameObject };
		handler.buttons[0].GetComponent<tk2dSprite>().SetSprite("bb");
		handler.buttons[1].GetComponent<tk2dSprite>().SetSprite("bo");
		PalleteManager pallete = Add<PalleteManager>("Pallete");
		pallete.reqName = "painted";
		pallete.reqValue = 1;
		handler.palletemanager = pallete.gameObject;
		handler.door = Tool<tk2dSprite>("Door", 0, 0).gameObject;
		Predmet cheese = Add<Predmet>("Cheese");
		cheese.enabled = false;
		handler.cheese = cheese.gameObject;
		Host.Step(2);
		// With 'painted' unset the pallete is not finished, so the handler stays locked and the
		// cheese disabled despite the button sprites.
		Assert.False(handler.unlocked || cheese.enabled);
		Levels.appendData("painted", 1);
		Host.Step();
		Assert.True(handler.unlocked && cheese.enabled);
		// Setting 'painted' to 1 finishes the pallete, which unlocks the handler, opens the door
		// sprite and makes the cheese collectable.
		Assert.Equal("wm-open", Sprite(handler.door));
	}

	[Fact]
	public void TheBalloonFliesWhenBothBoardsAreOnTheirColourAndAllEightNailsAreIn()
	{
		Baloon balloon = Tool<Baloon>("Balloon", 0, 0);
		Animation flight = balloon.gameObject.AddComponent<Animation>();
		balloon.plank0 = Tool<tk2dSprite>("Plank0", 0, 0).gameObject;
		balloon.plank1 = Tool<tk2dSprite>("Plank1", 0, 0).gameObject;
		balloon.plank0.transform.parent = Make("blueBoardPos").transform;
		// The boards sit under objects named blueBoardPos and whiteBoardPos and carry the matching
		// b-board and w-board sprites.
		balloon.plank1.transform.parent = Make("whiteBoardPos").transform;
		balloon.plank0.GetComponent<tk2dSprite>().SetSprite("b-board");
		balloon.plank1.GetComponent<tk2dSprite>().SetSprite("w-board");
		balloon._cheese = Add<Predmet>("Cheese");
		balloon._cheese.enabled = false;
		for (int i = 0; i < 7; i++)
			Levels.appendData("nail" + i + "State", 2);
		Host.Step();
		Assert.False(flight.isPlaying);
		Levels.appendData("nail7State", 2);
		Host.Step();
		// Seven nails at state 2 are not enough; the eighth starts the flight.
		Assert.True(flight.isPlaying);
		balloon.setVisible(0);
		Assert.False(balloon.renderer.enabled);
		// setVisible(0) hides the balloon and makes its cheese collectable.
		Assert.True(balloon._cheese.enabled);
	}

	[Fact]
	public void APlacedNailIsHammeredInTwoBlows()
	{
		Nastroj hammer = Tool<Nastroj>("Hammer", 1500, 300);
		PositionForObject spot = Add<PositionForObject>("NailPositionTop", 800, 800);
		Nastroj nail = Tool<Nastroj>("Nail", 300, 300);
		spot.acceptableObjects = new[] { nail.gameObject };
		string[] sprites = { "nail-2", "nail-3" };
		for (int blow = 0; blow < 2; blow++)
		{
			SpriteChangingObject change = nail.gameObject.AddComponent<SpriteChangingObject>();
			change.acceptableObject = hammer.gameObject;
			change.ChangeToSprite = sprites[blow];
			change.modName = "nail0State";
			change.modValue = blow + 1;
			change.enabled = false;
		}
		nail.gameObject.AddComponent<INailedIt>();
		Host.Step();
		Drag(At(nail), At(spot));
		Assert.Equal(spot.transform, nail.transform.parent);
		// Dropping the nail on its spot parents it there and disables its Nastroj, so it can no
		// longer be dragged.
		Assert.False(nail.enabled);
		Host.Step(10);
		Drag(At(hammer), At(spot));
		Assert.Equal(1, Levels.getLevelData("nail0State"));
		Host.Step(31);
		// Thirty-one steps after use the hammer is back at its start, 1500,300, ready for the
		// second blow.
		Assert.Equal(new Vector3(1500, 300, 0), At(hammer));
		Drag(At(hammer), At(spot));
		Assert.Equal(2, Levels.getLevelData("nail0State"));
		Assert.Equal("nail-3", Sprite(nail.gameObject));
	}

	[Fact]
	public void FuelOpensTheGasDoor()
	{
		Add<CarController>("Car");
		Levels.appendData("fuelState", 2);
		Host.Step();
		Assert.Equal(3, Levels.getLevelData("gasdoorState"));
	}

	[Fact]
	public void TheFishBitesTheWormedRodAndBecomesATool()
	{
		FishScript fish = Tool<FishScript>("Fish", 100, 100);
		fish.gameObject.AddComponent<Animation>();
		Nastroj tool = fish.gameObject.AddComponent<Nastroj>();
		tool.enabled = false;
		fish.hook = Make("Hook", 400, 600);
		fish.rope = Make("Rope");
		// The rope's clip starts at speed 0; the bite sets it to 1 and plays it.
		fish.rope.AddComponent<Animation>()["RopeAnim"].speed = 0;
		fish.rope.AddComponent<AnimationController>();
		Levels.appendData("rodState", 3);
		Levels.appendData("wormState", 1);
		Host.Step();
		Assert.Equal(4, Levels.getLevelData("rodState"));
		Assert.True(fish.rope.animation.isPlaying && fish.rope.animation["RopeAnim"].speed == 1);
		Assert.Equal(new Vector2(421.8f, 493.4f), (Vector2)At(fish));
		Levels.appendData("rodState", 5);
		Host.Step();
		Assert.Equal(6, Levels.getLevelData("rodState"));
		// rodState 5 moves on to 6 and enables the fish's Nastroj, so the fish can be dragged as a
		// tool.
		Assert.True(tool.enabled);
	}

	[Fact]
	public void WateringAfterClayGrowsTheFlowerTheCanSpraysOnlyDuringTheUseAndTwoFlowersSetStone()
	{
		Nastroj can = Tool<Nastroj>("Can", 1500, 300);
		WateringCan watering = can.gameObject.AddComponent<WateringCan>();
		watering.nastroj = can;
		watering.Emitter = Make("Water", 0, 0, can.gameObject);
		watering.Emitter.AddComponent<ParticleSystem>();
		GameObject flowerObject = Make("Flower", 600, 600);
		Animation growth = flowerObject.AddComponent<Animation>();
		FlowerScript flower = flowerObject.AddComponent<FlowerScript>();
		flower.ToolToChange = can.gameObject;
		flower.clayPosition = Make("ClayPosition", 600, 500).transform;
		Host.Step();
		Drag(At(can), At(flower));
		// Without clay under clayPosition the drop is refused and the can goes back to 1500,300.
		Assert.Equal(new Vector3(1500, 300, 0), At(can));
		Make("Clay", 0, 0, flower.clayPosition.gameObject);
		Drag(At(can), At(flower));
		Assert.True(watering.Emitter.activeSelf);
		Host.Step(40);
		// The water emitter is active only while the can is used; 40 steps later it is off and the
		// flower's FlowerAnim runs.
		Assert.False(watering.Emitter.activeSelf);
		Assert.True(growth["FlowerAnim"].speed > 0.5f);
		flower.unlockStone();
		Assert.Equal(0, Levels.getLevelData("stone"));
		flower.unlockStone();
		// Two unlockStone calls are needed: the first leaves 'stone' at 0, the second sets it to
		// 1.
		Assert.Equal(1, Levels.getLevelData("stone"));
	}

	[Fact]
	public void SeedsArePlantedInOrderFromTheBagUntilItIsEmpty()
	{
		GameObject[] seeds = { Tool<Nastroj>("Seed", -900, -900).gameObject, Tool<Nastroj>("Seed", -900, -900).gameObject };
		Nastroj bag = Tool<Nastroj>("Seedbag", 1500, 300);
		((List<GameObject>)Field(bag.gameObject.AddComponent<SeedbagScript>(), "_seeds")).AddRange(seeds);
		PositionForObject[] spots = new PositionForObject[3];
		for (int i = 0; i < 3; i++)
		{
			SeedpositionScript spot = Add<SeedpositionScript>("SeedPosition" + i, 300 + 400 * i, 800);
			spot.acceptableObject = bag.gameObject;
			spot.reqName = i == 1 ? "seed0" : "dug";
			// Spots 0 and 2 need 'dug' at 0, which holds while the key is unset; spot 1 needs
			// 'seed0' at 1, which planting on spot 0 sets through its modName.
			spot.reqValue = i == 1 ? 1 : 0;
			spots[i] = spot.gameObject.AddComponent<PositionForObject>();
			spots[i].acceptableObjects = seeds;
			spots[i].modName = "seed" + i;
			spots[i].modValue = 1;
		}
		Host.Step();
		Drag(At(bag), At(spots[1]));
		// Spot 1 refuses the bag while 'seed0' is still 0.
		Assert.Equal(0, spots[1].transform.childCount);
		Drag(At(bag), At(spots[0]));
		Host.Step(31);
		Drag(At(bag), At(spots[1]));
		Host.Step(31);
		// Seeds leave the bag in list order, the first to spot 0 and the second to spot 1; the 31
		// steps let the bag return between drags.
		Assert.Equal(new[] { spots[0].transform, spots[1].transform }, new[] { seeds[0].transform.parent, seeds[1].transform.parent });
		Assert.Equal(1, Levels.getLevelData("seed1"));
		Drag(At(bag), At(spots[2]));
		// With both seeds planted the bag is empty, and spot 2 gets nothing.
		Assert.Equal(0, spots[2].transform.childCount);
	}

	[Fact]
	public void TheSpadePicksUpClayAndPlantsItWhereTheSeedIs()
	{
		SpadeScript spade = Add<SpadeScript>("Spade", 1500, 300);
		Animation digging = spade.gameObject.AddComponent<Animation>();
		spade.SpadeSprite = Make("SpadeSprite", 1500, 300, spade.gameObject).transform;
		GameObject position = Make("SeedPosition0", 800, 800);
		ClayScript clay = Make("Clay", 300, 300, Make("ClayHeap", 300, 300)).AddComponent<ClayScript>();
		clay.positions = new[] { position.transform };
		clay.modName = "clay0";
		clay.modValue = 1;
		spade.clay = new[] { clay.gameObject };
		Host.Step();
		spade.transform.position = new Vector3(300, 300, 0);
		Host.Step();
		Assert.Equal(spade.SpadeSprite, clay.transform.parent);
		// Moving the spade over the clay picks it up under SpadeSprite and plays SpadeAnim2.
		Assert.Equal("SpadeAnim2", digging.clipPlaying);
		spade.transform.position = new Vector3(800, 800, 0);
		Host.Step();
		// Over the position the clay stays on the spade while 'seed0' is 0.
		Assert.Equal(spade.SpadeSprite, clay.transform.parent);
		Levels.appendData("seed0", 1);
		Host.Step();
		Assert.Equal(position.transform, clay.transform.parent);
		Assert.Equal(1, Levels.getLevelData("clay0"));
		// Once 'seed0' is 1 the clay moves onto the position, 'clay0' is set and SpadeAnim3 plays.
		Assert.Equal("SpadeAnim3", digging.clipPlaying);
	}

	[Fact]
	public void AFittedWheelTurnsOnEachClick()
	{
		Nastroj wheel = Tool<Nastroj>("Wheel", 500, 500);
		OnClickTransform turn = wheel.gameObject.AddComponent<OnClickTransform>();
		turn.enabled = false;
		turn.modName = "wheelTurns";
		wheel.gameObject.AddComponent<WheelController>();
		Host.Step();
		Levels.appendData("wheelState", 1);
		Host.Step();
		// wheelState 1 fits the wheel: its Nastroj is disabled and its OnClickTransform takes
		// over.
		Assert.True(!wheel.enabled && turn.enabled);
		Tap(500, 500);
		Assert.Equal(90, wheel.transform.eulerAngles.z, 3);
		// Each click turns the wheel 90 degrees and counts up 'wheelTurns'.
		Assert.Equal(1, Levels.getLevelData("wheelTurns"));
	}

	[Fact]
	public void Level10CheeseIsFreedAtHeverState9()
	{
		Predmet cheese = Add<Predmet>("Cheese");
		cheese.enabled = false;
		cheese.gameObject.AddComponent<Lvl10CheeseScript>();
		Levels.appendData("heverState", 9);
		Host.Step(10);
		Assert.True(cheese.enabled);
	}

	[Fact]
	public void Level11CheeseIsCollectableOnlyAtProductionState2()
	{
		Predmet cheese = Add<Predmet>("Cheese");
		cheese.gameObject.AddComponent<Lvl11Cheese>();
		Host.Step();
		// Lvl11Cheese keeps the cheese disabled until cheeseProductionState is 2.
		Assert.False(cheese.enabled);
		Levels.appendData("cheeseProductionState", 2);
		Host.Step();
		Assert.True(cheese.enabled);
	}

	[Fact]
	public void CheeseScriptShowsTheCheeseWhileItIsCollectable()
	{
		Predmet cheese = Add<Predmet>("Cheese");
		cheese.gameObject.AddComponent<CheeseScript>();
		Renderer look = Tool<tk2dSprite>("Look", 0, 0).renderer;
		look.transform.parent = cheese.transform;
		Host.Step();
		Assert.True(look.enabled);
		cheese.enabled = false;
		Host.Step();
		// The child sprite's renderer follows the Predmet's enabled flag.
		Assert.False(look.enabled);
	}

	[Fact]
	public void TheBubbleHidesWhileItsToolIsDragged()
	{
		BubbleScript bubble = Tool<BubbleScript>("Bubble", 0, 0);
		// BubbleScript has its own assignable renderer member, not Component.renderer, and it is
		// pointed at the bubble's renderer.
		bubble.renderer = bubble.GetComponent<Renderer>();
		Renderer inner = Tool<tk2dSprite>("Inner", 0, 0).renderer;
		inner.transform.parent = bubble.transform;
		bubble.nastroj = Tool<Nastroj>("Tool", 500, 500);
		Host.SetMouse(500, 500, true);
		Host.Step(2);
		// Holding the mouse down on the tool hides the bubble and its child; releasing shows both
		// again.
		Assert.False(bubble.renderer.enabled || inner.enabled);
		Host.SetMouse(500, 500, false);
		Host.Step(2);
		Assert.True(bubble.renderer.enabled && inner.enabled);
	}

	[Fact]
	public void ThePlayButtonSlidesInAndShowsItsHoverSprite()
	{
		PlayButtonScript play = Tool<PlayButtonScript>("Play", 0, 0);
		Host.Step(300);
		Assert.Equal(1575, At(play).x, 0);
		// Three hundred steps are enough for the button to come to rest at x 1575.
		Assert.Equal("play_next", Sprite(play.gameObject));
		Host.SetMouse(1575, 128, false);
		Host.Step();
		Assert.Equal("play_next_hover", Sprite(play.gameObject));
	}

	[Fact]
	public void ACloudPastTheLeftEdgeComesBackToItsStart()
	{
		CloudScript cloud = Add<CloudScript>("Cloud", 1000, 700);
		Host.Step();
		cloud.transform.position = new Vector3(-799.9f, 700, 0);
		Host.Step();
		// The start x is taken when the cloud starts, so it is 1000 from the Add, not the moved
		// position.
		Assert.Equal(1000, At(cloud).x);
	}
}
