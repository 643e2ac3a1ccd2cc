/*
 * Checks the board, level-select and swap-strip tiles against a freshly booted scene. The tests
 * cover colours and icons chosen by tile name, letters and values, arrows limited to directions
 * that stay on the 25-tile board, outlines and colliders reset by SetupTile, locks and banners on
 * level tiles, and the swap strip's wrapping and values. Vectors and colours are compared through
 * their ToString text, so only the first two or three decimals must agree. Board layout and
 * letters come from the saved levels and Resources/levels.txt.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class TileTests
{
	static TileController Tile(string name) { return Find(name).GetComponent<TileController>(); }

	[Theory]
	[InlineData("Letter Tile 1", 210, 210, 210, null, 1f)]
	[InlineData("Swap Tile 2", 90, 160, 250, null, 1f)]
	[InlineData("Jumble Modifer", 250, 180, 40, "jumbleIcon", 0.065f)]
	[InlineData("Swap Modifer", 120, 200, 80, "swapStripIcon", 0.082f)]
	[InlineData("Bomb Modifer", 230, 60, 60, "bombIcon", 0.065f)]
	[InlineData("Next Button", 90, 160, 250, "bigRightIcon", 0.065f)]
	public void BoardTileStyleFollowsItsName(string name, int r, int g, int b, string icon, float iconScale)
	{
		Boot();
		GameObject tile = Find(name);
		// The expected colour goes through Color32, so each channel is the byte over 255, as the
		// tile's colour is compared.
		Assert.Equal(((Color)new Color32((byte)r, (byte)g, (byte)b, 255)).ToString(), Rend(tile, "tileEdge").material.color.ToString());
		Assert.Equal(name != "Letter Tile 1", Part(tile, "modifierOutlineTop").activeSelf);
		Assert.Equal(icon != null, Part(tile, "icon").activeSelf);
		if (icon != null) Assert.Equal(icon, Part(tile, "icon").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(iconScale, Part(tile, "icon").transform.localScale.x);
		Assert.False(Part(tile, "topArrowIcon").activeSelf);
	}

	[Fact]
	public void BoardTileShowsItsLetterAndValueButNot999()
	{
		Boot();
		TileController tile = Tile("Letter Tile 2");
		tile.SetLetter("Qu");
		tile.SetValue(12);
		Assert.Equal("Qu", Label(tile.gameObject, "letterLabel"));
		Assert.Equal("12", Label(tile.gameObject, "valueLabel"));
		// 999 counts as no value: the label goes blank while value still holds 999.
		tile.SetValue(999);
		Assert.Equal("", Label(tile.gameObject, "valueLabel"));
		Assert.Equal(999, tile.value);
	}

	[Fact]
	public void ArrowsShowOnTheSidesAcrossTheirDirection()
	{
		Boot();
		TileController tile = Tile("Letter Tile 7");
		// Direction 0 shows the side arrows, with the right one as upIcon; direction 3 shows top
		// and bottom, with the bottom one as rightIcon. Turning the arrows off still stores the
		// direction.
		tile.SetArrows(true, 0);
		Assert.True(tile.leftArrowIcon.activeSelf && tile.rightArrowIcon.activeSelf);
		Assert.False(tile.topArrowIcon.activeSelf || tile.bottomArrowIcon.activeSelf);
		Assert.Equal("upIcon", tile.rightArrowIcon.GetComponent<SpriteRenderer>().sprite.name);

		tile.SetArrows(true, 3);
		Assert.True(tile.topArrowIcon.activeSelf && tile.bottomArrowIcon.activeSelf);
		Assert.False(tile.leftArrowIcon.activeSelf || tile.rightArrowIcon.activeSelf);
		Assert.Equal("rightIcon", tile.bottomArrowIcon.GetComponent<SpriteRenderer>().sprite.name);

		tile.SetArrows(false, 1);
		Assert.Equal(1, tile.directionalTileDirection);
		Assert.False(tile.topArrowIcon.activeSelf || tile.leftArrowIcon.activeSelf);
	}

	[Theory]
	[InlineData(0, new[] { 1, 3 })]
	[InlineData(2, new[] { 1, 2, 3 })]
	[InlineData(9, new[] { 0, 1, 2 })]
	[InlineData(12, new[] { 0, 1, 2, 3 })]
	[InlineData(20, new[] { 0, 3 })]
	[InlineData(24, new[] { 0, 2 })]
	public void RandomArrowsPointOnlyOntoTheBoard(int id, int[] allowed)
	{
		// Direction 999 asks for a random pick. Over 200 draws, the distinct results must be
		// exactly the directions that stay on the 5 by 5 board: corner 0 gets {1, 3}, edge 2 gets
		// three and centre 12 all four.
		Boot();
		TileController tile = Tile("Letter Tile 1");
		tile.SetId(id);
		int[] drawn = Enumerable.Range(0, 200).Select(_ => { tile.SetArrows(true, 999); return tile.directionalTileDirection; }).Distinct().OrderBy(d => d).ToArray();
		Assert.Equal(allowed, drawn);
	}

	[Fact]
	public void OutlinesAndColliderFollowSelectionAndDragUntilSetupResetsThem()
	{
		Boot();
		TileController tile = Tile("Letter Tile 3");
		tile.SetSelectedOutlineEnabled(true);
		tile.SetDraggingOutlineEnabled(true);
		// With true the collider is expected at 0.8 by 1 by 0.8, and SetupTile must bring it back
		// to one.
		tile.UpdateBoxColliderSize(true);
		tile.UpdateDraggingOutlineAlpha(0.5f);
		Assert.True(tile.selectedOutline.activeSelf);
		Assert.Equal(new Vector3(0.8f, 1f, 0.8f).ToString(), tile.GetComponent<BoxCollider>().size.ToString());
		Assert.Equal(new Color(1f, 0.9f, 0.3f, 0.5f).ToString(), Rend(tile.gameObject, "draggingOutline").material.color.ToString());

		tile.SetupTile();
		Assert.False(tile.selectedOutline.activeSelf);
		Assert.False(Part(tile.gameObject, "draggingOutline").activeSelf);
		Assert.Equal(Vector3.one.ToString(), tile.GetComponent<BoxCollider>().size.ToString());
	}

	[Fact]
	public void HiddenTileShowsAgainAfterSetup()
	{
		Boot();
		TileController tile = Tile("Jumble Modifer");
		// Hiding disables the renderers rather than deactivating the objects, and SetupTile must
		// enable them again.
		tile.ShowThisTile(false);
		string[] parts = { "tileBackground", "tileEdge", "icon", "leftArrowIcon", "letterLabel", "valueLabel" };
		Assert.All(parts, part => Assert.False(Rend(tile.gameObject, part).enabled));
		tile.SetupTile();
		Assert.All(parts, part => Assert.True(Rend(tile.gameObject, part).enabled));
	}

	[Fact]
	public void LevelTileShowsLetterLockAndBanner()
	{
		Boot();
		LevelSelectTileController tile = Find("Level Tile 1").GetComponent<LevelSelectTileController>();
		tile.SetLetter("7");
		// Locking shows the lock icon, blanks the letter and hides the edge and background. Banner
		// 1 is silver, 2 is gold and any other value shows neither.
		tile.ShowLockIcon(true);
		Assert.True(tile.icon.activeSelf);
		Assert.Equal("lockIcon", tile.icon.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("", Label(tile.gameObject, "letterLabel"));
		Assert.False(tile.tileEdge.activeSelf || Part(tile.gameObject, "tileBackground").activeSelf);
		tile.ShowLockIcon(false);
		Assert.False(tile.icon.activeSelf);
		Assert.True(tile.tileEdge.activeSelf && Part(tile.gameObject, "tileBackground").activeSelf);

		GameObject silver = Part(tile.gameObject, "tileBannerSilver"), gold = Part(tile.gameObject, "tileBannerGold");
		tile.ShowBannerIcon(1);
		Assert.True(silver.activeSelf && !gold.activeSelf);
		tile.ShowBannerIcon(2);
		Assert.True(!silver.activeSelf && gold.activeSelf);
		tile.ShowBannerIcon(5);
		Assert.False(silver.activeSelf || gold.activeSelf);

		tile.ShowThisTile(false);
		Assert.False(tile.tileEdge.GetComponent<Renderer>().enabled || Rend(tile.gameObject, "letterLabel").enabled);
		Assert.Equal(0.1f, Part(Find("Victory Tile"), "tileBackground").transform.localScale.x);
	}

	[Fact]
	public void LevelTileStarSpinsNowAndThenUntilStopped()
	{
		Boot();
		LevelSelectTileController tile = Find("Level Tile 2").GetComponent<LevelSelectTileController>();
		Transform star = Part(tile.gameObject, "tileStar").transform;
		tile.ShowStarIcon(true);
		Assert.True(star.gameObject.activeSelf);
		bool spun = false;
		// The star only spins now and then, so up to 6000 frames are stepped. A w below 0.99 means
		// a turn of more than about 16 degrees, since w is the cosine of half the angle.
		for (int i = 0; i < 6000 && !spun; i++) { Engine.Step(); spun = Math.Abs(star.localRotation.w) < 0.99f; }
		Assert.True(spun);

		tile.ShowStarIcon(false);
		Assert.False(star.gameObject.activeSelf);
		// 2.1 seconds let a spin already under way finish, and after that the rotation must not
		// change for 30 seconds.
		Engine.Run(2.1f);
		float settled = star.localRotation.w;
		Engine.Run(30f);
		Assert.Equal(settled, star.localRotation.w);
	}

	[Fact]
	public void BoardIsSetUpFromTheSavedLevel()
	{
		Boot();
		Game.currentLevelIndex = 3;
		Game.gameState = "inGamePlay";
		Game.SetCurrentView();
		BoardController board = Game.boardController;
		string[] letters = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "levels.txt"))[3].Split(' ');
		Assert.Equal(letters, board.tiles.Select(t => t.GetComponent<TileController>().letter));
		Assert.All(board.tiles, t => Assert.Equal(999, t.GetComponent<TileController>().value));
		Assert.Equal(30, DataController.instance.totalLevels);
		Assert.Equal(new Vector3(-2.2f, 0f, 2.2f).ToString(), board.tiles[0].transform.localPosition.ToString());
		Assert.Equal(new Vector3(0f, 0f, 1.1f).ToString(), board.tiles[7].transform.localPosition.ToString());
		Assert.Equal(new Vector3(2.2f, 0f, -2.2f).ToString(), board.tiles[24].transform.localPosition.ToString());

		board.selectedTileIndex = 6;
		Game.isTargetGame = true;
		// In a target game the view call sets the selected tile to 0 and gives letters their
		// values: Qu is 10, and Q or a lower-case e is 0.
		Game.SetCurrentView();
		Assert.Equal(0, board.selectedTileIndex);
		int qu = Array.IndexOf(letters, "Qu");
		Assert.Equal(10, board.tiles[qu].GetComponent<TileController>().value);
		Assert.Equal("10", Label(board.tiles[qu], "valueLabel"));
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 8, 10, 0, 0 }, new[] { "E", "G", "B", "W", "K", "J", "Z", "Q", "e" }.Select(DataController.instance.ReturnValueForLetter));
	}

	[Fact]
	public void LevelSelectLocksLevelsPastTheSavedOneAndHidesThosePastTheLast()
	{
		Boot();
		LevelSelectController levelSelect = Game.levelSelectController;
		Game.currentLevelIndex = 12;
		Game.gameState = "inLevelSelect";
		Game.SetCurrentView();
		LevelSelectTileController[] tiles = levelSelect.tiles;
		// At saved index 12 the page shows levels 11 to 20, with level 13 (id 12) open and the
		// ones after it locked and blank.
		Assert.Equal(new[] { "11", "12", "13" }, tiles.Take(3).Select(t => t.letter));
		Assert.Equal(12, tiles[2].id);
		Assert.False(tiles[2].icon.activeSelf);
		Assert.True(tiles[3].icon.activeSelf);
		Assert.Equal("", Label(tiles[3].gameObject, "letterLabel"));

		Game.unlockAllLevels = true;
		// Pages hold ten tiles counted from 0, so page 2 ends at level 30 and page 3, past the
		// last level, hides every tile.
		levelSelect.ShowLevelSelect(2, false, 0f);
		Assert.All(tiles, t => Assert.False(t.icon.activeSelf));
		Assert.Equal("30", tiles[9].letter);
		Engine.Step();
		Assert.Equal(0f, Game.levelSelectViewObject.transform.position.y);

		levelSelect.ShowLevelSelect(3, false, 0f);
		Assert.All(tiles, t => Assert.False(t.tileEdge.GetComponent<Renderer>().enabled));
	}

	/// <summary>
	/// Boots a fresh scene, opens gameplay in the chosen mode, selects a board tile and opens the
	/// strip over it with a height of 2.
	/// </summary>
	static SwapModifierController OpenStrip(bool target, int boardTile)
	{
		Boot();
		Game.isTargetGame = target;
		Game.gameState = "inGamePlay";
		Game.SetCurrentView();
		SwapModifierController swap = Get<SwapModifierController>();
		Game.boardController.selectedTileIndex = boardTile;
		swap.SetupSwapView(2f);
		swap.ShowSwapView();
		return swap;
	}

	[Fact]
	public void SwapStripOpensOverTheSelectedTileWithItsLetterRaised()
	{
		Boot();
		Assert.False(Find("Swap Strip").activeSelf);
		SwapModifierController swap = OpenStrip(false, 7);
		Transform tile = Game.boardController.tiles[7].transform;
		Assert.True(swap.gameObject.activeSelf);
		// The strip takes the tile's x and z at height 2, and only the strip tile with the board
		// tile's letter is raised to 0.5.
		Assert.Equal(new Vector3(tile.localPosition.x, 2f, tile.localPosition.z).ToString(), swap.transform.localPosition.ToString());
		string letter = tile.GetComponent<TileController>().letter;
		int raised = Array.FindIndex(swap.tiles, t => t.transform.localPosition.y == 0.5f);
		Assert.Equal(letter, swap.tiles[raised].GetComponent<SwapTileController>().letter);
		Assert.Single(swap.tiles, t => t.transform.localPosition.y == 0.5f);
		swap.HideSwapView();
		Assert.False(swap.gameObject.activeSelf);
	}

	[Fact]
	public void SwapStripWrapsBothWaysAndTaps()
	{
		SwapModifierController swap = OpenStrip(false, 0);
		// Index 25 is the last strip tile. Next wraps to 0 and raises it after a frame with a tap
		// sound, while Previous wraps back and lowers tile 0 to 0.3.
		swap.swapStripTileIndex = 25;
		string said = Said(() => { swap.NextLetter(); Engine.Step(); });
		Assert.Equal(0, swap.swapStripTileIndex);
		Assert.Contains("[audio] sfxTap PlayOneShot", said);
		Assert.Equal(0.5f, swap.tiles[0].transform.localPosition.y);
		swap.PreviousLetter();
		Assert.Equal(25, swap.swapStripTileIndex);
		Assert.Equal(0.3f, swap.tiles[0].transform.localPosition.y);
	}

	[Fact]
	public void SwapStripShowsValuesOnlyInATargetGame()
	{
		// Strip tile 16 is Qu: outside a target game its value is 0 with a blank label, and in a
		// target game it shows 10.
		SwapTileController qu = OpenStrip(false, 0).tiles[16].GetComponent<SwapTileController>();
		Assert.Equal("", Label(qu.gameObject, "valueLabel"));
		Assert.Equal(0, qu.value);
		qu = OpenStrip(true, 0).tiles[16].GetComponent<SwapTileController>();
		Assert.Equal("Qu", qu.letter);
		Assert.Equal("10", Label(qu.gameObject, "valueLabel"));
	}

	[Fact]
	public void SwapTileTextFadesOverItsDuration()
	{
		Boot();
		SwapTileController tile = Find("Swap Strip A").GetComponent<SwapTileController>();
		TMPro.TextMeshPro letter = Part(tile.gameObject, "letterLabel").GetComponent<TMPro.TextMeshPro>();
		// A fade to 0 over one second reads 0.5 halfway through, and a zero duration lands in a
		// single frame.
		tile.SetLetterTextAlpha(0f, 1f);
		Engine.Run(0.5f);
		Assert.Equal(0.5f, letter.alpha, 2);
		Engine.Run(0.5f);
		Assert.Equal(0f, letter.alpha);
		tile.SetValueTextAlpha(0.25f, 0f);
		Engine.Step();
		Assert.Equal(0.25f, Part(tile.gameObject, "valueLabel").GetComponent<TMPro.TextMeshPro>().alpha);
	}
}
