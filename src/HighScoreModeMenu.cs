/*
 * Sets up the High Score mode menu: Start locks the play button unless the saved level is high
 * enough, otherwise shows the saved high score, then fades the screen in. The play and back
 * buttons each fade out when a fade image is set and then load scene 5 or scene 1.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class HighScoreModeMenu : MonoBehaviour 
{
	public Image fadeInOut;
	public Text highScoreDislay;
	public Text playButtonText;
	public Button playButton;
	public Text description;
	float fadeTime = 1.0f;
	/// <summary>
	/// Index into NINJALEVELS.ninjaLevels, not a level number, so that array needs at least nine
	/// entries.
	/// </summary>
	int unlockAtThisZen = 8;

	void Start() 
	{
		// && binds tighter than ||, so the mode is locked when no level is saved or when the saved
		// level is at or below the levelID of entry 8.
		if(!PlayerPrefs.HasKey("CurrentLevel") || PlayerPrefs.HasKey("CurrentLevel") && PlayerPrefs.GetInt("CurrentLevel") <= NINJALEVELS.ninjaLevels[unlockAtThisZen].levelID) {
			if(playButtonText != null && description != null && playButton != null) {
				playButtonText.text = "- Locked - ";
				playButton.interactable = false;
				description.text = " This mode is currently unavailable.\n\nTo unlock this mode you must have a Zen Level of " + NINJALEVELS.ninjaLevels[unlockAtThisZen].ninjaLevelName + " or higher.";
			}
		}else {
			if(highScoreDislay != null) {
				if(PlayerPrefs.HasKey("HSMHighScore"))	{
					highScoreDislay.text = "Current Highscore:\n" + PlayerPrefs.GetInt("HSMHighScore").ToString();
				}else {
					highScoreDislay.text = "Current Highscore:\n0";
				}
			}
		}
		
		if(fadeInOut != null) {
			fadeInOut.gameObject.SetActive(true);
			FadeInCamera();
		}
	}
	
	void FadeInCamera() 
	{	
		if(fadeInOut != null) {
			fadeInOut.DOFade(0.0f, fadeTime).OnComplete(HideFade);
		}
	}
	
	/// <summary>
	/// A buttonID of 1 starts the level once the fade completes; any other value goes back to the
	/// menu.
	/// </summary>
	void FadeOutCamera(int buttonID) 
	{	
		if(!fadeInOut.gameObject.activeInHierarchy) {
			fadeInOut.gameObject.SetActive(true);
		}
		if(fadeInOut != null) {
			if(buttonID == 1) {
				fadeInOut.DOFade(1.0f, fadeTime).OnComplete(StartLevel);
			}else {
				fadeInOut.DOFade(1.0f, fadeTime).OnComplete(BackToMenu);
			}
		}
	}
	
	void HideFade() 
	{
		if(fadeInOut != null) {
			fadeInOut.gameObject.SetActive(false);
		}
	}
	
	public void PlayLevelButton() 
	{
		int buttonId = 1;
		if(fadeInOut != null) {
			FadeOutCamera(buttonId);
		}else {
			StartLevel();
		}
	}
	
	public void BackButton() 
	{
		int buttonId = 0;
		if(fadeInOut != null) {
			FadeOutCamera(buttonId);
		}else {
			BackToMenu();
		}
	}
	
	void StartLevel() 
	{
		SceneManager.LoadScene(5);
	}
	
	void BackToMenu() 
	{
		if(SoundTrackManager.instance != null) {
			Destroy(SoundTrackManager.instance.gameObject);
		}
		SceneManager.LoadScene(1);
	}
}
