/*
 * Tracks the player's hint count in PlayerPrefs under the "Hints" key and spends one hint to
 * reveal a hidden letter of the current word. Start reads or seeds the count and shows it on
 * hintButtonText. UseAHint then reads and lowers the same stored key, so the count lives in
 * PlayerPrefs rather than in a field. Each call consults only one mode manager, the first one
 * assigned in the order arcade, high score, survival.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class HintManager : MonoBehaviour {

	public Text hintButtonText;
    /// <summary>
    /// Static, so it is shared by every HintManager; Start writes it to PlayerPrefs only when there
    /// is no stored count or no label.
    /// </summary>
    public static int startingHints = 5; //Number of starting hints user is given
    public ArcadeModeManager myArcadeModeManager;
    public HighScoreModeManager myHighScoreModeManager;
    public SurvivalModeManager mySurvivalModeManager;
    /// <summary>
    /// White at zero alpha, so the DOFade to 1 in UseAHint animates the revealed letter from
    /// invisible to fully opaque.
    /// </summary>
    Color letterHighlightColor = new Color(Color.white.r, Color.white.g, Color.white.b, 0f);
    

	// Use this for initialization
	// Sets the hintText to show user the amount of hints they have
	void Start () {

		// With both a stored count and a label, only the label is refreshed and the stored count
		// is kept.
		if(PlayerPrefs.HasKey("Hints") && hintButtonText != null){
			hintButtonText.text = "Hints(" + PlayerPrefs.GetInt("Hints") + ")";	
		} else {
			if(hintButtonText != null){
				PlayerPrefs.SetInt("Hints", startingHints);
				hintButtonText.text = "Hints(" + PlayerPrefs.GetInt("Hints") + ")";
			} else {
				// Without a label, the count is reset to startingHints even if a value was already
				// stored.
				PlayerPrefs.SetInt("Hints", startingHints);
			}
		}
	}

	// Takes a hint away from the user and provides them with the respective letter when they hit the hint button
    public void UseAHint()
    {
        // A missing key or a count of zero makes the whole call do nothing.
        if (PlayerPrefs.HasKey("Hints") && PlayerPrefs.GetInt("Hints") > 0)
        {
            if (myArcadeModeManager != null)
            {
                foreach (GameObject iter in myArcadeModeManager.wordUI)
                {
                    // Slots are checked in order, and the first inactive slot stops the scan, so
                    // slots after it are never considered.
                    if(!iter.activeInHierarchy)
                    {
                        break;
                    }
                    // A slot qualifies when it is active but its first child, the letter text, is
                    // still hidden. The break after revealing it limits each call to one letter
                    // and one hint.
                    if (iter.activeInHierarchy && iter.transform.GetChild(0).gameObject != null && !iter.transform.GetChild(0).gameObject.activeInHierarchy)
                    {
                        Text thisText = iter.transform.GetChild(0).gameObject.GetComponent<Text>();
                        thisText.color = letterHighlightColor;
                        thisText.gameObject.SetActive(true);
                        thisText.DOFade(1f, 0.5f);
                        // A hint is spent only when a letter was revealed; if every visible letter
                        // is already shown, the count is unchanged.
                        PlayerPrefs.SetInt("Hints", (PlayerPrefs.GetInt("Hints") - 1));
                        if (hintButtonText != null)
                        {
                            hintButtonText.text = "Hints(" + PlayerPrefs.GetInt("Hints") + ")";
                        }

                        break;
                    }
                }
            } else if (myHighScoreModeManager != null)
            {
                foreach (GameObject iter in myHighScoreModeManager.wordUI)
                {
                    if (!iter.activeInHierarchy)
                    {
                        break;
                    }
                    if (iter.activeInHierarchy && iter.transform.GetChild(0).gameObject != null && !iter.transform.GetChild(0).gameObject.activeInHierarchy)
                    {
                        Text thisText = iter.transform.GetChild(0).gameObject.GetComponent<Text>();
                        thisText.color = letterHighlightColor;
                        thisText.gameObject.SetActive(true);
                        thisText.DOFade(1f, 0.5f);
                        PlayerPrefs.SetInt("Hints", (PlayerPrefs.GetInt("Hints") - 1));
                        if (hintButtonText != null)
                        {
                            hintButtonText.text = "Hints(" + PlayerPrefs.GetInt("Hints") + ")";
                        }

                        break;
                    }
                }
            } else if (mySurvivalModeManager != null)
            {
                foreach (GameObject iter in mySurvivalModeManager.wordUI)
                {
                    if (!iter.activeInHierarchy)
                    {
                        break;
                    }
                    if (iter.activeInHierarchy && iter.transform.GetChild(0).gameObject != null && !iter.transform.GetChild(0).gameObject.activeInHierarchy)
                    {
                        Text thisText = iter.transform.GetChild(0).gameObject.GetComponent<Text>();
                        thisText.color = letterHighlightColor;
                        thisText.gameObject.SetActive(true);
                        thisText.DOFade(1f, 0.5f);
                        PlayerPrefs.SetInt("Hints", (PlayerPrefs.GetInt("Hints") - 1));
                        if (hintButtonText != null)
                        {
                            hintButtonText.text = "Hints(" + PlayerPrefs.GetInt("Hints") + ")";
                        }

                        break;
                    }
                }
            }
        }
    }
}
