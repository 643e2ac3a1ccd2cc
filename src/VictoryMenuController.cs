/*
 * Drives a slide-out settings menu of music, sound-effect, help and optional quit buttons. Awake
 * caches each button's Renderer, and Start records each button's resting local x, decides whether
 * the quit button exists, then hides the menu instantly. ToggleMenu, ShowMenu and HideMenu first
 * cancel running tweens on the buttons. They then use LeanTween to slide the buttons between their
 * resting x and staggered offsets, fading material alpha through the Update*IconAlpha callbacks.
 * The music and sound-effect handlers flip the matching flag on GameController.instance, swap the
 * button texture and pass the new value to GameController.
 */
using UnityEngine;

// This script handles the menu for the player.

public class VictoryMenuController : MonoBehaviour {

    // Input controller object
    public InputController inputController;

    // Renderer objcets for the sign menu
    public GameObject menuButtonObject;
    public GameObject musicButtonObject;
    public GameObject sfxButtonObject;
    public GameObject helpButtonObject;
    public GameObject quitButtonObject;

    // Duration of the animation for popping stuff out
    public float menuAnimateDuration;

    // Whether the menu is out:
    public bool menuState;
    /// <summary>
    /// Overwritten in Start from the runtime platform, so the Inspector value does not last; only
    /// Windows and macOS editor or player builds get true.
    /// </summary>
    public bool hasQuitButton;

    /// <summary>
    /// Resting local x of each button, captured in Start; showing tweens back to these values and
    /// hiding tweens out to offsets from them.
    /// </summary>
    private float musicButtonXHome, sfxButtonXHome, helpButtonXHome, quitButtonXHome;
    public Texture musicOnIcon, musicOffIcon;
    public Texture sfxOnIcon, sfxOffIcon;

    void Awake()
    {
        // Renderers are cached here because Unity runs Awake before Start, and the HideMenu call
        // at the end of Start already needs them for the alpha callbacks.
        musicButtonRend = musicButtonObject.gameObject.GetComponent<Renderer>();
        sfxButtonRend = sfxButtonObject.gameObject.GetComponent<Renderer>();
        helpButtonRend = helpButtonObject.gameObject.GetComponent<Renderer>();
        quitButtonRend = quitButtonObject.gameObject.GetComponent<Renderer>();
    }

    // Use this for initialization
    void Start () {

        // menu is hidden:
        menuState = false;

        // Start side:
        musicButtonXHome = musicButtonObject.gameObject.transform.localPosition.x;
        sfxButtonXHome = sfxButtonObject.gameObject.transform.localPosition.x;
        helpButtonXHome = helpButtonObject.gameObject.transform.localPosition.x;
        quitButtonXHome = quitButtonObject.gameObject.transform.localPosition.x;

        hasQuitButton = (Application.platform == RuntimePlatform.WindowsEditor ||
            Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.OSXPlayer);

        // On other platforms the quit object is deactivated; ShowMenu applies the same rule again
        // on every open.
        quitButtonObject.gameObject.SetActive(hasQuitButton);
        
        // Unanimated hide: offset and duration are both zero, so the buttons stay at their home x
        // but are set to alpha 0.
        HideMenu(false);
    }

    // This gets called when the player hits the 'menu' button.
    public void ToggleMenu(bool animate)
    {

        // Play the sound:
        GameController.instance.audioController.TurnAudioObjectWithNameOn("sfxDoubleTap");

        // menuState is the only record of whether the menu is out; ShowMenu and HideMenu both set
        // it, so calling them directly keeps later toggles consistent.
        if (!menuState)
        {
            ShowMenu(animate);
        }
        else
        {
            HideMenu(animate);
        }
    }

