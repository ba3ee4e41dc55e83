/*
 * Drives the ad banner, the stored ad setting, the frame-rate counter and GUI sprite layout
 * through the fake host, then checks the log, PlayerPrefs and drawn rects. Server answers come
 * from Serve's local proxy, and StepUntil steps frames until they arrive.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Ads, the device config, the frame rate and the GUI layout.</summary>
public class ServiceTests : GameTest
{
	/// <summary>
	/// True when any host log entry contains the text as a substring.
	/// </summary>
	private static bool Logged(string text) { return Host.log.Any(l => l.Contains(text)); }

	[Fact]
	public void OnAndroidAWideScreenShowsTheBannerANarrowOneDoesNotAndOtherPlatformsMakeNoPlugIn()
	{
		// On the default screen, Android makes the plug-in and shows the banner; turning
		// DisplayAds off must then log a hide.
		Host.SetPlatform(RuntimePlatform.Android);
		Add<AdMobController>("Ads");
		Host.Step();
		Assert.True(Logged("AndroidJavaObject cz.lorvavik.zachransneka.admob(4)") && Logged("Show banner"));
		NetworkDeviceConfig.GetInstance().DisplayAds = false;
		Assert.True(Logged("Hide banner"));
		Host.Reset();
		Host.SetPlatform(RuntimePlatform.Android);
		Host.SetScreen(480, 800, 240);
		Add<AdMobController>("Ads");
		Host.Step();
		Assert.False(Logged("AndroidJavaObject"));
		Host.Reset();
		// With no SetPlatform after the reset, no plug-in is made, but _widthInCm is still logged.
		Add<AdMobController>("Ads");
		Host.Step();
		Assert.True(Logged("_widthInCm") && !Logged("AndroidJavaObject"));
	}

	[Fact]
	public void WithNoStoredAnswerTheServerIsAskedAndItsAnswerStored()
	{
		int disabled = 0;
		// Each answer runs on a fresh host with its own proxy; only "0" is expected to raise
		// OnAdsWereDisabled, so the count ends at 1.
		foreach (string answer in new[] { "1", "0" })
		{
			Host.Reset();
			Serve(answer);
			NetworkDeviceConfig.GetInstance().OnAdsWereDisabled += () => disabled++;
			StepUntil(() => PlayerPrefs.GetString("displayAds") != "");
			Assert.Equal(answer, PlayerPrefs.GetString("displayAds"));
		}
		Assert.Equal(1, disabled);
		Assert.False(NetworkDeviceConfig.GetInstance().DisplayAds);
	}

	[Fact]
	public void AStoredNoDisablesAdsAtStartAndHidesTheBanner()
	{
		PlayerPrefs.SetString("displayAds", "0");
		Host.SetPlatform(RuntimePlatform.Android);
		Add<AdMobController>("Ads");
		Host.Step(2);
		Assert.True(Logged("Hide banner"));
		Assert.False(NetworkDeviceConfig.GetInstance().DisplayAds);
	}

	[Fact]
	public void AnErrorFromTheServerStoresNothing()
	{
		// Without Serve, requests go to the constructor's proxy at port 9 on this machine, and the
		// download is expected to fail, so ads stay on.
		NetworkDeviceConfig.GetInstance();
		StepUntil(() => Logged("cannot download config"));
		Assert.Equal("", PlayerPrefs.GetString("displayAds"));
		Assert.True(NetworkDeviceConfig.GetInstance().DisplayAds);
	}

	[Fact]
	public void FPSReportsTheFrameRateOverItsInterval()
	{
		Add<FPS>("FPS");
		Host.Step(40);
		Assert.Equal(60, FPS.GetFPS(), 2);
		Assert.Equal(1 / 60f, FPS.deltaTime, 4);
	}

	[Fact]
	public void SpritesSitOnTheirAnchorAndFollowAScreenResize()
	{
		GUISprite centre = new GUISprite("GUI/star", new Vector2(100, 0), GUISpriteAnchor.MiddleCenter);
		Assert.Equal(new Rect(796, 640, 256, 256), centre._rect);
		Host.LoadLevel(2);
		Add<GameMap>("GameMap");
		Host.Step();
		// After this resize, every value of the centre sprite's rect is half its earlier value.
		Host.SetScreen(1024, 768, 132);
		Host.Step(2);
		Assert.Equal(new Rect(896, 640, 128, 128), Host.drawn[0].rect);
		Assert.Equal(new Rect(398, 320, 128, 128), centre._rect);
	}

	[Fact]
	public void TheSliderLaysItsItemsOutInRowsOfNumItems()
	{
		GUISlider slider = new GUISlider(2, new Vector2(10, 20));
		for (int i = 0; i < 3; i++)
			slider.Add(new GUISprite("GUI/star", GUISpriteAnchor.UpperLeft));
		slider.Draw();
		// With two items per row, the third sprite wraps back to the first x, 296 lower.
		Assert.Equal(new[] { 60f, 356f, 60f }, Host.drawn.Select(d => d.rect.x));
		Assert.Equal(new[] { 80f, 80f, 376f }, Host.drawn.Select(d => d.rect.y));
	}
}
