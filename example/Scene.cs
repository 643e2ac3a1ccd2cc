// The engine's part of the start: builds in code the scene that Unity would load, one GameObject
// for each object the scripts reference, named as they expect, with the inspector fields set.
using System;
using System.Reflection;
using UnityEngine;
using TMPro;

/// <summary>
/// Build runs before the first Engine.Step, so each Awake and Start finds its references already
/// set.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Instance fields of any access, so Parts and Set also reach private SerializeField fields.
	/// </summary>
	const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	public static void Build()
	{
		GameObject cameraObject = Make("Main Camera", null, 0f, 30f, 0f);
		Camera mainCamera = cameraObject.AddComponent<Camera>();
		// With the stub camera, size 8 makes the screen's height span 16 world units.
		mainCamera.orthographicSize = 8f;
		CameraClamp cameraClamp = cameraObject.AddComponent<CameraClamp>();
		cameraClamp.coverFadeDuration = 1f;
		// A child of the camera; CameraClamp fades its colour from alpha 1 to 0 over
		// coverFadeDuration on its first Update.
		Renderer viewCover = Make("View Cover", cameraObject, 0f, -1f, 0f).AddComponent<Renderer>();
		// RippleMaker places ripples at this object's height of -1.
		GameObject water = Make("Water", null, 0f, -1f, 0f);
		water.AddComponent<Renderer>();
		GameObject bollox = Make("Bollox", null, 0f, 0f, -7f);

		GameObject gameView = Make("Game View");
		GameObject levelSelectView = Make("Level Select View");
		GameObject splashView = Make("Splash View");
		GameObject victoryView = Make("Victory View");
		GameObject tutorialView = Make("Tutorial View");
		// Only the helper view is offset, nine units left of the others.
		GameObject helperView = Make("Helper View", null, -9f, 0f, 0f);

		InputController input = Make("Input Controller").AddComponent<InputController>();
		Make("Data Controller").AddComponent<DataController>();
		AudioController audio = Make("Audio Controller").AddComponent<AudioController>();
		// Empty component fields of the audio controller become its children, and an AudioSource
		// gets a clip named after its field.
		Parts(audio, audio.gameObject);

		// Board, modifier tiles, tile score and swap strip
		GameObject board = Make("Board", gameView);
		BoardController boardController = board.AddComponent<BoardController>();
		// SetupBoardTiles reads one letter per tile, so each level needs at least 25 letters.
		boardController.tiles = new GameObject[25];
		// SetupBoardTiles later spreads the tiles: tile 7, at column 2 and row 1, goes to x 0, z
		// 1.1.
		for (int i = 0; i < 25; i++) boardController.tiles[i] = Tile("Letter Tile " + (i + 1), board, 0f, 0f);
		string[] modifiers = { "Swap Tile 1", "Swap Tile 2", "Jumble Modifer", "Swap Modifer", "Bomb Modifer" };
		// Modifier tiles form a column at x 4.5, z stepping by 1.1 from 2.2 down to -2.2.
		for (int i = 0; i < modifiers.Length; i++) Tile(modifiers[i], gameView, 4.5f, 2.2f - i * 1.1f);
		TileScoreController score = Make("Tile Score", board, 0f, 1f, 0f).AddComponent<TileScoreController>();
		Parts(score, score.gameObject);
		Set(score, "valueColor", new Color32(255, 255, 255, 255));

		GameObject strip = Make("Swap Strip", board);
		SwapModifierController swap = strip.AddComponent<SwapModifierController>();
		swap.boardController = boardController;
		swap.tileContainer = strip;
		// One strip tile per letter, named and lettered alike.
		swap.tiles = new GameObject[26];
		for (int i = 0; i < 26; i++)
		{
			// Index 16 would be Q; it becomes Qu, which DataController scores at 10.
			string letter = i == 16 ? "Qu" : ((char)('A' + i)).ToString();
			SwapTileController swapTile = Make("Swap Strip " + letter, strip).AddComponent<SwapTileController>();
			// Parts fills only object, component, sprite and texture fields, so the letter string
			// is left for the next line.
			Parts(swapTile, swapTile.gameObject);
			swapTile.letter = letter;
			swap.tiles[i] = swapTile.gameObject;
		}
		// Runs after the wiring above, so only fields still null are filled.
		Parts(swap, strip);
		strip.AddComponent<SetRenderQueue>().renderQueue = 3100;

		// Splash, level select and victory views with their menus
		SplashController splash = View<SplashController>("Splash Controller", splashView, input);
		Menu<SplashMenuController>("Splash Menu", splashView, input);

		LevelSelectController levelSelect = View<LevelSelectController>("Level Select Controller", levelSelectView, input);
		// ShowLevelSelect maps tile i on page p to level index p * 10 + i: tile 3 on page 2 shows
		// index 23, labelled 24.
		levelSelect.levelsPerPage = 10;
		levelSelect.tiles = new LevelSelectTileController[10];
		for (int i = 0; i < 10; i++)
			levelSelect.tiles[i] = LevelTile("Level Tile " + (i + 1), levelSelectView, (i % 5 - 2) * 1.2f, i < 5 ? 0.6f : -0.6f);
		Menu<LevelSelectMenuController>("Level Select Menu", levelSelectView, input);

		VictoryController victory = View<VictoryController>("Victory Controller", victoryView, input);
		// Fills silverStar and the goldStar fields, which SetUpVictoryView switches on.
		Parts(victory, victoryView);
		// Neither tile here is kept in any field.
		LevelTile("Victory Tile", victoryView, 0f, 1f);
		Tile("Next Button", victoryView, 2f, -2f);
		Menu<VictoryMenuController>("Victory Menu", victoryView, input);

		// Tutorial, helper panel and ripples
		RippleMaker rippleMaker = Make("Ripple Maker").AddComponent<RippleMaker>();
		rippleMaker.mainCamera = mainCamera;
		rippleMaker.waterObject = water;
		// Each ripple scales up from zero over one second and is destroyed then.
		rippleMaker.rippleDuration = 1f;
		rippleMaker.rippleSize = 2f;

		TutorialController tutorial = Make("Tutorial Controller").AddComponent<TutorialController>();
		tutorial.inputController = input;
		tutorial.splashObject = splashView;
		tutorial.levelSelectObject = levelSelectView;
		tutorial.boardObject = board;
		tutorial.victoryObject = victoryView;
		tutorial.tutorialViewObject = tutorialView;
		tutorial.victoryController = victory;
		tutorial.rippleMaker = rippleMaker;
		tutorial.mainCamera = mainCamera;
		// Set before Parts, which then leaves them alone.
		tutorial.pageObject = Make("pageObject", tutorialView);
		tutorial.pageRenderer = tutorial.pageObject.AddComponent<Renderer>();
		// After the references above, so only the tutorial's empty parts become children of its
		// view.
		Parts(tutorial, tutorialView);
		tutorial.pageExplodeHeight = 20f;
		tutorial.pageRestingHeight = 1f;
		tutorial.viewExplodeHeight = 20f;
		tutorial.viewRestingHeight = 0f;
		tutorial.showAnimationDuration = 1f;
		tutorial.hideAnimationDuration = 1f;

		SiriHelperController helper = Make("Siri Helper Controller").AddComponent<SiriHelperController>();
		helper.gameViewObject = gameView;
		helper.levelSelectViewObject = levelSelectView;
		helper.splashViewObject = splashView;
		helper.victoryViewObject = victoryView;
		helper.tutorialViewObject = tutorialView;
		Parts(helper, helperView);
		helper.tvPositionOffset = 3f;
		helper.panelExplodeHeight = 20f;
		helper.panelRestingHeight = 0f;
		helper.showAnimationDelay = 0.5f;
		helper.showAnimationDuration = 1f;

		// Added last, so that the other scripts' Start runs before its own.
		GameController game = Make("Game Controller").AddComponent<GameController>();
		game.tileWidth = 1.1f;
		game.tileHeight = 0.2f;
		game.tileDepth = 1.1f;
		// The view controllers later switch this to their Busy and settled states.
		game.gameState = "inMenu";
		game.cameraClamp = cameraClamp;
		game.audioController = audio;
		game.boardController = boardController;
		game.splashController = splash;
		game.levelSelectController = levelSelect;
		game.victoryController = victory;
		game.gameViewObject = gameView;
		game.levelSelectViewObject = levelSelectView;
		game.splashViewObject = splashView;
		game.victoryViewObject = victoryView;
		game.tutorialViewObject = tutorialView;
		game.appleTVHelperViewObject = helperView;
		game.viewCoverRend = viewCover;
		game.siriHelperController = helper;
		game.bolloxObject = bollox;
		game.waterObject = water;
		// The renderer added to the water above.
		game.waterRender = water.GetComponent<Renderer>();
		game.numberOfWaterTextures = 3;
	}

	/// <summary>
	/// The parent is set first, so x, y and z are local to it.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// SetUpView lifts the view to 20 and ShowView lowers it to 0; the drop takes 1 second unless a
	/// caller passes another duration.
	/// </summary>
	static T View<T>(string name, GameObject view, InputController input) where T : ViewController, new()
	{
		T controller = Make(name).AddComponent<T>();
		controller.inputController = input;
		controller.viewObject = view;
		controller.viewExplodeHeight = 20f;
		controller.viewRestingHeight = 0f;
		controller.showAnimationDuration = 1f;
		return controller;
	}

	/// <summary>A slide-out menu: its buttons stand in a row, each at its home X.</summary>
	static void Menu<T>(string name, GameObject view, InputController input) where T : MonoBehaviour, new()
	{
		// Sits in its view at x 3, z 4; Set reaches fields that may be private.
		T menu = Make(name, view, 3f, 0f, 4f).AddComponent<T>();
		Set(menu, "inputController", input, "menuAnimateDuration", 0.4f);
		Parts(menu, menu.gameObject);
		int i = 0;
		// Each public field ending in ButtonObject goes 1.2 further along x, in GetFields order,
		// so the third sits at x 2.4.
		foreach (FieldInfo field in typeof(T).GetFields())
			if (field.Name.EndsWith("ButtonObject"))
				((GameObject)field.GetValue(menu)).transform.localPosition = new Vector3(1.2f * i++, 0f, 0f);
	}

	/// <summary>A board, modifier or button tile with its child parts.</summary>
	static GameObject Tile(string name, GameObject parent, float x, float z)
	{
		GameObject tile = Make(name, parent, x, 0f, z);
		tile.AddComponent<BoxCollider>();
		TileController tc = tile.AddComponent<TileController>();
		// The tile's empty parts become its children before the colours are set.
		Parts(tc, tile);
		Set(tc, "letterColor", new Color32(0, 0, 0, 255), "valueColor", new Color32(170, 170, 170, 255),
			"tileSelectionColor", new Color32(64, 143, 246, 255), "tileHighlightColor", new Color(1f, 0.9f, 0.3f, 1f),
			"regularTileEdgeColor", new Color32(210, 210, 210, 255), "modifierTileEdgeColor", new Color32(150, 150, 150, 255),
			"swapModifierTrimColor", new Color32(90, 160, 250, 255), "jumbleModifierTrimColor", new Color32(250, 180, 40, 255),
			"swapStripModifierTrimColor", new Color32(120, 200, 80, 255), "bombModifierTrimColor", new Color32(230, 60, 60, 255),
			"jumbleModifierOutlineColor", new Color32(250, 210, 120, 255), "swapModifierOutlineColor", new Color32(170, 230, 140, 255),
			"bombModifierOutlineColor", new Color32(240, 140, 140, 255));
		return tile;
	}

	static LevelSelectTileController LevelTile(string name, GameObject parent, float x, float z)
	{
		LevelSelectTileController tile = Make(name, parent, x, 0f, z).AddComponent<LevelSelectTileController>();
		Parts(tile, tile.gameObject);
		Set(tile, "letterColor", new Color32(0, 0, 0, 255), "tileHighlightColor", new Color(1f, 0.9f, 0.3f, 1f),
			"regularTileEdgeColor", new Color32(210, 210, 210, 255));
		// Banners and star start hidden; Fields lets GetField reach them if they are private.
		foreach (string part in new[] { "tileBannerSilver", "tileBannerGold", "tileStar" })
			((GameObject)typeof(LevelSelectTileController).GetField(part, Fields).GetValue(tile)).SetActive(false);
		return tile;
	}

	/// <summary>Fills each inspector field (public or SerializeField) still empty: a GameObject becomes a child with a renderer (a
	/// sprite renderer for icons), a component field a child with that component, and a sprite or
	/// texture a blank placeholder named after the field.</summary>
	static void Parts(Component owner, GameObject parent)
	{
		foreach (FieldInfo field in owner.GetType().GetFields(Fields))
		{
			Type type = field.FieldType;
			// Skips fields the inspector would not show, fields already set, and MonoBehaviour
			// references, which Build wires itself.
			if (!(field.IsPublic || field.IsDefined(typeof(SerializeField))) || field.GetValue(owner) != null || typeof(MonoBehaviour).IsAssignableFrom(type)) continue;
			if (type == typeof(GameObject))
			{
				GameObject part = Make(field.Name, parent);
				// A name ending in icon, in any case, gets a SpriteRenderer.
				part.AddComponent(field.Name.ToLower().EndsWith("icon") ? typeof(SpriteRenderer) : typeof(Renderer));
				field.SetValue(owner, part);
			}
			else if (typeof(Component).IsAssignableFrom(type))
			{
				Component part = Make(field.Name, parent).AddComponent(type);
				if (part is AudioSource source) source.clip = new AudioClip { name = field.Name };
				field.SetValue(owner, part);
			}
			else if (type == typeof(Sprite) || type == typeof(Texture))
			{
				// Matches only Sprite or Texture exactly; the placeholder is named after its
				// field.
				UnityEngine.Object placeholder = (UnityEngine.Object)Activator.CreateInstance(type);
				placeholder.name = field.Name;
				field.SetValue(owner, placeholder);
			}
		}
	}

	/// <summary>Sets fields by name, private ones too, as the inspector does.</summary>
	static void Set(object target, params object[] namesAndValues)
	{
		// Names and values alternate; an unknown name makes GetField return null and SetValue
		// throw, and an odd count throws as well.
		for (int i = 0; i < namesAndValues.Length; i += 2)
			target.GetType().GetField((string)namesAndValues[i], Fields).SetValue(target, namesAndValues[i + 1]);
	}
}
