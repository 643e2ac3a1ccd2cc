/*
 * Drives the splash, level-select and victory menus through one set of steps. Each test boots a
 * fresh scene, takes the menu controller as a dynamic object and checks how its buttons slide and
 * fade, how the sound buttons flip the setting, pref and icon, and on which platforms the quit
 * button shows.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The splash, level-select and victory menus, each through the same steps.</summary>
public class MenuTests
{
	/// <summary>
	/// The first instance, inactive ones included, is returned as dynamic so the three unrelated
	/// controller types take the same calls.
	/// </summary>
	static dynamic Menu(Type type) { return UnityEngine.Object.FindObjectsOfType(type, true)[0]; }

	[Theory]
	[InlineData(typeof(SplashMenuController), "Splash Menu")]
	[InlineData(typeof(LevelSelectMenuController), "Level Select Menu")]
	[InlineData(typeof(VictoryMenuController), "Victory Menu")]
	public void MenuSlidesOutAndBack(Type type, string name)
	{
		Boot();
		dynamic menu = Menu(type);
		InputController input = Get<InputController>();
		Transform music = Part(Find(name), "musicButtonObject").transform;
		Renderer musicRend = music.GetComponent<Renderer>();
		float home = music.localPosition.x;
		Assert.Equal(0f, musicRend.material.color.a);

		// Opening puts the button 2 right of home and transparent, then it eases in to home and
		// full alpha by 0.4 s. A second toggle slides it back out. ShowMenu(false) and
		// HideMenu(false) skip the slide and take one frame.
		menu.ToggleMenu(true);
		Assert.True(menu.menuState);
		Assert.True(input.inAMenu);
		Assert.Equal(home + 2f, music.localPosition.x, 3);
		Engine.Run(0.2f);
		Assert.InRange(music.localPosition.x, home + 0.1f, home + 1.9f);
		Assert.InRange(musicRend.material.color.a, 0.1f, 0.9f);
		Engine.Run(0.2f);
		Assert.Equal(home, music.localPosition.x, 3);
		Assert.Equal(1f, musicRend.material.color.a);

		menu.ToggleMenu(true);
		Assert.False(input.inAMenu);
		Engine.Run(0.2f);
		Assert.Equal(home + 2f, music.localPosition.x, 3);
		Assert.Equal(0f, musicRend.material.color.a);

		menu.ShowMenu(false);
		Engine.Step();
		Assert.Equal(home, music.localPosition.x, 3);
		Assert.Equal(1f, musicRend.material.color.a);
		menu.HideMenu(false);
		Engine.Step();
		Assert.Equal(home, music.localPosition.x, 3);
		Assert.Equal(0f, musicRend.material.color.a);
	}

	[Theory]
	[InlineData(typeof(SplashMenuController), "Splash Menu")]
	[InlineData(typeof(LevelSelectMenuController), "Level Select Menu")]
	[InlineData(typeof(VictoryMenuController), "Victory Menu")]
	public void SoundButtonsFlipTheSettingItsIconAndItsPref(Type type, string name)
	{
		Boot();
		dynamic menu = Menu(type);
		GameObject view = Find(name);
		// Each press flips the setting, its pref and its button's icon texture, and the music
		// press also stops or restarts the music.
		string said = Said(() => menu.MusicButtonPressed());
		Assert.False(Game.musicOn);
		Assert.Equal(0, PlayerPrefs.GetInt("musicOn"));
		Assert.Equal("musicOffIcon", Rend(view, "musicButtonObject").material.mainTexture.name);
		Assert.Contains("musicInGameMusic Stop", said);
		Assert.False(Game.audioController.musicInGameMusic.isPlaying);

		menu.SFXButtonPressed();
		Assert.False(Game.sfxOn);
		Assert.Equal(0, PlayerPrefs.GetInt("sfxOn"));
		Assert.Equal("sfxOffIcon", Rend(view, "sfxButtonObject").material.mainTexture.name);

		menu.MusicButtonPressed();
		Assert.Equal(1, PlayerPrefs.GetInt("musicOn"));
		Assert.Equal("musicOnIcon", Rend(view, "musicButtonObject").material.mainTexture.name);
		Assert.True(Game.audioController.musicInGameMusic.isPlaying);
	}

	[Theory]
	[InlineData(RuntimePlatform.WindowsPlayer, true)]
	[InlineData(RuntimePlatform.OSXPlayer, true)]
	[InlineData(RuntimePlatform.LinuxPlayer, false)]
	[InlineData(RuntimePlatform.Android, false)]
	public void QuitButtonOnlyOnWindowsAndMac(RuntimePlatform platform, bool quit)
	{
		Boot(platform);
		foreach (string name in new[] { "Splash Menu", "Level Select Menu", "Victory Menu" })
		{
			// The first MonoBehaviour on each menu object is taken as its controller.
			dynamic menu = Find(name).GetComponent<MonoBehaviour>();
			menu.ShowMenu(true);
			Assert.Equal(quit, menu.hasQuitButton);
			Assert.Equal(quit, Part(Find(name), "quitButtonObject").activeSelf);
		}
	}
}
