/*
 * Boots the whole scene through Play.Boot and checks what the game controller does on start and in
 * the frames after: prefs written on a first run and read on a later one, layout and settings
 * chosen by platform, views opened for each game state, sound toggles, ripples, render queues and
 * input actions. Each test starts with its own Boot, which resets the engine and wipes the prefs
 * unless told to keep them, so no state carries over between tests. Engine.Run and Engine.Step
 * then advance time for the tweens and coroutines the checks wait on.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

public class GameTests
{
	[Fact]
	public void FirstBootWritesDefaultsAndALaterBootDressesTheWater()
	{
		Boot();
		Assert.Equal(1, PlayerPrefs.GetInt("musicOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("sfxOn"));
		Assert.True(PlayerPrefs.HasKey("tutInGameBombUsed"));
		Assert.Null(Game.waterRender.material.mainTexture);

		// The kept-prefs boot must read the saved music setting, so no music Play line is printed;
		// it must also reset forceAppleTV to 0 and give the water a texture named from
		// BoardBackgroundGrid.
		PlayerPrefs.SetInt("musicOn", 0);
		PlayerPrefs.SetInt("forceAppleTV", 1);
		string said = Said(() => Boot(keepPrefs: true));
		Assert.StartsWith("BoardBackgroundGrid", Game.waterRender.material.mainTexture.name);
		Assert.False(Game.musicOn);
		Assert.Equal(0, PlayerPrefs.GetInt("forceAppleTV"));
		Assert.DoesNotContain("musicInGameMusic Play", said);
	}

	[Theory]
	[InlineData(RuntimePlatform.LinuxPlayer, 200f, true, true)]
	[InlineData(RuntimePlatform.OSXPlayer, 200f, false, true)]
	[InlineData(RuntimePlatform.Android, 150f, false, false)]
	public void LayoutFollowsThePlatform(RuntimePlatform platform, float waterScale, bool bollox, bool helper)
	{
		// Only Android turns the helper off and shrinks the water to 150; the helper view, the
		// controller and the showSiriHelperPanel pref must all agree.
		Boot(platform);
		Assert.Equal(waterScale, Game.waterObject.transform.localScale.x);
		Assert.Equal(bollox, Game.bolloxObject.activeSelf);
		Assert.Equal(helper, Game.appleTVHelperViewObject.activeSelf);
		Assert.Equal(helper, Game.siriHelperController.visible);
		Assert.Equal(helper ? 1 : 0, PlayerPrefs.GetInt("showSiriHelperPanel"));
	}

	[Fact]
	public void DesktopBootsSetQualityAndResolutionAndOthersDoNot()
	{
		// Level 3 is "High" among the stub's six quality names, and the resolution is the stub
		// screen's 1920 by 1080, now full screen; a later Android boot must log no quality line.
		string said = Said(() => Boot(RuntimePlatform.WindowsPlayer));
		Assert.Contains("Quality set to: High", said);
		Assert.Equal(3, QualitySettings.GetQualityLevel());
		Assert.Contains("Resolution set to: 1920, 1080", said);
		Assert.True(Screen.fullScreen);

		Assert.DoesNotContain("Quality set to", Said(() => Boot(RuntimePlatform.Android)));
	}

	[Fact]
	public void BootStartsTheMusicAndOpensTheSplashView()
	{
		string said = Said(() => Boot());
		Assert.Contains("[audio] musicInGameMusic Play", said);
		Assert.True(Game.audioController.musicInGameMusic.isPlaying);
		Assert.True(Game.splashViewObject.activeSelf);
		Assert.False(Game.gameViewObject.activeSelf);
		Assert.Equal("inMenuBusy", Game.gameState);
		// After 2.1 seconds the busy state must have settled to inMenu, with the splash view slid
		// to height 0.
		Engine.Run(2.1f);
		Assert.Equal("inMenu", Game.gameState);
		Assert.Equal(0f, Game.splashViewObject.transform.position.y, 3);
	}

	[Fact]
	public void CameraCentresOverTheGameViewAndTheCoverFades()
	{
		Boot();
		Transform camera = Game.cameraClamp.transform;
		Assert.True(Game.cameraClamp.cameraPositioned);
		// In this scene the game view stands at x 3. The cover starts almost opaque and must be
		// fully clear within one second.
		Assert.Equal(Game.gameViewObject.transform.position.x, camera.position.x, 3);
		Assert.Equal(3f, camera.position.x, 3);
		Assert.Equal(30f, camera.position.y, 3);
		Assert.True(Game.viewCoverRend.material.color.a > 0.9f);
		Engine.Run(1f);
		Assert.Equal(0f, Game.viewCoverRend.material.color.a, 3);
	}

	[Fact]
	public void ASecondGameControllerDestroysItselfAndStops()
	{
		Boot();
		// Set after the first boot, so that the pref still reading 1 shows the second controller
		// stopped before the start-up step that resets it to 0. The null check relies on the
		// stub's rule that a destroyed object equals null.
		PlayerPrefs.SetInt("forceAppleTV", 1);
		GameObject second = new GameObject("Second");
		second.AddComponent<GameController>();
		Engine.Step();
		Assert.True(second == null);
		Assert.Equal(1, PlayerPrefs.GetInt("forceAppleTV"));
	}

	[Theory]
	[InlineData("inMenu", "Splash View", "inMenu", "splash")]
	[InlineData("inLevelSelectBusy", "Level Select View", "inLevelSelect", "levelSelect")]
	[InlineData("inVictory", "Victory View", "inVictory", "victory")]
	[InlineData("inGamePlay", "Game View", "inGamePlay", null)]
	[InlineData("somewhere", "Game View", "somewhere", null)]
	public void EachStateOpensItsViewAndSettles(string state, string view, string settled, string controls)
	{
		// A state ending in Busy settles to the same name without it, and an unknown state falls
		// back to the game view. After 1.6 seconds only the expected view is active and it stands
		// at height 0.
		Boot();
		Engine.Run(2.1f);
		InputController input = Get<InputController>();
		input.SetupControlIndex(null);
		Game.gameState = state;
		Game.SetCurrentView();
		foreach (string name in new[] { "Splash View", "Level Select View", "Victory View", "Game View", "Tutorial View" })
			Assert.Equal(name == view, Find(name).activeSelf);
		Engine.Run(1.6f);
		Assert.Equal(settled, Game.gameState);
		Assert.Equal(controls, input.controlView);
		Assert.Equal(0f, Find(view).transform.position.y, 3);
	}

	[Fact]
	public void SoundPlaysOnlyWhileItsSettingIsOn()
	{
		Boot();
		AudioController audio = Game.audioController;
		Assert.Contains("[audio] sfxTap PlayOneShot sfxTap", Said(() => audio.TurnAudioObjectWithNameOn("sfxTap")));
		// Names are case-sensitive, so sfxtap plays nothing; once SFX or music is off, its sounds
		// print nothing either.
		Assert.Equal("", Said(() => audio.TurnAudioObjectWithNameOn("sfxtap")));
		Game.ToggleSFX(false);
		Assert.Equal(0, PlayerPrefs.GetInt("sfxOn"));
		Assert.Equal("", Said(() => audio.TurnAudioObjectWithNameOn("sfxBurp")));

		Game.ToggleMusic(false);
		Assert.False(audio.musicInGameMusic.isPlaying);
		Assert.Equal("", Said(() => audio.TurnAudioObjectWithNameOn("musicShopMusic")));
		Game.ToggleMusic(true);
		Assert.True(audio.musicInGameMusic.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("musicOn"));
	}

	[Fact]
	public void HelperPanelDropsShiftsTheViewsAndRemembersTheChoice()
	{
		// The panel lands at its resting height under its parent, wherever the parent stands.
		Boot(beforeStart: () => Find("Helper View").transform.position = new Vector3(-9f, 2f, 0f));
		SiriHelperController helper = Game.siriHelperController;
		Transform panel = helper.siriHelperViewObject.transform;
		Assert.Equal("HelpPanel/SiriRemoteHelperDesktop", panel.GetComponent<Renderer>().material.mainTexture.name);
		// While the panel shows, the splash view is shifted to x 3. Hiding the panel moves the
		// tutorial view to x 0 and puts the panel back at local height 20.
		Assert.Equal(3f, Game.splashViewObject.transform.position.x, 3);
		Assert.Equal(20f, panel.localPosition.y, 3);
		Engine.Run(1.55f);
		Assert.Equal(0f, panel.localPosition.y, 3);

		helper.ShowHelper(false, false);
		Assert.Equal(0f, Game.tutorialViewObject.transform.position.x, 3);
		Assert.False(panel.gameObject.activeSelf);
		Assert.Equal(20f, panel.localPosition.y, 3);

		// The hidden choice lives in the kept prefs, so the next boot leaves the helper hidden and
		// the splash unshifted.
		Boot(keepPrefs: true);
		Assert.False(Game.siriHelperController.visible);
		Assert.Equal(0f, Game.splashViewObject.transform.position.x, 3);

		Boot(RuntimePlatform.Android);
		Assert.Equal("HelpPanel/SiriRemoteHelper", Game.siriHelperController.siriHelperViewObject.GetComponent<Renderer>().material.mainTexture.name);
	}

	[Fact]
	public void RipplesGrowOnTheWaterAndGo()
	{
		Boot();
		RippleMaker ripples = Get<RippleMaker>();
		Camera camera = Get<Camera>();
		// The tap is given as the screen point of a world point, so the ripple must come back at
		// that x and z, at height -1.
		Vector3 screen = camera.WorldToScreenPoint(new Vector3(5f, 0f, -2f));
		ripples.TappedWaterAt(screen);
		Transform ripple = ripples.transform.GetChild(0);
		Assert.Equal(5f, ripple.position.x, 3);
		Assert.Equal(-1f, ripple.position.y, 3);
		Assert.Equal(-2f, ripple.position.z, 3);
		// At half a second the scale is about 1; just over a second in, the ripple is gone from
		// the children and destroyed.
		Engine.Run(0.5f);
		Assert.Equal(1f, ripple.localScale.x, 1);
		Engine.Run(0.55f);
		Assert.Equal(0, ripples.transform.childCount);
		Assert.True(ripple.gameObject == null);
	}

	[Fact]
	public void TileScoreStartsHiddenAndBlank()
	{
		Boot();
		TileScoreController score = Get<TileScoreController>();
		Assert.False(score.gameObject.activeSelf);
		Assert.Equal("", score.valueLabel.text);
	}

	[Fact]
	public void RenderQueueReachesEveryRendererUnderTheStrip()
	{
		Boot();
		GameObject strip = Find("Swap Strip");
		// The renderer under the nested Swap Strip Qu tile gets 3100 too, while a board tile keeps
		// 2000.
		Assert.Equal(3100, Rend(strip, "boxOutlineTop").material.renderQueue);
		Assert.Equal(3100, Rend(Find("Swap Strip Qu"), "letterLabel").material.renderQueue);
		Assert.Equal(2000, Rend(Find("Letter Tile 1"), "tileEdge").material.renderQueue);
	}

	[Fact]
	public void ControllerActionsAreTheElevenNamedOnes()
	{
		Boot();
		// Each listed field is read by reflection, and its action's Name must match the field
		// name.
		MyCharacterActions actions = Get<InputController>().characterActions;
		string[] names = { "Up", "Down", "Left", "Right", "Add", "Remove", "Action", "Submit", "Option", "Help", "Undo" };
		foreach (string name in names)
			Assert.Equal(name, ((InControl.PlayerAction)typeof(MyCharacterActions).GetField(name).GetValue(actions)).Name);
	}
}
