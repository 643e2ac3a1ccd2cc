/*
 * Boots the game and switches between its splash, level-select, gameplay and victory views from
 * the string in gameState. Start runs once: it keeps a single static instance, applies desktop
 * screen and quality settings, and writes default PlayerPrefs entries only where they are missing.
 * It then reads the audio flags, picks the water look and helper panel for the platform, marks the
 * camera for repositioning, and finally calls SetCurrentView. Later, other code can change
 * gameState and call SetCurrentView again, which shows one view and starts its controller.
 */
using UnityEngine;
using TMPro;

public class GameController : MonoBehaviour {

	/// <summary>
	/// Assigned in Start rather than Awake, so it is still null while other objects run their
	/// Awake.
	/// </summary>
	public static GameController instance = null;

	public float tileWidth;
	public float tileHeight;
	public float tileDepth;

	public string gameState;

	public bool musicOn;
	public bool sfxOn;

	public CameraClamp cameraClamp;

	public int gameScore;
	public int gameNumberOfSwapTokens;
	public int gameNumberOfSwapTokensPossible;

	//LevelSelect
	public int currentLevelIndex;

	public bool isTargetGame;

	//Game
	public bool undoIsAllowed;

	//----------------
	//Controllers
	//----------------
	public AudioController audioController;
	public BoardController boardController;
	public SplashController splashController;
	public LevelSelectController levelSelectController;
	public VictoryController victoryController;

	//-----------------
	//Views
	//-----------------
	//Splash
	public GameObject gameViewObject;
	public GameObject levelSelectViewObject;
	public GameObject splashViewObject;
	public GameObject victoryViewObject;
	public GameObject tutorialViewObject; 
	//AppleTV Helper view
	public GameObject appleTVHelperViewObject;
	public Renderer viewCoverRend;
	public SiriHelperController siriHelperController;

	public GameObject bolloxObject;

	public GameObject waterObject;
	public Renderer waterRender;
	public int numberOfWaterTextures;

	public bool unlockAllLevels;

	/// <summary>
	/// Holds 1 second only until the first splash is shown, then StartSplashView sets it to 0, so
	/// later splashes appear at once.
	/// </summary>
	float delayOnFirstBoot;

