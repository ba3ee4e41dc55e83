/*
 * Tests of the components that follow a PlayerProperties setting or a static property found by
 * name: sprite, text, component and object views, the text localizer, the music player and the
 * next-button sound. Each test sets SoundOn or MusicOn on the persistent PlayerProperties and
 * steps until the view has caught up.
 */
using UnityEngine;
using Xunit;

/// <summary>The views bound to properties, the texts and the sound.</summary>
public class PropertyViewTests : GameTest
{
	private static PlayerProperties Properties { get { return MonoSingletonPersistent<PlayerProperties>.GetInstance(); } }

	[Fact]
	public void ChangeSpriteOnPropertyShowsTheTrueSpriteWhileTheSettingIsOn()
	{
		GameObject icon = Make("SoundIcon");
		// SetSprite by name adds the name to the shared sprite table, so no sprite collection
		// needs to be set up.
		icon.AddComponent<tk2dSprite>().SetSprite("sound-off");
		ChangeSpriteOnProperty view = icon.AddComponent<ChangeSpriteOnProperty>();
		view.propertyName = "SoundOn";
		view.onTrueSpriteName = "sound-on";
		Host.Step(3);
		Assert.Equal("sound-on", Sprite(icon));
		Properties.SoundOn = false;
		Host.Step(2);
		// With SoundOn off the view puts back the sprite the icon had before, sound-off.
		Assert.Equal("sound-off", Sprite(icon));
	}

	[Fact]
	public void ChangeTextFromStaticPropertyShowsTheTotalTapCount()
	{
		ChangeTextFromStaticProperty view = Add<ChangeTextFromStaticProperty>("Total");
		view.gameObject.AddComponent<tk2dTextMesh>();
		view.className = "CustomMouseManager";
		view.propertyName = "TotalClickAmount";
		Levels.appendData(2, WELSARIOLevelLoader.COMPLETETION, 1);
		Levels.appendData(2, LevelHandler.CLICK_AMOUNT, 12);
		Levels.appendData(3, LevelHandler.CLICK_AMOUNT, 50);
		Host.Step();
		// TotalClickAmount counts only completed levels: level 2 adds 12, and level 3's 50 is left
		// out.
		Assert.Equal("12", view.GetComponent<tk2dTextMesh>().text);
	}

	[Fact]
	public void EnableCompenentOnProperyFollowsTheMusicSetting()
	{
		EnableCompenentOnPropery view = Add<EnableCompenentOnPropery>("Music");
		view.propertyName = "MusicOn";
		view.component = view.gameObject.AddComponent<PlayNextLevelButton>();
		Properties.MusicOn = false;
		Host.Step(3);
		Assert.False(view.component.enabled);
		Properties.MusicOn = true;
		Host.Step(2);
		Assert.True(view.component.enabled);
	}

	[Fact]
	public void EnableGOOnPropertyInverseShowsItsObjectWhileTheSettingIsOff()
	{
		EnableGOOnProperty view = Add<EnableGOOnProperty>("Muted");
		view.propertyName = "SoundOn";
		view.inverse = true;
		// This gameObject is EnableGOOnProperty's own assignable member, not Component.gameObject,
		// so activeSelf below reads the MutedMark object.
		view.gameObject = Make("MutedMark");
		Host.Step(3);
		Assert.False(view.gameObject.activeSelf);
		Properties.SoundOn = false;
		Host.Step(2);
		Assert.True(view.gameObject.activeSelf);
	}

	[Fact]
	public void AutoLocalizeTextMeshReplacesAKnownKeyAndMarksAnUnknownOne()
	{
		GameObject panel = Make("Panel");
		GameObject button = Make("Button", 0, 0, panel);
		tk2dTextMesh known = Make("Label", 0, 0, button).AddComponent<tk2dTextMesh>();
		tk2dTextMesh unknown = Make("Label2", 0, 0, button).AddComponent<tk2dTextMesh>();
		known.text = "moregames";
		unknown.text = "nosuchkey";
		known.gameObject.AddComponent<AutoLocalizeTextMesh>();
		unknown.gameObject.AddComponent<AutoLocalizeTextMesh>();
		Host.Step();
		Assert.Equal("More games", known.text);
		Assert.Equal("missing localization for nosuchkey", unknown.text);
		// An unknown key's label gets maxChars equal to the length of its new text, 34 here.
		Assert.Equal(unknown.text.Length, unknown.maxChars);
	}

	[Fact]
	public void AudioHandlerPlaysTheMusicWhileMusicIsOn()
	{
		AudioSource music = MonoSingletonPersistent<AudioHandler>.GetInstance().audio;
		Host.Step();
		Assert.True(music.isPlaying);
		Assert.Equal("theme", music.clip.name);
		Properties.MusicOn = false;
		Host.Step();
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void PlayNextLevelButtonSoundPlaysOnlyWhileSoundIsOn()
	{
		PlayNextLevelButton button = Add<PlayNextLevelButton>("Next");
		AudioSource sound = button.gameObject.AddComponent<AudioSource>();
		Properties.SoundOn = false;
		button.PlayAudio();
		Assert.False(sound.isPlaying);
		Properties.SoundOn = true;
		button.PlayAudio();
		Assert.True(sound.isPlaying);
	}
}
