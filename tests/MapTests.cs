/*
 * Tests of the menu map: a tap on a room zooms Camera.main onto it and slides in its level panel,
 * the return item undoes both, and TouchController turns Host touches into the drag and pinch
 * values that Camera2D scrolls with.
 */
using UnityEngine;
using Xunit;

/// <summary>The map in the menu: rooms, the zoom, the map camera and the touch input it scrolls with.</summary>
public class MapTests : GameTest
{
	/// <summary>
	/// Builds a moving touch; deltaPosition is the move since the last frame, so the previous
	/// position is position minus deltaPosition.
	/// </summary>
	private static Touch At(float x, float y, float dx = 0, float dy = 0)
	{
		return new Touch { position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy), deltaTime = 0.1f, phase = TouchPhase.Moved };
	}

	[Fact]
	public void AClickOnARoomZoomsOntoItAndOpensItsPanelAndReturnZoomsOut()
	{
		SceneController.introViewed = true;
		Scenes.Menu();
		HideIfLevelIsSelected hide = Add<HideIfLevelIsSelected>("Hide");
		hide.roomId = 1;
		hide._object = Make("RoomLabel");
		Host.Step();
		Tap(600, 900);
		Host.Step(60);
		Camera camera = Camera.main;
		Assert.Equal(1, LevelMap.roomPtr);
		Assert.True(RoomSelectObject.zoomedIn);
		Assert.InRange(camera.transform.position.x, 599, 601);
		// Zoomed in, the camera centres on x 600 of the tapped room and its orthographic size
		// halves from 768 to about 384.
		Assert.InRange(camera.orthographicSize, 383, 385);
		Assert.InRange(GameObject.FindObjectOfType<LevelButtonsController>().transform.localPosition.x, 1800, 1810);
		Assert.False(hide._object.activeSelf);
		Program.Find<tk2dUIItem>("return").Click();
		Host.Step(80);
		Assert.Equal(-1, LevelMap.roomPtr);
		Assert.False(RoomSelectObject.zoomedIn);
		Assert.Equal(new Vector3(1024, 768, 0), camera.transform.position);
		Assert.Equal(768, camera.orthographicSize);
		Assert.True(hide._object.activeSelf);
	}

	[Fact]
	public void ADragScrollsTheMapCameraOnlyWhileNotZoomedIn()
	{
		GameObject camera = Scenes.Camera();
		camera.AddComponent<Camera2D>();
		Host.SetTouches(At(1000, 500));
		Host.Step(3);
		Host.SetTouches(At(1000, 600));
		Host.Step(2);
		Assert.Equal(668, camera.transform.localPosition.y, 3);
		RoomSelectObject.zoomedIn = true;
		Host.SetTouches(At(1000, 800));
		Host.Step(3);
		// A 100-unit drag is expected to leave y at 668; once zoomedIn is set, a further drag must
		// not move it.
		Assert.Equal(668, camera.transform.localPosition.y, 3);
	}

	[Fact]
	public void TouchControllerGivesTheDragDifferenceAndThePinchAndNothingWithoutATouch()
	{
		Scenes.Camera();
		TouchController touch = MonoSingleton<TouchController>.GetInstance();
		Host.SetTouches(At(1000, 500));
		Host.Step();
		Host.SetTouches(At(1000, 653.6f));
		Host.Step();
		Assert.Equal(0.1f, touch.difference.y, 4);
		float delta;
		Host.SetTouches(At(1000, 500, 0, -50), At(1200, 500, 50, 0));
		Assert.True(touch.PinchZoom(out delta));
		// The previous positions are (1000,550) and (1150,500), sqrt(150² + 50²) = 158.11 apart,
		// and the current ones are 200 apart, so the expected value is -(200 - 158.11) / 200,
		// about -0.209.
		Assert.Equal(-(200 - 158.1139f) / 200, delta, 4);
		Host.SetTouches();
		Host.Step();
		Assert.False(touch.PinchZoom(out delta));
		Assert.Equal(Vector2.zero, touch.difference);
		Assert.Equal(TouchPhase.Canceled, touch.phase);
	}
}