    public void ShowMenu(bool animate)
    {

        // HideMenu clears this flag again.
        inputController.inAMenu = true;

        quitButtonObject.gameObject.SetActive(hasQuitButton);

        // Icons are refreshed on each open so they match the current GameController music and
        // sound flags.
        UpdateMusicIcon();
        UpdateSFXIcon();

        menuState = true;
        // animation defaults: 
        float animateTime = 0;
        float positionOffset = 0;

        if (animate)
        {
            // Animation override values:
            animateTime = menuAnimateDuration;
            // Worked case: with offset 1 the sfx, music, help and quit buttons start 1, 2, 4 and 8
            // units past home on local x. All four slide home in the same time, so farther buttons
            // move faster.
            positionOffset = 1;
        }

        // Cancelling first stops a still-running hide tween from competing with the new position
        // and alpha tweens on the same objects.
        LeanTween.cancel(sfxButtonObject.gameObject);
        LeanTween.cancel(musicButtonObject.gameObject);
        LeanTween.cancel(helpButtonObject.gameObject);
        if (hasQuitButton)
        {
            LeanTween.cancel(quitButtonObject.gameObject);
        }

        // Set the box starting positions:
        sfxButtonObject.gameObject.transform.localPosition = new Vector3(sfxButtonXHome + positionOffset,
            sfxButtonObject.gameObject.transform.localPosition.y,
            sfxButtonObject.gameObject.transform.localPosition.z);

        musicButtonObject.gameObject.transform.localPosition = new Vector3(musicButtonXHome + positionOffset * 2f,
            musicButtonObject.gameObject.transform.localPosition.y,
            musicButtonObject.gameObject.transform.localPosition.z);

        helpButtonObject.gameObject.transform.localPosition = new Vector3(helpButtonXHome + positionOffset * 4f,
            helpButtonObject.gameObject.transform.localPosition.y,
            helpButtonObject.gameObject.transform.localPosition.z);

        if (hasQuitButton)
        {
            quitButtonObject.gameObject.transform.localPosition = new Vector3(quitButtonXHome + positionOffset * 8f,
                quitButtonObject.gameObject.transform.localPosition.y,
                quitButtonObject.gameObject.transform.localPosition.z);
        }

        // Without animation the duration is 0 and the buttons were already placed at home, so
        // these tweens leave them there.
        LeanTween.moveLocalX(sfxButtonObject.gameObject, sfxButtonXHome, animateTime);
        LeanTween.moveLocalX(musicButtonObject.gameObject, musicButtonXHome, animateTime);
        LeanTween.moveLocalX(helpButtonObject.gameObject, helpButtonXHome, animateTime);
        if (hasQuitButton)
        {
            LeanTween.moveLocalX(quitButtonObject.gameObject, quitButtonXHome, animateTime);
        }

        // Animate sigils fading in, etc
        LeanTween.value(sfxButtonObject.gameObject, UpdateSFXIconAlpha, 0, 1, animateTime);
        // Alpha always starts from 0 here, even if a hide fade was interrupted partway.
        LeanTween.value(musicButtonObject.gameObject, UpdateMusicIconAlpha, 0, 1, animateTime);
        LeanTween.value(helpButtonObject.gameObject, UpdateHelpIconAlpha, 0, 1, animateTime);
        if (hasQuitButton)
        {
            LeanTween.value(quitButtonObject.gameObject, UpdateQuitIconAlpha, 0, 1, animateTime);
        }
    }

