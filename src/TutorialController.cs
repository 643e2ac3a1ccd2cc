/*
 * Runs a paged tutorial overlay on top of one of four views (splash, level select, game board or
 * victory). ShowTutorial records the calling view's height and the current game state, lifts that
 * view away, drops the page in, and rains a grid of ripples. HideTutorial reverses the motion and,
 * through delayed coroutines, restores the saved state, input mode and victory stars, then
 * deactivates the page. While an animation plays, the shared game state is held at
 * "inTutorialBusy" and only moves on once the matching delay has elapsed.
 */
using UnityEngine;
using System.Collections;

public class TutorialController : MonoBehaviour {

	/// <summary>
	/// Set by ShowTutorial and read later by HideTutorial and ResetCursorControlAfterDelay, so Hide
	/// must follow a Show.
	/// </summary>
	private string viewToReturnTo;
	/// <summary>
	/// The game state in force before the tutorial opened; HideTutorial writes it back after the
	/// hide animation.
	/// </summary>
	private string gameStateToRemember;
	private int currentPageIndex;
	/// <summary>
	/// Local Y of the calling view before it was lifted, which HideTutorial uses to drop it back
	/// into place.
	/// </summary>
	private float oldViewPreviousHeight;
	/// <summary>
	/// True for a forced read, which hides the quit button and shows the tick on the last page.
	/// </summary>
	private bool firstTimeLoad;

	public InputController inputController;
	public GameObject pageObject;
	public Renderer pageRenderer;
	public GameObject splashObject;
	public GameObject levelSelectObject;
	public GameObject boardObject;
	public GameObject victoryObject;
	public GameObject tutorialViewObject;
	public GameObject quitButton;
	public GameObject previousButton;
	public GameObject nextButton;
	public GameObject tickButton;
	public GameObject dummyObject;
	public GameObject cheatCube;
	public VictoryController victoryController;
	public RippleMaker rippleMaker;
	public Camera mainCamera;

	public int maxPageIndex;

	public float pageExplodeHeight;
	public float pageRestingHeight;
	public float viewExplodeHeight;
	public float viewRestingHeight;
	public float showAnimationDuration;
	public float hideAnimationDuration;

	private int[] pageIds;

	public string platformKey;

	


	// Use this for initialization
	void Start () {
		// platformKey must be set before any page loads, because UpdatePage builds the texture
		// name from it.
		pageObject.gameObject.SetActive(false);
		SetPlatformKey();
	
	}

	public void SetUpTutorial(){
		currentPageIndex = 0;
		oldViewPreviousHeight = 0;
		tutorialViewObject.gameObject.SetActive(true);
		inputController.SetupControlIndex("tutorial");
		// Parks the page at the explode height so ShowTutorial can animate it down, and gives it a
		// random yaw of +1 or -1 degree.
		pageObject.gameObject.transform.localPosition = new Vector3(pageObject.gameObject.transform.localPosition.x,pageExplodeHeight,pageObject.gameObject.transform.localPosition.z);
		float randomRotator = 1.0f;
		// Random.Range with int arguments excludes the upper bound, so this returns 0 or 1, a coin
		// flip.
		if(Random.Range(0,2) == 0){
			randomRotator = -1.00f;
		}
		pageObject.gameObject.transform.localEulerAngles = new Vector3(0.0f,randomRotator,0.0f);
	}

