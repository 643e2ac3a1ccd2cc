/*
 * Tests drive the tutorial overlay through a simulated engine by booting a platform, advancing
 * time with Engine.Run and calling ShowTutorial, NextPage, PreviousPage and HideTutorial. They
 * then check the shared Game state string, the input control view, which buttons are active, the
 * page texture name, and transforms of the splash, page and board. Each test builds its controller
 * with Tutorial, and a second ShowTutorial in one test is preceded by another SetUpTutorial call.
 */
using UnityEngine;
using Xunit;
using static Play;

public class TutorialTests
{
	/// <summary>
	/// Boots the given platform, runs the engine 2.1 seconds, then calls SetUpTutorial before any
	/// ShowTutorial.
	/// </summary>
	static TutorialController Tutorial(RuntimePlatform platform = RuntimePlatform.LinuxPlayer)
	{
		Boot(platform);
		Engine.Run(2.1f);
		TutorialController tutorial = Get<TutorialController>();
		tutorial.SetUpTutorial();
		return tutorial;
	}

	/// <summary>
	/// Identifies the displayed page by its texture name, such as tutorial/tut2Desktop, where the
	/// suffix depends on the platform.
	/// </summary>
	static string Page(TutorialController tutorial) { return tutorial.pageRenderer.material.mainTexture.name; }

	[Fact]
	public void TutorialPagesOverTheSplashAndGoesBack()
	{
		TutorialController tutorial = Tutorial();
		InputController input = Get<InputController>();
		// The view starts off the origin, yet the page's local y below still has to match
		// pageRestingHeight.
		tutorial.tutorialViewObject.transform.localPosition = new Vector3(3f, 2f, 0f);
		// With the second argument false there is a quit button and no tick, and page 1 on
		// LinuxPlayer shows tut1Desktop.
		tutorial.ShowTutorial("splash", false, new[] { 1, 2, 3 });
		Assert.Equal("inTutorialBusy", Game.gameState);
		Assert.Equal("tutorial", input.controlView);
		Assert.True(tutorial.tutorialViewObject.activeSelf);
		Assert.Equal("tutorial/tut1Desktop", Page(tutorial));
		Assert.True(tutorial.quitButton.activeSelf && tutorial.nextButton.activeSelf);
		Assert.False(tutorial.previousButton.activeSelf || tutorial.tickButton.activeSelf || tutorial.cheatCube.activeSelf);
		// After 1.05 seconds the state leaves inTutorialBusy and the splash has moved up to y 20.
		Engine.Run(1.05f);
		Assert.Equal("inTutorial", Game.gameState);
		Assert.Equal(20f, Game.splashViewObject.transform.position.y, 3);
		Assert.Equal(tutorial.pageRestingHeight, tutorial.pageObject.transform.localPosition.y, 3);

		tutorial.NextPage();
		Assert.Equal("inTutorialBusy", Game.gameState);
		// Three NextPage calls from the first of pages {1, 2, 3} end on the third page and not
		// beyond it.
		tutorial.NextPage();
		tutorial.NextPage();
		Assert.Equal("tutorial/tut3Desktop", Page(tutorial));
		// On the last page of a non-forced tutorial neither next nor tick is shown, so only quit
		// or previous can leave it.
		Assert.False(tutorial.nextButton.activeSelf || tutorial.tickButton.activeSelf);
		tutorial.PreviousPage();
		Assert.Equal("tutorial/tut2Desktop", Page(tutorial));
		Assert.True(tutorial.previousButton.activeSelf && tutorial.nextButton.activeSelf);
		Engine.Run(0.3f);
		Assert.Equal("inTutorial", Game.gameState);

		tutorial.HideTutorial();
		Assert.Equal("inTutorialBusy", Game.gameState);
		// Hiding takes about one second to return to the menu, and the objects are deactivated
		// only after a further second.
		Engine.Run(1.05f);
		Assert.Equal("inMenu", Game.gameState);
		Assert.Equal("splash", input.controlView);
		Assert.Equal(0f, Game.splashViewObject.transform.position.y, 3);
		Engine.Run(1f);
		Assert.False(tutorial.tutorialViewObject.activeSelf || tutorial.pageObject.activeSelf);
	}

