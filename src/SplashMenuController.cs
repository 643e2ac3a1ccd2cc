/*
 * Runs a pop-up settings menu of sound, music, help, credits and quit buttons, which slide along
 * their local X with LeanTween and fade through their material alpha. Start records where each
 * button sits as its home X, and it decides from the platform whether a quit button exists. It
 * then calls HideMenu(false), so the menu opens closed. ToggleMenu picks ShowMenu or HideMenu from
 * menuState, and both set inputController.inAMenu. The sound and music presses flip flags on
 * GameController.instance and refresh the matching icon textures.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashMenuController : MonoBehaviour
{

	public InputController inputController;

	public GameObject menuButtonObject;
	public GameObject musicButtonObject;
	public GameObject sfxButtonObject;
	public GameObject helpButtonObject;
	public GameObject creditsButtonObject;
	public GameObject quitButtonObject;

	public float menuAnimateDuration;

	/// <summary>
	/// True while the menu is shown. ToggleMenu reads it to choose between showing and hiding.
	/// </summary>
	public bool menuState;
	/// <summary>
	/// Start recomputes this from the platform, so any value set in the inspector is overwritten.
	/// </summary>
	public bool hasQuitButton;
	public Texture musicOnIcon;
	public Texture musicOffIcon;
	public Texture sfxOnIcon;
	public Texture sfxOffIcon;

	/// <summary>
	/// Resting local X of each button when the menu is shown. Both show and hide add offsets of 1,
	/// 2, 4, 8 and 16 to these values.
	/// </summary>
	private float sfxButtonXHome;
	private float musicButtonXHome;
	private float helpButtonXHome;
	private float creditsButtonXHome;
	private float quitButtonXHome;

	private Renderer sfxButtonRend;
	private Renderer musicButtonRend;
	private Renderer helpButtonRend;
	private Renderer creditsButtonRend;
	private Renderer quitButtonRend;

	/// <summary>
	/// Caches the renderers before Start runs. The alpha tweens queued by Start's HideMenu(false)
	/// write through these references.
	/// </summary>
	void Awake(){
		sfxButtonRend = sfxButtonObject.gameObject.GetComponent<Renderer>();
		musicButtonRend = musicButtonObject.gameObject.GetComponent<Renderer>();
		helpButtonRend = helpButtonObject.gameObject.GetComponent<Renderer>();
		creditsButtonRend = creditsButtonObject.gameObject.GetComponent<Renderer>();
		quitButtonRend = quitButtonObject.gameObject.GetComponent<Renderer>();
	}

	// Use this for initialization
	void Start (){

		menuState = false;
		// These reads must happen before the HideMenu call below. The scene layout is therefore
		// taken as the shown position.
		sfxButtonXHome = sfxButtonObject.gameObject.transform.localPosition.x;
		musicButtonXHome = musicButtonObject.gameObject.transform.localPosition.x;
		helpButtonXHome = helpButtonObject.gameObject.transform.localPosition.x;
		creditsButtonXHome = creditsButtonObject.gameObject.transform.localPosition.x;
		quitButtonXHome = quitButtonObject.gameObject.transform.localPosition.x;

		// Only Windows and macOS players and editors get a quit button; on every other platform it
		// stays inactive.
		hasQuitButton = ((Application.platform == RuntimePlatform.WindowsPlayer)
		                 || (Application.platform == RuntimePlatform.WindowsEditor)
		                 || (Application.platform == RuntimePlatform.OSXEditor)
		                 || (Application.platform == RuntimePlatform.OSXPlayer)
		                 );

		quitButtonObject.gameObject.SetActive(hasQuitButton);


		// With animate false the offset and duration are both 0. The buttons stay at their home X
		// and only fade from alpha 0 to 0, so they remain active but invisible.
		HideMenu(false);
	}

	/// <summary>
	/// The tap sound plays on every toggle, in both directions.
	/// </summary>
	public void ToggleMenu(bool animate){
		GameController.instance.audioController.TurnAudioObjectWithNameOn("sfxDoubleTap");
		if (!menuState){
			ShowMenu(animate);
		} else{
			HideMenu(animate);
		}
	}

	public void ShowMenu(bool animate){
		inputController.inAMenu = true;
		quitButtonObject.gameObject.SetActive(hasQuitButton);
		UpdateMusicIcon();
		UpdateSFXIcon();

		menuState = true;

		// Without animation the duration and offset are 0, so buttons are placed at home and jump
		// straight to full alpha.
		float thisDuration = 0;
		float thisX = 0;
		if (animate){
			thisDuration = menuAnimateDuration;
			thisX = 1;
		}

		// Running tweens are cancelled first, so a half-finished hide cannot keep moving or fading
		// buttons against the new show tweens.
		LeanTween.cancel(sfxButtonObject.gameObject);
		LeanTween.cancel(musicButtonObject.gameObject);
		LeanTween.cancel(helpButtonObject.gameObject);
		LeanTween.cancel(creditsButtonObject.gameObject);
		if (hasQuitButton) {
			LeanTween.cancel(quitButtonObject.gameObject);
		}

		// Each button jumps to its offset start, keeping its y and z, and then slides home. All
		// buttons share one duration, so farther ones move faster. For example, credits covers 8
		// units in menuAnimateDuration, while the sound button covers 1.
		sfxButtonObject.gameObject.transform.localPosition = new Vector3(sfxButtonXHome + (thisX * 1), sfxButtonObject.gameObject.transform.localPosition.y, sfxButtonObject.gameObject.transform.localPosition.z);
		musicButtonObject.gameObject.transform.localPosition = new Vector3(musicButtonXHome + (thisX * 2), musicButtonObject.gameObject.transform.localPosition.y, musicButtonObject.gameObject.transform.localPosition.z);
		helpButtonObject.gameObject.transform.localPosition = new Vector3(helpButtonXHome + (thisX * 4), helpButtonObject.gameObject.transform.localPosition.y, helpButtonObject.gameObject.transform.localPosition.z);
		creditsButtonObject.gameObject.transform.localPosition = new Vector3(creditsButtonXHome + (thisX * 8), creditsButtonObject.gameObject.transform.localPosition.y, creditsButtonObject.gameObject.transform.localPosition.z);
		if (hasQuitButton) {
			quitButtonObject.gameObject.transform.localPosition = new Vector3(quitButtonXHome + (thisX * 16), quitButtonObject.gameObject.transform.localPosition.y, quitButtonObject.gameObject.transform.localPosition.z);
		}

		LeanTween.moveLocalX(sfxButtonObject.gameObject, sfxButtonXHome, thisDuration);
		LeanTween.moveLocalX(musicButtonObject.gameObject, musicButtonXHome, thisDuration);
		LeanTween.moveLocalX(helpButtonObject.gameObject, helpButtonXHome, thisDuration);
		LeanTween.moveLocalX(creditsButtonObject.gameObject, creditsButtonXHome, thisDuration);
		if (hasQuitButton) {
			LeanTween.moveLocalX(quitButtonObject.gameObject, quitButtonXHome, thisDuration);
		}

		// The fade-in always starts from 0, so showing the menu in the middle of a hide restarts
		// the buttons from fully transparent.
		LeanTween.value(sfxButtonObject.gameObject, UpdateSFXIconAlpha, 0, 1, thisDuration);
		LeanTween.value(musicButtonObject.gameObject, UpdateMusicIconAlpha, 0, 1, thisDuration);
		LeanTween.value(helpButtonObject.gameObject, UpdateHelpIconAlpha, 0, 1, thisDuration);
		LeanTween.value(creditsButtonObject.gameObject, UpdateCreditsIconAlpha, 0, 1, thisDuration);
		if (hasQuitButton) {
			LeanTween.value(quitButtonObject.gameObject, UpdateQuitIconAlpha, 0, 1, thisDuration);
		}
	}

	/// <summary>
	/// Slides the buttons back out to the same offsets that ShowMenu starts from, in half of
	/// menuAnimateDuration. It never deactivates them; they end transparent at the offset
	/// positions.
	/// </summary>
	public void HideMenu(bool animate){
		inputController.inAMenu = false;
		menuState = false;

		float thisDuration = 0;
		float thisX = 0;
		// Only the sound button's current alpha is sampled, and it is used as the fade start for
		// all five buttons. When animate is false it stays 0, so every button goes straight to
		// transparent.
		float lastAlpha = 0;
		if (animate){
			thisDuration = menuAnimateDuration / 2;
			thisX = 1;
			lastAlpha = sfxButtonRend.material.color.a;
		}

		LeanTween.cancel(sfxButtonObject.gameObject);
		LeanTween.cancel(musicButtonObject.gameObject);
		LeanTween.cancel(helpButtonObject.gameObject);
		LeanTween.cancel(creditsButtonObject.gameObject);
		if (hasQuitButton) {
			LeanTween.cancel(quitButtonObject.gameObject);
		}

		LeanTween.moveLocalX(sfxButtonObject.gameObject, sfxButtonXHome + (thisX * 1), thisDuration);
		LeanTween.moveLocalX(musicButtonObject.gameObject, musicButtonXHome + (thisX * 2), thisDuration);
		LeanTween.moveLocalX(helpButtonObject.gameObject, helpButtonXHome + (thisX * 4), thisDuration);
		LeanTween.moveLocalX(creditsButtonObject.gameObject, creditsButtonXHome + (thisX * 8), thisDuration);
		if (hasQuitButton) {
			LeanTween.moveLocalX(quitButtonObject.gameObject, quitButtonXHome + (thisX * 16), thisDuration);
		}

		LeanTween.value(sfxButtonObject.gameObject, UpdateSFXIconAlpha, lastAlpha, 0, thisDuration);
		LeanTween.value(musicButtonObject.gameObject, UpdateMusicIconAlpha, lastAlpha, 0, thisDuration);
		LeanTween.value(helpButtonObject.gameObject, UpdateHelpIconAlpha, lastAlpha, 0, thisDuration);
		LeanTween.value(creditsButtonObject.gameObject, UpdateCreditsIconAlpha, lastAlpha, 0, thisDuration);
		if (hasQuitButton) {
			LeanTween.value(quitButtonObject.gameObject, UpdateQuitIconAlpha, lastAlpha, 0, thisDuration);
		}
	}

	/// <summary>
	/// Chooses the texture from GameController.instance.musicOn. ShowMenu calls it, and so does
	/// each music press.
	/// </summary>
	private void UpdateMusicIcon(){
		if (GameController.instance.musicOn){
			musicButtonRend.material.mainTexture = musicOnIcon;
		} else{
			musicButtonRend.material.mainTexture = musicOffIcon;
		}
	}

	private void UpdateSFXIcon(){
		if (GameController.instance.sfxOn){
			sfxButtonRend.material.mainTexture = sfxOnIcon;
		} else{
			sfxButtonRend.material.mainTexture = sfxOffIcon;
		}
	}

	/// <summary>
	/// Flips the shared flag first, so both the icon and ToggleSFX receive the new value.
	/// </summary>
	public void SFXButtonPressed () {
		GameController.instance.audioController.TurnAudioObjectWithNameOn("sfxDoubleTap");
		GameController.instance.sfxOn = !GameController.instance.sfxOn;
		UpdateSFXIcon();
		GameController.instance.ToggleSFX(GameController.instance.sfxOn);
	}

	public void MusicButtonPressed () {
		GameController.instance.audioController.TurnAudioObjectWithNameOn("sfxDoubleTap");
		GameController.instance.musicOn = !GameController.instance.musicOn;
		UpdateMusicIcon();
		GameController.instance.ToggleMusic(GameController.instance.musicOn);
	}

	/// <summary>
	/// LeanTween.value calls this each step. RGB is forced to white, so any other tint on the
	/// material is replaced.
	/// </summary>
	private void UpdateSFXIconAlpha(float alpha){
		sfxButtonRend.material.color = new Color(1,1,1,alpha);
	}

	private void UpdateMusicIconAlpha(float alpha){
		musicButtonRend.material.color = new Color(1,1,1,alpha);
	}

	private void UpdateHelpIconAlpha(float alpha){
		helpButtonRend.material.color = new Color(1,1,1,alpha);
	}

	private void UpdateCreditsIconAlpha(float alpha){
		creditsButtonRend.material.color = new Color(1,1,1,alpha);
	}

	private void UpdateQuitIconAlpha(float alpha){
		quitButtonRend.material.color = new Color(1,1,1,alpha);
	}

}