	void Start() {
		// A second controller destroys its object and stops here.
		if(instance == null){
			instance = this;
		} else if (instance != this) {
			Destroy(gameObject);
			return;
		}

		if( (Application.platform == RuntimePlatform.WindowsPlayer) ||
			(Application.platform == RuntimePlatform.WindowsEditor) ||
			(Application.platform == RuntimePlatform.OSXPlayer) ||
			(Application.platform == RuntimePlatform.OSXEditor)){
			Screen.SetResolution (Screen.currentResolution.width, Screen.currentResolution.height, true);
			Debug.Log ("Resolution set to: " + Screen.currentResolution.width + ", " + Screen.currentResolution.height);
		}

		if( (Application.platform == RuntimePlatform.WindowsPlayer) ||
			(Application.platform == RuntimePlatform.WindowsEditor) ||
			(Application.platform == RuntimePlatform.OSXPlayer) ||
			(Application.platform == RuntimePlatform.OSXEditor)){
			string[] names = QualitySettings.names;
				
			// Picks the third-highest quality level: with six named levels, index 6 - 3 = 3 is
			// used.
			QualitySettings.SetQualityLevel(names.Length - 3, true);
			Debug.Log ("Quality set to: " + names [names.Length - 3]);
		}

		delayOnFirstBoot = 1f;

		//Here, check to see if there's a setting if SiriHelper should be shown. using PlayerPrefs 'showSiriHelperPanel'
		//IF it doesn't exist, set it to true and show it, IF it DOES exist, pay attention to that setting
		if(!PlayerPrefs.HasKey("showSiriHelperPanel")){
			PlayerPrefs.SetInt("showSiriHelperPanel", 1);
		}

		// Written as 0 on every launch, so the platform checks below depend only on the platform
		// unless something sets this key later.
		PlayerPrefs.SetInt("forceAppleTV", 0);  //used to force Double view layout

		if(!PlayerPrefs.HasKey("longestWordLength")){
			PlayerPrefs.SetInt("longestWordLength", 0);
		}

		if(!PlayerPrefs.HasKey("longestWord")){
			PlayerPrefs.SetString("longestWord", string.Empty);
		}


		// Each tutorial flag is created as 0 only when absent, so flags already saved as 1 survive
		// a restart.
		if(!PlayerPrefs.HasKey("tutFirstPlay")){
			PlayerPrefs.SetInt("tutFirstPlay", 0);
		}
		if(!PlayerPrefs.HasKey("tutDirectionalTiles")){
			PlayerPrefs.SetInt("tutDirectionalTiles", 0);
		}
		if(!PlayerPrefs.HasKey("tutFourBlocks")){
			PlayerPrefs.SetInt("tutFourBlocks", 0);
		}
		if(!PlayerPrefs.HasKey("tutHowToGoldStar")){
			PlayerPrefs.SetInt("tutHowToGoldStar", 0);
		}
		if(!PlayerPrefs.HasKey("tutSplashStart")){
			PlayerPrefs.SetInt("tutSplashStart", 0);
		}
		if(!PlayerPrefs.HasKey("tutLevelSelectStartedAGame")){
			PlayerPrefs.SetInt("tutLevelSelectStartedAGame", 0);
		}
		if(!PlayerPrefs.HasKey("tutInGameSwapTileUsed")){
			PlayerPrefs.SetInt("tutInGameSwapTileUsed", 0);
		}

		if(!PlayerPrefs.HasKey("tutInGameJumbleUsed")){
			PlayerPrefs.SetInt("tutInGameJumbleUsed", 0);
		}
		if(!PlayerPrefs.HasKey("tutInGameSwapStripUsed")){
			PlayerPrefs.SetInt("tutInGameSwapStripUsed", 0);
		}
		if(!PlayerPrefs.HasKey("tutInGameBombUsed")){
			PlayerPrefs.SetInt("tutInGameBombUsed", 0);
		}
		if(!PlayerPrefs.HasKey("tutInGameTargetReached")){
			PlayerPrefs.SetInt("tutInGameTargetReached", 0);
		}
		
		if(PlayerPrefs.HasKey("musicOn")){
			// Stored as 1 or 0; any non-zero stored value reads as on.
			musicOn = PlayerPrefs.GetInt("musicOn") != 0;
		}else{
			musicOn = true;
			PlayerPrefs.SetInt("musicOn", (musicOn)? 1:0);
		}

		if(PlayerPrefs.HasKey("sfxOn")){
			sfxOn = PlayerPrefs.GetInt("sfxOn") != 0;
		}else{
			sfxOn = true;
			PlayerPrefs.SetInt("sfxOn", (sfxOn)? 1:0);
		}

		// Active only on WebGL, the Windows player and editor, and the Linux player.
		bolloxObject.gameObject.SetActive(
			(Application.platform == RuntimePlatform.WebGLPlayer) ||
			(Application.platform == RuntimePlatform.WindowsPlayer) ||
			(Application.platform == RuntimePlatform.WindowsEditor) ||
			(Application.platform == RuntimePlatform.LinuxPlayer));

		//Audio
		audioController.TurnAudioObjectWithNameOn("musicInGameMusic");

		//LevelSelect
		currentLevelIndex = PlayerPrefs.GetInt("currentLevelIndex");

		//GamePlay
		//Non-logic based variables 
		//Graphics - setting material for water
		if(PlayerPrefs.HasKey("isThisTheFirstBoot")){
			LoadWaterTexture();
		}else{
			PlayerPrefs.SetInt("isThisTheFirstBoot", 1);
		}

		SetWaterScale();
		UpdateGamePositionForAppleTV();

		// Runs before SetCurrentView so the opaque cover is in place while the first view is
		// built.
		UpdateCameraPosition();
		SetCurrentView();
	}