	[Fact]
	public void ForcedReadHidesQuitAndEndsOnTheTick()
	{
		TutorialController tutorial = Tutorial();
		// A forced tutorial hides quit throughout, and tick appears only when the last listed page
		// is reached.
		tutorial.ShowTutorial("levelSelect", true, new[] { 1, 2 });
		Assert.False(tutorial.quitButton.activeSelf || tutorial.tickButton.activeSelf);
		tutorial.NextPage();
		Assert.True(tutorial.tickButton.activeSelf);
		Assert.False(tutorial.quitButton.activeSelf);

		tutorial.SetUpTutorial();
		// With a single page, the first page is also the last, so tick shows at once and no
		// navigation button does.
		tutorial.ShowTutorial("splash", true, new[] { 3 });
		Assert.True(tutorial.tickButton.activeSelf);
		Assert.False(tutorial.nextButton.activeSelf || tutorial.previousButton.activeSelf || tutorial.quitButton.activeSelf);
	}

	[Fact]
	public void CheatCubeShowsOnlyWithPage20()
	{
		TutorialController tutorial = Tutorial();
		// The cheat cube follows the current page, so it shows only while page 20 is displayed.
		tutorial.ShowTutorial("game", false, new[] { 20, 1 });
		Assert.True(tutorial.cheatCube.activeSelf);
		tutorial.HideTutorial();
		Assert.False(tutorial.cheatCube.activeSelf);
		tutorial.SetUpTutorial();
		tutorial.ShowTutorial("game", false, new[] { 1, 20 });
		Assert.False(tutorial.cheatCube.activeSelf);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, "tutorial/tut2Mobile")]
	[InlineData(RuntimePlatform.tvOS, "tutorial/tut2AppleTV")]
	public void PagesUseThePlatformsTextures(RuntimePlatform platform, string texture)
	{
		TutorialController tutorial = Tutorial(platform);
		tutorial.ShowTutorial("splash", false, new[] { 2 });
		Assert.Equal(texture, Page(tutorial));
	}

	[Fact]
	public void VictoryStarsStandAsideWhileTheTutorialIsUp()
	{
		TutorialController tutorial = Tutorial();
		// Setting inVictory and running 1.6 seconds brings up the victory view and its stars
		// before the tutorial covers them.
		Game.gameState = "inVictory";
		Game.SetCurrentView();
		Engine.Run(1.6f);
		VictoryController victory = Game.victoryController;
		tutorial.ShowTutorial("victory", false, new[] { 1 });
		Assert.False(victory.silverStar.activeSelf || victory.goldStar3.activeSelf);
		tutorial.HideTutorial();
		Engine.Run(1.05f);
		Assert.True(victory.silverStar.activeSelf && victory.goldStar1.activeSelf && victory.goldStar2.activeSelf && victory.goldStar3.activeSelf);
		Assert.Equal("victory", Get<InputController>().controlView);
		Assert.Equal("inVictory", Game.gameState);
	}

	[Fact]
	public void PageStopsSpinningAwayWithTheHideDuration()
	{
		TutorialController tutorial = Tutorial();
		// The show duration is raised to 2 seconds, but the rotation is already identical 0.55 and
		// 0.85 seconds after hiding, so the spin away follows the hide timing.
		tutorial.showAnimationDuration = 2f;
		Game.gameViewObject.transform.position = new Vector3(3f, 2f, 0f);
		tutorial.ShowTutorial("game", false, new[] { 1 });
		Engine.Run(2.1f);
		tutorial.HideTutorial();
		Engine.Run(0.55f);
		Quaternion spun = tutorial.pageObject.transform.localRotation;
		Engine.Run(0.3f);
		Assert.Equal(spun.w, tutorial.pageObject.transform.localRotation.w);
		Assert.Equal(spun.x, tutorial.pageObject.transform.localRotation.x);
		// The board comes back to the height it had in the game view.
		Engine.Run(0.2f);
		Assert.Equal(0f, tutorial.boardObject.transform.localPosition.y, 3);
	}
}
