/*
 * Sets up the survival mode menu. If the saved CurrentLevel is not above the levelID of
 * NINJALEVELS.ninjaLevels[5], it locks the play button and explains the requirement; otherwise it
 * shows the saved top score. The Play and Back buttons each fade the overlay to full alpha, then
 * load scene 7 or scene 1. Without an overlay, the scene loads at once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class SurvivalModeMenu : MonoBehaviour {

    public Image fadeInOut;
    private float fadeTime = 1.0f;
    public Text highScoreDislay;

    public Text playButtonText;
    public Button playButton;

    public Text description;

    /// <summary>
    /// Index into NINJALEVELS.ninjaLevels; that entry's levelID and name define the unlock
    /// requirement.
    /// </summary>
    private int unlockAtThisZen = 5;

    // Use this for initialization
    void Start () {
        // The menu is locked when CurrentLevel is not saved, or when it is at or below the unlock
        // levelID. Unlocking needs a strictly greater value.
        if (!PlayerPrefs.HasKey("CurrentLevel") || (PlayerPrefs.HasKey("CurrentLevel") & PlayerPrefs.GetInt("CurrentLevel") <= NINJALEVELS.ninjaLevels[unlockAtThisZen].levelID))
        {
            if (playButtonText != null & description != null & playButton != null)
            {
                playButtonText.text = "- Locked - ";
                playButton.interactable = false;
                description.text = " This mode is currently unavailable.\n\nTo unlock this mode you must have a Zen Level of " + NINJALEVELS.ninjaLevels[unlockAtThisZen].ninjaLevelName + " or higher.";
            }
        }
        else
        {
            if (highScoreDislay != null)
            {
                if (PlayerPrefs.HasKey("SMHighScore"))
                {
                    highScoreDislay.text = "Current Top Score:\n" + PlayerPrefs.GetInt("SMHighScore");
                }
                else
                {
                    highScoreDislay.text = "Current Top Score:\n0";
                }
            }
        }

        if (fadeInOut != null)
        {
            fadeInOut.gameObject.SetActive(true);
            FadeInCamera();
        }
    }

    private void FadeInCamera()
    {
        if (fadeInOut != null)
        {
            fadeInOut.DOFade(0, fadeTime).OnComplete(HideFade);
        }
    }

    private void FadeOutCamera(int buttonID)
    {
        if (!fadeInOut.gameObject.activeInHierarchy)
        {
            fadeInOut.gameObject.SetActive(true);
        }
        if (fadeInOut != null)
        {
            // A buttonID of 1 leads to StartLevel; any other value leads to BackToMenu.
            if (buttonID == 1)
            {
                fadeInOut.DOFade(1, fadeTime).OnComplete(StartLevel);
            }
            else
            {
                fadeInOut.DOFade(1, fadeTime).OnComplete(BackToMenu);
            }

        }
    }

    private void HideFade()
    {
        if (fadeInOut != null)
        {
            fadeInOut.gameObject.SetActive(false);
        }
    }

    public void PlayLevelButton()
    {
        int buttonId = 1;
        if (fadeInOut != null)
        {
            FadeOutCamera(buttonId);
        }
        else
        {
            StartLevel();
        }
    }

    public void BackButton()
    {
        int buttonId = 0;
        if (fadeInOut != null)
        {
            FadeOutCamera(buttonId);
        }
        else
        {
            BackToMenu();
        }
    }

    private void StartLevel()
    {
        SceneManager.LoadScene(7);
    }

    private void BackToMenu()
    {
        // Only when a SoundTrackManager instance exists is its whole GameObject destroyed before
        // scene 1 loads.
        if (SoundTrackManager.instance != null)
        {
            Destroy(SoundTrackManager.instance.gameObject);
        }
        SceneManager.LoadScene(1);
    }

}