	public void ShowTutorial(string previousView, bool forceRead, int[] pagesToShow){
		firstTimeLoad = forceRead;
		pageIds = pagesToShow;
		// Overwrites the public inspector value, so paging limits always follow the array passed
		// in. An empty array fails at the next line's index 0.
		maxPageIndex = pageIds.Length-1;
		cheatCube.gameObject.SetActive(pagesToShow[0] == 20);


		UpdatePage();

		pageObject.gameObject.SetActive(true);

		viewToReturnTo = previousView;
		gameStateToRemember = GameController.instance.gameState;
		GameController.instance.gameState = "inTutorialBusy";

		if(firstTimeLoad){
			quitButton.gameObject.SetActive(false);
		}else{
			quitButton.gameObject.SetActive(true);
		}
		// For a view name outside these four cases, nothing is lifted and oldViewPreviousHeight
		// keeps its previous value.
		switch(previousView){
		case "splash":
			oldViewPreviousHeight = splashObject.gameObject.transform.localPosition.y;
			LeanTween.moveLocalY(splashObject.gameObject,viewExplodeHeight, showAnimationDuration*0.5f).setEaseInOutSine();
			break;
		case "levelSelect":
			oldViewPreviousHeight = levelSelectObject.gameObject.transform.localPosition.y;
			LeanTween.moveLocalY(levelSelectObject.gameObject,viewExplodeHeight, showAnimationDuration*0.5f).setEaseInOutSine();
			break;
		case "game":
			oldViewPreviousHeight = boardObject.gameObject.transform.localPosition.y;
			LeanTween.moveLocalY(boardObject.gameObject,viewExplodeHeight, showAnimationDuration*0.5f).setEaseInOutSine();

			break;
		case "victory":
			oldViewPreviousHeight = victoryObject.gameObject.transform.localPosition.y;
			LeanTween.moveLocalY(victoryObject.gameObject,viewExplodeHeight, showAnimationDuration*0.5f).setEaseInOutSine();
			// The victory stars are turned off while the tutorial is up and turned back on in
			// ResetCursorControlAfterDelay.
			victoryController.silverStar.SetActive(false);
			victoryController.goldStar1.SetActive(false);
			victoryController.goldStar2.SetActive(false);
			victoryController.goldStar3.SetActive(false);
			break;
		}
		
		// The two halves are staged: the view rises during the first half of
		// showAnimationDuration, then the page drops during the second half.
		LeanTween.moveLocalY(pageObject.gameObject,pageRestingHeight, showAnimationDuration*0.5f).setDelay(showAnimationDuration*0.5f).setEaseInOutSine();

		ShowWithRotationThisGameObjectWithThisDurationAndDelay(pageObject.gameObject, showAnimationDuration*0.5f, showAnimationDuration*0.5f);

		// ripples ///////////////////
		Vector3 screenPosition = mainCamera.WorldToScreenPoint(pageObject.gameObject.transform.position);
		// Both loops run from -25 to just under +26 in steps of 7.5, giving 7 offsets each (-25,
		// -17.5, -10, -2.5, 5, 12.5, 20). That makes 49 ripples around the page's screen point,
		// with its y kept fixed.
		float rippleSeparation = 5.0f;
		for(float j = screenPosition.z-(rippleSeparation*5); j < screenPosition.z+(rippleSeparation*5+1); j = j+7.5f){
			for(float i = screenPosition.x-(rippleSeparation*5); i < screenPosition.x+(rippleSeparation*5+1); i = i+7.5f){
				rippleMaker.TappedWaterAt(new Vector3(i,screenPosition.y,j));
			}
		}

		// Input stays in the busy state until the show animation has fully finished.
		StartCoroutine(UpdateGameStateAfterDelay("inTutorial",showAnimationDuration));
		
	}

	public void HideTutorial(){
		GameController.instance.gameState = "inTutorialBusy";
		cheatCube.gameObject.SetActive(false);
		// The page rises in the first half of hideAnimationDuration, and each view case below
		// starts its return only after that half.
		LeanTween.moveLocalY(pageObject.gameObject,pageExplodeHeight, hideAnimationDuration*0.5f).setEaseInOutSine();
		HideWithRotationThisGameObjectWithThisDurationAndDelay(pageObject.gameObject, hideAnimationDuration*0.5f, 0);

		switch(viewToReturnTo){
		case "splash":
			LeanTween.moveLocalY(splashObject.gameObject,oldViewPreviousHeight, hideAnimationDuration*0.5f).setDelay(hideAnimationDuration*0.5f).setEaseInOutSine();
			break;
		case "levelSelect":
			LeanTween.moveLocalY(levelSelectObject.gameObject,oldViewPreviousHeight, hideAnimationDuration*0.5f).setDelay(hideAnimationDuration*0.5f).setEaseInOutSine();
			break;
		case "game":
			LeanTween.moveLocalY(boardObject.gameObject,oldViewPreviousHeight, hideAnimationDuration*0.5f).setDelay(hideAnimationDuration*0.5f).setEaseInOutSine();

			break;
		case "victory":
			LeanTween.moveLocalY(victoryObject.gameObject,oldViewPreviousHeight, hideAnimationDuration*0.5f).setDelay(hideAnimationDuration*0.5f).setEaseInOutSine();
			break;
		}


		// ripples ///////////////////
		Vector3 screenPosition = mainCamera.WorldToScreenPoint(pageObject.gameObject.transform.position);
		float rippleSeparation = 5.0f;
		for(float j = screenPosition.z-(rippleSeparation*5); j < screenPosition.z+(rippleSeparation*5+1); j = j+7.5f){
			for(float i = screenPosition.x-(rippleSeparation*5); i < screenPosition.x+(rippleSeparation*5+1); i = i+7.5f){
				rippleMaker.TappedWaterAt(new Vector3(i,screenPosition.y,j));
			}
		}
			
		// These three delays are ordered: state and input are restored together when the animation
		// ends, and the objects are deactivated one second later.
		StartCoroutine(UpdateGameStateAfterDelay(gameStateToRemember,hideAnimationDuration));
		StartCoroutine(ResetCursorControlAfterDelay (hideAnimationDuration));
		StartCoroutine(TidyUpAfterDelay(hideAnimationDuration+1.0f));

	}



	public void NextPage(){
		// The guard keeps currentPageIndex within 0..maxPageIndex, and the short busy period
		// blocks repeat input while the page changes.
		if(currentPageIndex < maxPageIndex){
			GameController.instance.gameState = "inTutorialBusy";
			currentPageIndex++;
			UpdatePage();
			StartCoroutine(UpdateGameStateAfterDelay("inTutorial",0.25f));
		}
	}