    public void HideMenu(bool animate)
    {

        inputController.inAMenu = false;

        menuState = false;
        // animation defaults: 
        float animateTime = 0;
        float positionOffset = 0;
        float startAlpha = 0;

        if (animate)
        {
            // Animation override values:
            animateTime = menuAnimateDuration / 2f;
            // Hiding takes half the show duration, and the buttons travel out to the same
            // staggered offsets that showing starts from.
            positionOffset = 1;
            // The fade starts from the sfx button's current alpha, so interrupting a show mid-fade
            // continues from that level; this one value is used for all four buttons.
            startAlpha = sfxButtonRend.material.color.a;
        }

        LeanTween.cancel(sfxButtonObject.gameObject);
        LeanTween.cancel(musicButtonObject.gameObject);
        LeanTween.cancel(helpButtonObject.gameObject);
        if (hasQuitButton)
        {
            LeanTween.cancel(quitButtonObject.gameObject);
        }

        LeanTween.moveLocalX(sfxButtonObject.gameObject, sfxButtonXHome + positionOffset, animateTime);
        LeanTween.moveLocalX(musicButtonObject.gameObject, musicButtonXHome + positionOffset * 2f, animateTime);
        LeanTween.moveLocalX(helpButtonObject.gameObject, helpButtonXHome + positionOffset * 4f, animateTime);
        if (hasQuitButton)
        {
            LeanTween.moveLocalX(quitButtonObject.gameObject, quitButtonXHome + positionOffset * 8f, animateTime);
        }

        // Animate sigils fading out, etc
        LeanTween.value(sfxButtonObject.gameObject, UpdateSFXIconAlpha, startAlpha, 0, animateTime);
        LeanTween.value(musicButtonObject.gameObject, UpdateMusicIconAlpha, startAlpha, 0, animateTime);
        LeanTween.value(helpButtonObject.gameObject, UpdateHelpIconAlpha, startAlpha, 0, animateTime);
        if (hasQuitButton)
        {
            LeanTween.value(quitButtonObject.gameObject, UpdateQuitIconAlpha, startAlpha, 0, animateTime);
        }
    }

    // Update Game ui music:

    void UpdateMusicIcon()
    {
        // updates which images are on or off
        if (GameController.instance.musicOn)
        {
            musicButtonRend.material.mainTexture = musicOnIcon;
        }
        else
        {
            musicButtonRend.material.mainTexture = musicOffIcon;
        }
    }

    void UpdateSFXIcon()
    {
        // updates which images are on or off
        if (GameController.instance.sfxOn)
        {
            sfxButtonRend.material.mainTexture = sfxOnIcon;
        }
        else
        {
            sfxButtonRend.material.mainTexture = sfxOffIcon;
        }
    }

    public void SFXButtonPressed()
    {
        // Play the sound:
        GameController.instance.audioController.TurnAudioObjectWithNameOn("sfxDoubleTap");

        // The flag is flipped before the icon update and the ToggleSFX call, so both see the new
        // state.
        GameController.instance.sfxOn = !GameController.instance.sfxOn;
        UpdateSFXIcon();
        // Now set the settings
        GameController.instance.ToggleSFX(GameController.instance.sfxOn);
    }

    public void MusicButtonPressed()
    {
        // Play the sound:
        GameController.instance.audioController.TurnAudioObjectWithNameOn("sfxDoubleTap");

        // Same order as SFXButtonPressed: flip the flag, refresh the icon, then apply it through
        // GameController.
        GameController.instance.musicOn = !GameController.instance.musicOn;
        UpdateMusicIcon();
        // Now set the settings
        GameController.instance.ToggleMusic(GameController.instance.musicOn);
    }

    /// <summary>
    /// Set in Awake; the icon and alpha methods assume it is already cached.
    /// </summary>
    private Renderer musicButtonRend;

    void UpdateSFXIconAlpha(float alpha)
    {
        // Replaces the whole material colour with white at the given alpha, so any tint is
        // cleared; used as a LeanTween.value callback.
        sfxButtonRend.material.color = new Color(1, 1, 1, alpha);
    }


    /// <summary>
    /// Set in Awake alongside the other button renderers.
    /// </summary>
    private Renderer sfxButtonRend;

    void UpdateMusicIconAlpha(float alpha)
    {
        // Driven by LeanTween.value with values between 0 and 1, or from the sfx alpha when
        // hiding.
        musicButtonRend.material.color = new Color(1, 1, 1, alpha);
    }

    private Renderer helpButtonRend;

    void UpdateHelpIconAlpha(float alpha)
    {
        helpButtonRend.material.color = new Color(1, 1, 1, alpha);
    }

    /// <summary>
    /// Cached in Awake even when hasQuitButton is false, since the quit object is only deactivated,
    /// not removed.
    /// </summary>
    private Renderer quitButtonRend;

    void UpdateQuitIconAlpha(float alpha)
    {
        quitButtonRend.material.color = new Color(1, 1, 1, alpha);
    }
}
