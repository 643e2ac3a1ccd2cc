/*
 * Plays music and sound effects requested by string key, each gated on the musicOn or sfxOn switch
 * held by GameController.instance. TurnAudioObjectWithNameOn routes music sources to a restart
 * path and effects to a one-shot path. ToggleMusic restarts the in-game track when music is on and
 * stops it otherwise.
 */
using UnityEngine;

public class AudioController : MonoBehaviour
{
    public AudioSource musicInGameMusic;
    public AudioSource musicShopMusic;
    public AudioSource sfxAddLetter;
    public AudioSource sfxDoubleTap;
    public AudioSource sfxDoubleTapSelect;
    public AudioSource sfxGameLose;
    public AudioSource sfxGameWin;
    public AudioSource sfxLower;
    public AudioSource sfxSuccess;
    public AudioSource sfxTap;
    public AudioSource sfxFart;
    public AudioSource sfxBurp;

    /// <summary>
    /// The key must match a field name exactly; unknown keys reach the default case and play
    /// nothing.
    /// </summary>
    public void TurnAudioObjectWithNameOn(string thisObject)
    {
        switch (thisObject)
        {
            case "musicInGameMusic":
                TurnMusicObjectOn(musicInGameMusic);
                break;

            case "musicShopMusic":
                TurnMusicObjectOn(musicShopMusic);
                break;

            case "sfxAddLetter":
                TurnSFXObjectOn(sfxAddLetter);
                break;

            case "sfxDoubleTap":
                TurnSFXObjectOn(sfxDoubleTap);
                break;

            case "sfxDoubleTapSelect":
                TurnSFXObjectOn(sfxDoubleTapSelect);
                break;

            case "sfxGameLose":
                TurnSFXObjectOn(sfxGameLose);
                break;

            case "sfxGameWin":
                TurnSFXObjectOn(sfxGameWin);
                break;

            case "sfxLower":
                TurnSFXObjectOn(sfxLower);
                break;

            case "sfxSuccess":
                TurnSFXObjectOn(sfxSuccess);
                break;

            case "sfxTap":
                TurnSFXObjectOn(sfxTap);
                break;

            case "sfxBurp":
                TurnSFXObjectOn(sfxBurp);
                break;

            case "sfxFart":
                TurnSFXObjectOn(sfxFart);
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Stop before Play restarts the track from its beginning even if it is already playing; with
    /// music off nothing changes, so a playing track continues.
    /// </summary>
    void TurnMusicObjectOn(AudioSource thisObject)
    {
        if (GameController.instance.musicOn) {
            thisObject.Stop();
            thisObject.Play();
        }
    }

    void TurnSFXObjectOn(AudioSource thisObject)
    {
        if (GameController.instance.sfxOn) {
            // PlayOneShot lets repeated calls overlap rather than cutting off the previous sound.
            thisObject.PlayOneShot(thisObject.clip);
        }
    }

    /// <summary>
    /// Only the in-game track is handled here; the shop music source is left untouched.
    /// </summary>
    public void ToggleMusic(){
        if (GameController.instance.musicOn) {
            musicInGameMusic.Stop();
            musicInGameMusic.Play();
        }else{
            musicInGameMusic.Stop();
        }
    }
  }
