/*
 * Manages a help panel that sits beside the game views. When shown, ShowHelper shifts five view
 * objects right in world X from resting positions recorded in Start. It also saves the choice to
 * PlayerPrefs. The panel starts at panelExplodeHeight. A non-animated show snaps it to
 * panelRestingHeight, while ShowHelperWithAnimation tweens it there with a tilt.
 * SetPlatformTexture picks the panel image by platform.
 */
using UnityEngine;

public class SiriHelperController : MonoBehaviour
{
	public GameObject siriHelperViewObject;


	public GameObject gameViewObject;
	public GameObject levelSelectViewObject;
	public GameObject splashViewObject;
	public GameObject victoryViewObject;
	public GameObject tutorialViewObject;

	/// <summary>
	/// World X shift applied to all five views while the panel is shown, and 0 when it is hidden.
	/// </summary>
	public float tvPositionOffset;

	public bool visible;

	public float panelExplodeHeight;
	public float panelRestingHeight;

	public float showAnimationDelay;
	public float showAnimationDuration;

	float splashViewRestingX;
	float levelSelectViewRestingX;
	float gameViewRestingX;
	float victoryViewRestingX;
	float tutorialViewRestingX;

	// Use this for initialization
	void Start ()
	{
		// Resting X positions are read once here, and ShowHelper offsets from them, so Start must
		// run before ShowHelper.
		splashViewRestingX = splashViewObject.gameObject.transform.position.x;
		levelSelectViewRestingX = levelSelectViewObject.gameObject.transform.position.x;
		gameViewRestingX = gameViewObject.gameObject.transform.position.x;
		victoryViewRestingX = victoryViewObject.gameObject.transform.position.x;
		tutorialViewRestingX = tutorialViewObject.gameObject.transform.position.x;

		SetPlatformTexture ();

		siriHelperViewObject.gameObject.transform.localPosition = new Vector3 (siriHelperViewObject.gameObject.transform.localPosition.x, panelExplodeHeight, siriHelperViewObject.gameObject.transform.localPosition.z);
	}

	public void ShowHelper(bool show, bool animate)
	{
		visible = show;

		// The choice is saved to PlayerPrefs as 1 or 0.
		if (show)
			PlayerPrefs.SetInt ("showSiriHelperPanel", 1);

		if (!show)
			PlayerPrefs.SetInt ("showSiriHelperPanel", 0);

		siriHelperViewObject.gameObject.SetActive (show);

		float tvOffset = 0f;
		if (show)
			tvOffset = tvPositionOffset;

		splashViewObject.gameObject.transform.position = new Vector3 (splashViewRestingX + tvOffset, splashViewObject.gameObject.transform.position.y, splashViewObject.gameObject.transform.position.z);
		levelSelectViewObject.gameObject.transform.position = new Vector3 (levelSelectViewRestingX + tvOffset, levelSelectViewObject.gameObject.transform.position.y, levelSelectViewObject.gameObject.transform.position.z);
		gameViewObject.gameObject.transform.position = new Vector3 (gameViewRestingX + tvOffset, gameViewObject.gameObject.transform.position.y, gameViewObject.gameObject.transform.position.z);
		victoryViewObject.gameObject.transform.position = new Vector3 (victoryViewRestingX + tvOffset, victoryViewObject.gameObject.transform.position.y, victoryViewObject.gameObject.transform.position.z);
		tutorialViewObject.gameObject.transform.position = new Vector3 (tutorialViewRestingX + tvOffset, tutorialViewObject.gameObject.transform.position.y, tutorialViewObject.gameObject.transform.position.z);

		// With animate true the panel's height is left unchanged, for ShowHelperWithAnimation to
		// move.
		if (!animate) {
			if (show) {
				siriHelperViewObject.gameObject.transform.localPosition = new Vector3 (siriHelperViewObject.gameObject.transform.localPosition.x, panelRestingHeight, siriHelperViewObject.gameObject.transform.localPosition.z);
			} else {
				siriHelperViewObject.gameObject.transform.localPosition = new Vector3 (siriHelperViewObject.gameObject.transform.localPosition.x, panelExplodeHeight, siriHelperViewObject.gameObject.transform.localPosition.z);
			}
		}
	}

	public void ShowHelperWithAnimation()
	{
		// The move and the tilt each take half the duration and start after the other half plus
		// showAnimationDelay; e.g. duration 2 and delay 0.5 start both at 1.5 s and run for 1 s.
		LeanTween.moveLocalY(siriHelperViewObject.gameObject, panelRestingHeight, showAnimationDuration*0.5f).setDelay(showAnimationDuration*0.5f + showAnimationDelay).setEaseInOutSine();
		ShowWithRotationThisGameObjectWithThisDurationAndDelay (siriHelperViewObject.gameObject, showAnimationDuration*0.5f, showAnimationDuration*0.5f + showAnimationDelay);
	}

	void ShowWithRotationThisGameObjectWithThisDurationAndDelay(GameObject thisObject, float thisDuration, float thisDelay)
	{
		float xAxis = UnityEngine.Random.Range (-1f, 1f);
		float zAxis = UnityEngine.Random.Range (-1f, 1f);

		thisObject.gameObject.transform.localRotation = Quaternion.identity;

		// A zero-duration tween snaps a 20 degree tilt about a random axis in the XZ plane once
		// the delay ends. The second tween then eases it back by -20 degrees to the identity
		// rotation set above.
		LeanTween.rotateAroundLocal(thisObject.gameObject, new Vector3(xAxis, 0f, zAxis), 20f, 0f).setDelay(thisDelay);
		LeanTween.rotateAroundLocal(thisObject.gameObject, new Vector3(xAxis, 0f, zAxis), -20f, thisDuration).setDelay(thisDelay).setEaseInOutSine();
	}

	void SetPlatformTexture()
	{
		string sourceString;

		// Mobile players, tvOS and a stored preference value of 1 all load the remote helper
		// image, and every other platform loads the desktop variant from Resources.
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			sourceString = "HelpPanel/SiriRemoteHelper";
		} else if (Application.platform == RuntimePlatform.tvOS || PlayerPrefs.GetInt ("forceAppleTV") == 1) {
			sourceString = "HelpPanel/SiriRemoteHelper";
		} else {
			sourceString = "HelpPanel/SiriRemoteHelperDesktop";
		}

		Texture2D sourceTexture = (Texture2D)Resources.Load (sourceString);
		siriHelperViewObject.gameObject.GetComponent<Renderer>().material.mainTexture = sourceTexture;
	}
}
