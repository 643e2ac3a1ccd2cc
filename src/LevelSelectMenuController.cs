/*
 * Shows and hides a row of menu buttons (sfx, music, help and an optional quit) by sliding them
 * along local X with LeanTween while fading their material alpha through the Update...IconAlpha
 * callbacks. Awake caches the renderers, and Start records each button's home X, then hides the
 * menu instantly. ShowMenu places each button to the right of home and tweens it back in as it
 * fades up. HideMenu tweens the buttons back out while fading them down. Both set
 * inputController.inAMenu and menuState, which ToggleMenu reads to choose between them.
 */
using UnityEngine;


public class LevelSelectMenuController : MonoBehaviour
{
	public InputController inputController;

	public GameObject menuButtonObject;
	public GameObject musicButtonObject;
	public GameObject sfxButtonObject;
	public GameObject helpButtonObject;
	public GameObject quitButtonObject;
	public float menuAnimateDuration;

	public bool menuState;

	public bool hasQuitButton;

	public Texture musicOnIcon;
	public Texture musicOffIcon;
	public Texture sfxOnIcon;
	public Texture sfxOffIcon;

	/// <summary>
	/// Local X positions captured once in Start; every show and hide measures its offsets from
	/// these, so moving a button after Start is not picked up.
	/// </summary>
	float musicButtonXHome;
	float sfxButtonXHome;
	float helpButtonXHome;
	float quitButtonXHome;

	Renderer musicButtonRend;
	Renderer sfxButtonRend;
	Renderer helpButtonRend;
	Renderer quitButtonRend;

	/// <summary>
	/// Renderers are cached here, before Start, because Start already calls HideMenu, whose alpha
	/// callbacks write to these renderers' materials.
	/// </summary>
	void Awake ()
	{
		musicButtonRend = musicButtonObject.gameObject.GetComponent<Renderer>();
		sfxButtonRend = sfxButtonObject.gameObject.GetComponent<Renderer>();
		helpButtonRend = helpButtonObject.gameObject.GetComponent<Renderer>();
		quitButtonRend = quitButtonObject.gameObject.GetComponent<Renderer>();
	}

	void Start ()
	{
		menuState = false;

		musicButtonXHome = musicButtonObject.gameObject.transform.localPosition.x;
		sfxButtonXHome = sfxButtonObject.gameObject.transform.localPosition.x;
		helpButtonXHome = helpButtonObject.gameObject.transform.localPosition.x;
		quitButtonXHome = quitButtonObject.gameObject.transform.localPosition.x;

		// The quit button exists only on macOS and Windows players and editors; elsewhere it stays
		// deactivated and every tween of it is skipped.
		hasQuitButton = (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor);
		quitButtonObject.gameObject.SetActive(hasQuitButton);
		
		// Instant hide: offset and duration are both zero, so the buttons stay at home X with
		// alpha tweened to 0.
		HideMenu (false);
	}

	public void ToggleMenu (bool animate)
	{
		GameController.instance.audioController.TurnAudioObjectWithNameOn ("sfxDoubleTap");

		if (!menuState)
			ShowMenu (animate);
		else
			HideMenu (animate);
	}

	public void ShowMenu (bool animate)
	{
		inputController.inAMenu = true;
		quitButtonObject.gameObject.SetActive(hasQuitButton);

		// Icons are refreshed on each show so they match the current global music and sfx flags.
		UpdateMusicIcon ();
		UpdateSFXIcon ();

		menuState = true;

		float myMenuAnimateDuration = 0f;
		float positionOffset = 0f;

		// With animation, the buttons start pushed right by growing distances (sfx 1, music 2,
		// help 4, quit 8 units) and all slide home over the same duration, so the farther ones
		// move faster; without it, both values are 0 and they jump home.
		if (animate) {
			myMenuAnimateDuration = menuAnimateDuration;
			positionOffset = 1f;
		}

		// Running tweens are cancelled first so a show started mid-hide does not fight the old
		// move and fade tweens.
		LeanTween.cancel (sfxButtonObject.gameObject);
		LeanTween.cancel (musicButtonObject.gameObject);
		LeanTween.cancel (helpButtonObject.gameObject);
		if (hasQuitButton)
		{
			LeanTween.cancel (quitButtonObject.gameObject);
		}

		sfxButtonObject.gameObject.transform.localPosition = new Vector3 (sfxButtonXHome + positionOffset, sfxButtonObject.gameObject.transform.localPosition.y, sfxButtonObject.gameObject.transform.localPosition.z);
		musicButtonObject.gameObject.transform.localPosition = new Vector3 (musicButtonXHome + positionOffset * 2f, musicButtonObject.gameObject.transform.localPosition.y, musicButtonObject.gameObject.transform.localPosition.z);
		helpButtonObject.gameObject.transform.localPosition = new Vector3 (helpButtonXHome + positionOffset * 4f, helpButtonObject.gameObject.transform.localPosition.y, helpButtonObject.gameObject.transform.localPosition.z);

		if (hasQuitButton)
		{
			quitButtonObject.gameObject.transform.localPosition = new Vector3 (quitButtonXHome + positionOffset*8f, quitButtonObject.gameObject.transform.localPosition.y, quitButtonObject.gameObject.transform.localPosition.z);
		}

		LeanTween.moveLocalX (sfxButtonObject.gameObject, sfxButtonXHome, myMenuAnimateDuration);
		LeanTween.moveLocalX (musicButtonObject.gameObject, musicButtonXHome, myMenuAnimateDuration);
		LeanTween.moveLocalX (helpButtonObject.gameObject, helpButtonXHome, myMenuAnimateDuration);
		if (hasQuitButton)
		{
			LeanTween.moveLocalX (quitButtonObject.gameObject, quitButtonXHome, myMenuAnimateDuration);
		}

		LeanTween.value (sfxButtonObject.gameObject, UpdateSFXIconAlpha, 0f, 1f, myMenuAnimateDuration);
		LeanTween.value (musicButtonObject.gameObject, UpdateMusicIconAlpha, 0f, 1f, myMenuAnimateDuration);
		LeanTween.value (helpButtonObject.gameObject, UpdateHelpIconAlpha, 0f, 1f, myMenuAnimateDuration);
		if (hasQuitButton)
		{
			LeanTween.value (quitButtonObject.gameObject, UpdateQuitIconAlpha, 0f, 1f, myMenuAnimateDuration);
		}
	}