	//Main State machine for controlling views.  The game controller is the "hub" that knows what views to show and when.
	public void SetCurrentView(){
		// Each "Busy" state shows the same view as its plain state. Every branch hides the
		// tutorial view, and any other gameState value falls through to the gameplay view.
		if(gameState == "inMenu" || gameState == "inMenuBusy"){
			//turn off any non-needed views
			tutorialViewObject.SetActive(false);
			gameViewObject.SetActive(false);
			levelSelectViewObject.SetActive(false);
			splashViewObject.SetActive(true);
			victoryViewObject.SetActive(false);
			StartSplashView();
		}else if(gameState == "inLevelSelect" || gameState == "inLevelSelectBusy"){
			tutorialViewObject.SetActive(false);
			gameViewObject.SetActive(false);
			levelSelectViewObject.SetActive(true);
			splashViewObject.SetActive(false);
			victoryViewObject.SetActive(false);
			StartLevelSelectView();
		}else if(gameState == "inGamePlay" || gameState == "inGamePlayBusy"){
			tutorialViewObject.SetActive(false);
			gameViewObject.SetActive(true);
			levelSelectViewObject.SetActive(false);
			splashViewObject.SetActive(false);
			victoryViewObject.SetActive(false);
			StartGameView();
		}else if(gameState == "inVictory" || gameState == "inVictoryBusy"){
			tutorialViewObject.SetActive(false);
			gameViewObject.SetActive(false);
			levelSelectViewObject.SetActive(false);
			splashViewObject.SetActive(false);
			victoryViewObject.SetActive(true);
			StartVictoryView();
		}else{
			//turn off any non-needed views
			tutorialViewObject.SetActive(false);
			gameViewObject.SetActive(true);
			levelSelectViewObject.SetActive(false);
			splashViewObject.SetActive(false);
			victoryViewObject.SetActive(false);
			StartGameView();
		}
	}

	void SetWaterScale(){
		// Uses 200 by 200 when RunningOnMobilePlatform is false and 150 by 150 otherwise, keeping
		// the Y scale at 1.
		if(RunningOnMobilePlatform() == false){
			waterObject.gameObject.transform.localScale = new Vector3(200f, 1f, 200f);
		}else{
			waterObject.gameObject.transform.localScale = new Vector3(150f, 1f, 150f);
		}
	}

	public bool RunningOnMobilePlatform(){
		// Returns false for tvOS, macOS, WebGL, Windows, Linux and the listed consoles, or when
		// forceAppleTV is 1. Every other platform counts as mobile and returns true.
		if(	(Application.platform == RuntimePlatform.tvOS) ||
			(Application.platform == RuntimePlatform.OSXPlayer) ||
			(Application.platform == RuntimePlatform.OSXEditor) ||
			(Application.platform == RuntimePlatform.WebGLPlayer) ||
			(Application.platform == RuntimePlatform.WindowsPlayer) ||
			(Application.platform == RuntimePlatform.WindowsEditor) ||
			(Application.platform == RuntimePlatform.LinuxPlayer) ||
			(Application.platform == RuntimePlatform.PS4) ||
			(Application.platform == RuntimePlatform.XboxOne) ||
			(Application.platform == RuntimePlatform.Switch) ||
			(PlayerPrefs.GetInt("forceAppleTV") == 1)){
			return false;
		}else{
			return true;
		}
	}