	public void PreviousPage(){
		if(currentPageIndex > 0){
			GameController.instance.gameState = "inTutorialBusy";
			currentPageIndex--;
			UpdatePage();
			StartCoroutine(UpdateGameStateAfterDelay("inTutorial",0.25f));
		}

	}



	private void UpdatePage(){
		// For example, page ids {3,5} at index 1 on mobile load "tutorial/tut5Mobile" from a
		// Resources folder.
		string textureName = "tutorial/tut" + pageIds[currentPageIndex]+platformKey;
		Texture2D tex = (Texture2D)Resources.Load(textureName);
		pageRenderer.material.mainTexture = tex;

		// The tick is shown only on the last page of a forced read, since forced reads hide the
		// quit button and the tick is then the only way out. With a single page, index 0 is also
		// the max index, so this first branch shows the tick too.
		if(currentPageIndex == 0){
			previousButton.gameObject.SetActive(false);
			if(maxPageIndex > 0){
				nextButton.gameObject.SetActive(true);
			}else{
				nextButton.gameObject.SetActive(false);
			}
			tickButton.gameObject.SetActive(firstTimeLoad && maxPageIndex == 0);
		}else if(currentPageIndex == maxPageIndex){
			previousButton.gameObject.SetActive(true);
			nextButton.gameObject.SetActive(false);
			if(firstTimeLoad){
				tickButton.gameObject.SetActive(true);
			}else{
				tickButton.gameObject.SetActive(false);
			}

		}else{
			previousButton.gameObject.SetActive(true);
			if(maxPageIndex > 0){
				nextButton.gameObject.SetActive(true);
			}else{
				nextButton.gameObject.SetActive(false);
			}
			tickButton.gameObject.SetActive(false);
		}

		if(!firstTimeLoad){
			quitButton.gameObject.SetActive(true);
		}else{
			quitButton.gameObject.SetActive(false);
		}
	}

	// after delay /////////////////////////////////////////////////////////////////////////////////////////////////////
	IEnumerator UpdateGameStateAfterDelay(string thisState, float delay){
		yield return new WaitForSeconds (delay);
		// The state is written as it stood when the coroutine started, so a later write can be
		// overwritten when this delay ends.
		GameController.instance.gameState = thisState;
	}

	IEnumerator ResetCursorControlAfterDelay(float delay){
		yield return new WaitForSeconds (delay);

		// Returns input to the mode of the view that opened the tutorial.
		switch(viewToReturnTo){
		case "splash":
			inputController.SetupControlIndex("splash");
			break;
		case "levelSelect":
			inputController.SetupControlIndex("levelSelect");
			break;
		case "game":
			inputController.SetupControlIndex("game");
			break;
		case "victory":
			inputController.SetupControlIndex("victory");
			victoryController.silverStar.SetActive(true);
			victoryController.goldStar1.SetActive(true);
			victoryController.goldStar2.SetActive(true);
			victoryController.goldStar3.SetActive(true);
			break;
		}
	}
	
	IEnumerator TidyUpAfterDelay(float delay){
		yield return new WaitForSeconds (delay);
		// Runs one second after the hide animation ends, so the animation completes before the
		// page is deactivated.
		pageObject.gameObject.SetActive(false);
		tutorialViewObject.gameObject.SetActive(false);
	}


	private void ShowWithRotationThisGameObjectWithThisDurationAndDelay(GameObject thisObject, float thisDuration, float thisDelay){
		float xRot = Random.Range(-1.0f,1.0f);
		float zRot = Random.Range(-1.0f,1.0f);
		// The page is reset to no rotation, snapped 20 degrees about a random tilt axis at zero
		// duration, then eased back by -20 degrees. It therefore settles back at no rotation.
		thisObject.gameObject.transform.localRotation = Quaternion.identity;
		LeanTween.rotateAroundLocal(thisObject.gameObject,new Vector3(xRot,0.0f,zRot),20.0f,0f).setDelay(thisDelay);
		LeanTween.rotateAroundLocal(thisObject.gameObject,new Vector3(xRot,0.0f,zRot),-20.0f,thisDuration).setDelay(thisDelay).setEaseInOutSine();
	}

	private void HideWithRotationThisGameObjectWithThisDurationAndDelay(GameObject thisObject, float thisDuration, float thisDelay){
		float xRot = Random.Range(-1.0f,1.0f);
		float zRot = Random.Range(-1.0f,1.0f);
		// The page tilts 20 degrees about a fresh random axis as it rises away, with no matching
		// reset.
		LeanTween.rotateAroundLocal(thisObject.gameObject,new Vector3(xRot,0.0f,zRot),-20.0f,thisDuration).setDelay(thisDelay).setEaseInOutSine();
	}

	private void SetPlatformKey(){
		// Mobile platforms are checked first, so the forceAppleTV preference only takes effect on
		// non-mobile builds.
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			platformKey = "Mobile";
		}else if(Application.platform == RuntimePlatform.tvOS || PlayerPrefs.GetInt("forceAppleTV") == 1){
			platformKey = "AppleTV";
		}else{
			platformKey = "Desktop";
		}
	}
}