	public void HideMenu (bool animate)
	{
		inputController.inAMenu = false;

		menuState = false;

		float myMenuAnimateDuration = 0f;
		float positionOffset = 0f;
		float oldAlpha = 0f;

		if (animate) {
			// Hiding takes half the show time; e.g. menuAnimateDuration 0.4 gives 0.2 seconds.
			myMenuAnimateDuration = menuAnimateDuration/2f;
			positionOffset = 1f;
			// The fade-out starts from the sfx button's current alpha, used for all four buttons,
			// so hiding during a fade-in continues from there instead of jumping to full opacity.
			oldAlpha = sfxButtonRend.material.color.a;
		}

		LeanTween.cancel (sfxButtonObject.gameObject);
		LeanTween.cancel (musicButtonObject.gameObject);
		LeanTween.cancel (helpButtonObject.gameObject);
		if (hasQuitButton)
		{
			LeanTween.cancel (quitButtonObject.gameObject);
		}

		LeanTween.moveLocalX (sfxButtonObject.gameObject, sfxButtonXHome + positionOffset, myMenuAnimateDuration);
		LeanTween.moveLocalX (musicButtonObject.gameObject, musicButtonXHome + positionOffset*2f, myMenuAnimateDuration);
		LeanTween.moveLocalX (helpButtonObject.gameObject, helpButtonXHome + positionOffset*4f, myMenuAnimateDuration);
		if (hasQuitButton)
		{
			LeanTween.moveLocalX (quitButtonObject.gameObject, quitButtonXHome + positionOffset*8f, myMenuAnimateDuration);
		}

		LeanTween.value (sfxButtonObject.gameObject, UpdateSFXIconAlpha, oldAlpha, 0f, myMenuAnimateDuration);
		LeanTween.value (musicButtonObject.gameObject, UpdateMusicIconAlpha, oldAlpha, 0f, myMenuAnimateDuration);
		LeanTween.value (helpButtonObject.gameObject, UpdateHelpIconAlpha, oldAlpha, 0f, myMenuAnimateDuration);
		if (hasQuitButton)
		{
			LeanTween.value (quitButtonObject.gameObject, UpdateQuitIconAlpha, oldAlpha, 0f, myMenuAnimateDuration);
		}
	}

	void UpdateMusicIcon ()
	{
		if (GameController.instance.musicOn)
			musicButtonRend.material.mainTexture = musicOnIcon;
		else
			musicButtonRend.material.mainTexture = musicOffIcon;
	}

	void UpdateSFXIcon ()
	{
		if (GameController.instance.sfxOn)
			sfxButtonRend.material.mainTexture = sfxOnIcon;
		else
			sfxButtonRend.material.mainTexture = sfxOffIcon;
	}

	public void SFXButtonPressed ()
	{
		GameController.instance.audioController.TurnAudioObjectWithNameOn ("sfxDoubleTap");

		// The flag is flipped before the icon refresh because UpdateSFXIcon reads it; the new
		// value is then passed to ToggleSFX.
		GameController.instance.sfxOn = !GameController.instance.sfxOn;
		UpdateSFXIcon ();
		GameController.instance.ToggleSFX (GameController.instance.sfxOn);
	}

	public void MusicButtonPressed ()
	{
		GameController.instance.audioController.TurnAudioObjectWithNameOn ("sfxDoubleTap");

		// Same order as for sfx: flip the global flag, redraw the icon from it, then hand the new
		// value to ToggleMusic.
		GameController.instance.musicOn = !GameController.instance.musicOn;
		UpdateMusicIcon ();
		GameController.instance.ToggleMusic (GameController.instance.musicOn);
	}

	void UpdateSFXIconAlpha (float alpha)
	{
		// The color is forced to white, so only alpha varies and any tint on the material is
		// replaced.
		sfxButtonRend.material.color = new Color (1f, 1f, 1f, alpha);
	}

	void UpdateMusicIconAlpha (float alpha)
	{
		musicButtonRend.material.color = new Color (1f, 1f, 1f, alpha);
	}

	void UpdateHelpIconAlpha (float alpha)
	{
		helpButtonRend.material.color = new Color (1f, 1f, 1f, alpha);
	}

	void UpdateQuitIconAlpha (float alpha)
	{
		quitButtonRend.material.color = new Color (1f, 1f, 1f, alpha);
	}
}