	void UpdateGamePositionForAppleTV(){
		// Uses the same platform list as RunningOnMobilePlatform. On those platforms the helper
		// view is turned on, and the Siri helper animates in only while showSiriHelperPanel is 1.
		// Elsewhere the helper is hidden first and then its view is turned off.
		if( (Application.platform == RuntimePlatform.tvOS) ||
			(Application.platform == RuntimePlatform.OSXPlayer) ||
			(Application.platform == RuntimePlatform.OSXEditor) ||
			(Application.platform == RuntimePlatform.WebGLPlayer) ||
			(Application.platform == RuntimePlatform.WindowsPlayer) ||
			(Application.platform == RuntimePlatform.WindowsEditor) ||
			(Application.platform == RuntimePlatform.LinuxPlayer) ||
			(Application.platform == RuntimePlatform.PS4) ||
			(Application.platform == RuntimePlatform.XboxOne) ||
			(Application.platform == RuntimePlatform.Switch) ||
			(PlayerPrefs.GetInt("forceAppleTV") == 1)){
			appleTVHelperViewObject.gameObject.SetActive(true);

			if(PlayerPrefs.GetInt("showSiriHelperPanel") == 1) {
				siriHelperController.ShowHelper(true, true);
				siriHelperController.ShowHelperWithAnimation();
			}
		}else{
			siriHelperController.ShowHelper(false, false);
			appleTVHelperViewObject.gameObject.SetActive(false);
		}
	}

	public void UpdateCameraPosition(){
		//Set cover over view to opaque and give cameraClamp flag to allow it to update.
		viewCoverRend.material.color = new Color(1f, 1f, 1f, 1f);
		// CameraClamp reads this flag to know it must place the camera again.
		cameraClamp.cameraPositioned = false;
	}



	private void StartSplashView(){
		splashController.SetUpSplash();
		// The delay is passed before it is cleared, so only the first splash after launch waits.
		splashController.ShowSplash(delayOnFirstBoot);
		delayOnFirstBoot = 0f;
	}

	private void StartLevelSelectView(){
		// Integer division drops any remainder. With 105 levels and 20 per page there are 5 pages,
		// and level index 42 gives floor(5 * 42/105) = 2. The float copies keep the ratio from
		// truncating to 0.
		int numberOfPages = (DataController.instance.totalLevels/levelSelectController.levelsPerPage);
		float indexAsFloat = instance.currentLevelIndex;
		float totalLevelsAsFloat = DataController.instance.totalLevels;
		int page = (int)Mathf.Floor((numberOfPages * (indexAsFloat/totalLevelsAsFloat)));
		//Set up (including destroying old tiles)
		levelSelectController.SetUpLevelSelect();
		//Show
		levelSelectController.ShowLevelSelect(page, true, 0f);
	}

	//If needed, set up board (including destroying old tiles)
	private void StartGameView(){
		boardController.SetupBoardTiles();
	}

	private void StartVictoryView(){
		victoryController.SetUpVictoryView();
		// The victory view is set up first and then shown after a 0.5 second delay.
		victoryController.ShowVictoryView(0.5f);
	}

	public void ToggleMusic(bool musicTo){
		musicOn = musicTo;
		// Saved at once, so the choice is read back by Start on the next launch.
		PlayerPrefs.SetInt("musicOn", (musicOn)? 1:0);
		// The flag is updated before this call, so audioController sees the new value.
		audioController.ToggleMusic();
	}

	public void ToggleSFX(bool sfxTo){
		sfxOn = sfxTo;
		// Only stores and saves the flag; no audio call is made here.
		PlayerPrefs.SetInt("sfxOn", (sfxOn)? 1:0);
	}

	private void LoadWaterTexture(){
		// The integer Random.Range excludes its upper bound. With 4 textures, index is 0 to 3,
		// giving for example "BoardBackgroundGrid2".
		int index = Random.Range(0, numberOfWaterTextures);
		string resPath = "BoardBackgroundGrid" + index;

		// Loads from a Resources folder by that name and casts the result to Texture2D.
		Texture2D waterTexture = (Texture2D)Resources.Load(resPath);
		
		waterRender.material.mainTexture = waterTexture;
	}

} // GameController 
