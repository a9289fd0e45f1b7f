/*
 * Runs one arcade level: it reads the saved level number, picks that level's settings from
 * NINJALEVELS, and builds the progress markers, the row of letter tiles, a WordCannon and a bottom
 * wall. Control passes through a chain of tweens and coroutines: SetupLevel, then the fade-in,
 * IntroMenu, CreateTheWord, UpdateTheUI and WaitToFireLetters. Each sliced letter comes back
 * through LetterHasBeenSliced, which leads to CorrectAnswer or WrongAnswer, then ResetTheWord.
 * ResetTheWord either starts the next word or calls LevelComplete. PlayerPrefs holds the running
 * totals, the longest word and the next level number across scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class ArcadeModeManager : MonoBehaviour {

	public GameObject wordFieldUI;
	/// <summary>
	/// Filled in SetupLevel from the children of wordFieldUI, in hierarchy order; index i shows
	/// letter i of the current word.
	/// </summary>
	public List<GameObject> wordUI = new List<GameObject> (); 	//This is the word display UI
	/// <summary>
	/// Number of tiles under wordFieldUI, which caps the word length and sizes the cannon and slice
	/// effects.
	/// </summary>
	private int totalCharactersToUse;
	private WordCannon wordCannon;

	public GameObject flyingLetter;


	public Color fadedTextColor;
	public Color collectedTextColor;

	public WordSlice wordSlice;

	private string currentWord;
	private List<string> currentSlicedLetters = new List<string> ();

	public GameObject letterSliceParticle;

	public Text wrongAnswerDisplay;
	private Vector2 wrongAnswerDisplayStartPos;

	public GameObject correctWordEffect;

	//Tile Colors in Arcade Mode
	public Color letterTileNormal;
	public Color letterTileHighlighted;

	public GameObject amountOfWordsOnScreenGrid;
	public GameObject wordAmountDisplay;
	/// <summary>
	/// One marker per word in the level; marker i is lit when the i-th correct word is scored.
	/// </summary>
	private List<GameObject> amountofWords = new List<GameObject>();
	/// <summary>
	/// Words the level will show in total.
	/// </summary>
	private int amountOfWordsInt;
	/// <summary>
	/// Correct words needed to pass, taken as a share of amountOfWordsInt and never less than 1.
	/// </summary>
	private int amountOfWordsToComplete;
	private int currentCorrectWords;

	/// <summary>
	/// Counts words shown so far; it is raised before each word is drawn, so the first word is 1.
	/// </summary>
	private int currentWordIndex;
	public Text wordCounter;

	private int levelNumber;
	public Text levelNumberDisplay;
	public Text ninjaLevelDisplay;

	public Image fadeInOut;
	private float fadeTime = 1;

	/*This block is about displaying the level number on screen before the level starts*/
	public Transform introOutroLevelText;
	public Transform introOutroLevelNumberAndFinishText;
	/// <summary>
	/// Holds the children of introOutroLevelText first, then those of
	/// introOutroLevelNumberAndFinishText; one tile per character of the intro and outro text.
	/// </summary>
	private List<RectTransform> introOutroLevelTextList = new List<RectTransform>();

	public RectTransform endOfLevelStats;
	public Text statsTotalWords;
	public Text statsCorrectWords;
	public Text statsWrongWords;
	public Text statsLongestWord;
	private string longestWord = string.Empty;
	public AudioClip correctAnswerSound;
	public Sprite perfectScoreImage;
	public Sprite newZenUnlockedImaged;
	public Image newZenOrPerfectScoreDisplay;

	private int playerNinjaLevelID;
	
	private void Start () 
	{
		// Shows the fade image so the scene starts covered; SetupLevel then fades it out.
		if (fadeInOut != null)
		{
			fadeInOut.gameObject.SetActive (true);
		} 

		SetupLevel ();
	}

	private void SetupLevel()
	{
		if (PlayerPrefs.HasKey ("CurrentLevel"))
		{
			levelNumber = PlayerPrefs.GetInt ("CurrentLevel");
		} 
		else 
		{
			levelNumber = 1;
		}

		// Takes the first entry in table order whose levelID is below the current level number; if
		// no entry matches, the ID stays 0.
		for (int i = 0; i < NINJALEVELS.ninjaLevels.Length; i++) 
		{
			if (levelNumber > NINJALEVELS.ninjaLevels [i].levelID) 
			{
				playerNinjaLevelID = i;
				break;
			}				
		}

		if (levelNumberDisplay != null) 
		{
			levelNumberDisplay.text = "Level " + levelNumber;
		}

		if (ninjaLevelDisplay != null) 
		{
			ninjaLevelDisplay.text = NINJALEVELS.ninjaLevels [playerNinjaLevelID].ninjaLevelName;
		}


		if (amountOfWordsOnScreenGrid != null && wordAmountDisplay != null)
		{
			// Example: a 10-word roll with percentageToComplete 60 needs 6 correct words, while a
			// 1-word roll at 50 gives 0.5, which is raised to 1.
			float randomAmountOfWordsOnScreen = Random.Range (NINJALEVELS.ninjaLevels [playerNinjaLevelID].minWordsToComplete, NINJALEVELS.ninjaLevels [playerNinjaLevelID].maxWordsToComplete);
			float percentWordsToComplete = ((randomAmountOfWordsOnScreen / 100f) * NINJALEVELS.ninjaLevels [playerNinjaLevelID].percentageToComplete);

			if (percentWordsToComplete < 1) 
			{
				percentWordsToComplete = 1;
			}

			amountOfWordsInt = (int)randomAmountOfWordsOnScreen;
			amountOfWordsToComplete = (int)percentWordsToComplete;

			for (int i = 0; i < amountOfWordsInt; i++) 
			{
				amountofWords.Add (Instantiate (wordAmountDisplay));
				amountofWords [i].transform.SetParent (amountOfWordsOnScreenGrid.transform, false);

				// The first amountOfWordsToComplete markers are solid and the rest are drawn at
				// quarter alpha, so the player can see how many words are required.
				if (i < amountOfWordsToComplete) 
				{
					amountofWords [i].GetComponent<Image> ().color = letterTileNormal;
				} 
				else 
				{
					amountofWords [i].GetComponent<Image> ().color = new Color (letterTileNormal.r, letterTileNormal.g, letterTileNormal.b, 0.25f);
				}
			}
		}

		foreach (Transform letter in wordFieldUI.transform)  
		{
			totalCharactersToUse++;
			wordUI.Add(letter.gameObject);
		}

		wordCannon = gameObject.AddComponent<WordCannon> ();
		wordCannon.flyingLetterPrefab = flyingLetter;
		wordCannon.totalLetters = totalCharactersToUse;

		if (wordSlice != null && letterSliceParticle != null) 
		{
			// One particle instance per tile, so every letter of the longest word that fits can
			// have its own slice effect.
			for (int i = 0; i < totalCharactersToUse; i++) 
			{
				wordSlice.letterSliceEffect.Add (Instantiate (letterSliceParticle));
			}
		}

		//Setup a wall for the letters to hit at the bottom.
		GameObject wall = new GameObject ();
		// The wall receives a reference to this manager, and its 30 by 1 by 30 box at y = -7 sits
		// below the play area to catch letters that fall.
		HitTheWall hitTheWall = wall.AddComponent<HitTheWall> ();
		hitTheWall.arcadeModeManager = transform.GetComponent<ArcadeModeManager> ();
		wall.name = "Bottom Wall";
		wall.transform.position = new Vector3 (0, -7, 0);
		BoxCollider boxCollider = wall.AddComponent<BoxCollider> ();

		boxCollider.size = new Vector3 (30, 1, 30);

		if (wrongAnswerDisplay != null) 
		{
			// Saved so that HideWrongAnswerDisplay can put the label back after its drift tween.
			wrongAnswerDisplayStartPos = wrongAnswerDisplay.GetComponent<RectTransform> ().position;
		}

		foreach (Transform level in introOutroLevelText) 
		{
			if (level.GetComponent<RectTransform>() != null) 
			{
				introOutroLevelTextList.Add (level.GetComponent<RectTransform>());
			}
		}

		foreach (Transform level in introOutroLevelNumberAndFinishText) 
		{
			if (level.GetComponent<RectTransform>() != null) 
			{
				introOutroLevelTextList.Add (level.GetComponent<RectTransform>());
			}
		}

		// With a fade image the intro starts when the fade-in completes, through HideFade; without
		// one it starts at once.
		if (fadeInOut != null) 
		{
			FadeInCamera ();
		} 
		else 
		{
			StartCoroutine (IntroMenu ());
		}
	}

	private void FadeInCamera()
	{
		if (fadeInOut != null) 
		{
			fadeInOut.DOFade (0, fadeTime).OnComplete(HideFade);
		}
	}

	private void FadeOutCamera()
	{
		if (!fadeInOut.gameObject.activeInHierarchy)
		{
			fadeInOut.gameObject.SetActive (true);
		}
		
		if (fadeInOut != null) 
		{
			fadeInOut.DOFade (1, fadeTime).OnComplete(LoadLevelSelect);
		}
	}

	private void HideFade()
	{
		if (fadeInOut != null) 
		{
			fadeInOut.gameObject.SetActive (false);
		}

		StartCoroutine (IntroMenu ());
	}

	private IEnumerator IntroMenu()
	{
		if (introOutroLevelTextList.Count > 0) 
		{
			// The level number is added to the string, so "LEVEL12" needs 7 intro tiles and one
			// tile per character must exist.
			string introDiplayString = ("LEVEL" + levelNumber);
			string[] introDisplayStringArray = new string[introDiplayString.Length];

			for (int i = 0; i < introDiplayString.Length; i++)
			{
				introDisplayStringArray [i] = introDiplayString [i].ToString ();
			}

			for (int i = 0; i < introDisplayStringArray.Length; i++)
			{
				introOutroLevelTextList [i].transform.GetChild (0).GetComponent<Text> ().text = introDisplayStringArray [i];
				introOutroLevelTextList [i].gameObject.SetActive (true);
			}

			for (int i = 0; i < introDisplayStringArray.Length; i++)
			{
				// Tiles flip back to a zero rotation one after another, 0.05 s apart, hold for 2
				// s, then turn to 90 degrees on Y so they are edge-on again.
				introOutroLevelTextList [i].DORotate (new Vector3 (0,0,0), 0.5f);
				yield return new WaitForSeconds (0.05f);
			}

			yield return new WaitForSeconds (2);

			for (int i = 0; i < introDisplayStringArray.Length; i++)
			{
				introOutroLevelTextList [i].DORotate (new Vector3 (0,90,0), 0.5f);
				yield return new WaitForSeconds (0.05f);
			}

			yield return new WaitForSeconds (1);

			foreach (Transform iolt in introOutroLevelTextList) 
			{
				if (iolt.gameObject.activeInHierarchy) 
				{
					iolt.gameObject.SetActive (false);
				}
			}

			CreateTheWord ();
		} 
		else 
		{
			CreateTheWord ();
		}
	}

	private void CreateTheWord()
	{
		// Picks one of the level's dictionary IDs at random, then a random word from that
		// dictionary.
		int randomDictionary = Random.Range (0, NINJALEVELS.ninjaLevels [playerNinjaLevelID].dictionaryID.Length);
		int getDictionary = NINJALEVELS.ninjaLevels [playerNinjaLevelID].dictionaryID [randomDictionary];

		int randomWord = Random.Range (0, NINJALEVELS.theDictionary [getDictionary].Length);
		currentWord =  NINJALEVELS.theDictionary [getDictionary] [randomWord];

		// Draws again until the word fits the tile row, so the level's dictionaries must hold at
		// least one word no longer than totalCharactersToUse.
		while (currentWord.Length > totalCharactersToUse)
		{
			randomDictionary = Random.Range (0, NINJALEVELS.ninjaLevels [playerNinjaLevelID].dictionaryID.Length);
			getDictionary = NINJALEVELS.ninjaLevels [playerNinjaLevelID].dictionaryID [randomDictionary];

			randomWord = Random.Range (0, NINJALEVELS.theDictionary [getDictionary].Length);
			currentWord =  NINJALEVELS.theDictionary [getDictionary] [randomWord];
		}			


		string[] arrayLetters = new string[currentWord.Length];

		for (int i = 0; i < currentWord.Length; i++) 
		{
			arrayLetters [i] = currentWord [i].ToString ();
			// The cannon gets the letters in word order; PrepareTheLetters later works from this
			// list.
			wordCannon.theCurrentLetters.Add (arrayLetters [i]);
		}

		StartCoroutine (UpdateTheUI (arrayLetters));

	}

	private IEnumerator UpdateTheUI(string[] letters)
	{
		currentWordIndex++;
		wordCounter.text = (currentWordIndex + "/" + amountOfWordsInt);
			
		// Every tile is reset and hidden first, so tiles left over from a longer previous word do
		// not stay on screen.
		foreach (GameObject letter in wordUI) 
		{
			letter.GetComponent<Image> ().color = letterTileNormal;
			letter.SetActive (false); 
		}


		for (int i = 0; i < letters.Length; i++) 
		{
			// Each tile is set edge-on at -90 degrees on Y, so the later rotation to zero flips it
			// into view.
			wordUI [i].GetComponent<RectTransform> ().localRotation = Quaternion.Euler ( new Vector3 (0, -90, 0));
			wordUI [i].SetActive (true);
			wordUI [i].transform.GetChild (0).GetComponent<Text> ().text = letters [i];
			wordUI [i].transform.GetChild (0).GetComponent<Text> ().color = fadedTextColor;
	
			if (i == 0) 
			{
				wordUI [i].transform.GetChild (0).gameObject.SetActive (true);
			} 
			else 
			{
				// After the first letter, which is always visible, a letter is shown only when a 0
				// to 99 roll is above percentageOfLettersToReveal. For example, a setting of 70
				// shows a letter on 29 of the 100 rolls, so a higher setting hides more letters.
				int random = Random.Range (0, 100);

				if (random > NINJALEVELS.ninjaLevels [playerNinjaLevelID].percentageOfLettersToReveal) 
				{
					wordUI [i].transform.GetChild (0).gameObject.SetActive (true);
				} 
				else 
				{
					wordUI [i].transform.GetChild (0).gameObject.SetActive (false);
				}					
			}
		}

		yield return new WaitForSeconds (0.2f);

		for (int i = 0; i < letters.Length; i++) 
		{
			wordUI [i].GetComponent<RectTransform> ().DORotate (new Vector3(0, 0, 0), 0.5f);
			wordUI [i].SetActive (true);
			yield return new WaitForSeconds (0.05f);
		}

		StartCoroutine (WaitToFireLetters ());
	}

	private IEnumerator WaitToFireLetters()
	{
		yield return new WaitForSeconds (1);
		// The slice count is cleared before PrepareTheLetters, with one second before preparing
		// and one before firing.
		wordSlice.numberOfLettersSliced = 0;
		wordCannon.PrepareTheLetters ();
		yield return new WaitForSeconds (1);
		wordCannon.FireTheLetters ();
	}


	/// <summary>
	/// Moves the sliced glyph to the hit point at triple size, then tweens it back into its tile
	/// over 1.2 s.
	/// </summary>
	public void LetterHasBeenSliced(string slicedLetter, int characterInWord, Vector2 hitPostion, int comboMultiplier)
	{
		currentSlicedLetters.Add (slicedLetter);
		wordUI [characterInWord].transform.GetChild (0).GetComponent<Text> ().text = slicedLetter;
		wordUI [characterInWord].transform.GetChild (0).GetComponent<Text> ().color = collectedTextColor;
		wordUI [characterInWord].transform.GetChild (0).gameObject.SetActive (true);
		wordUI [characterInWord].transform.GetChild (0).GetComponent<Text> ().fontStyle = FontStyle.Bold;

		wordUI [characterInWord].transform.GetChild (0).GetComponent<RectTransform> ().localScale = new Vector2 (3, 3);
		wordUI [characterInWord].transform.GetChild (0).GetComponent<RectTransform> ().position = hitPostion;
		wordUI [characterInWord].transform.GetChild (0).GetComponent<RectTransform> ().DOMove (wordUI [characterInWord].GetComponent<RectTransform> ().position, 1.2f).SetEase (Ease.InOutQuart);
		wordUI [characterInWord].transform.GetChild (0).GetComponent<RectTransform> ().DOScale (1f, 1.2f);

		// The word is judged only when the slice lands on the last position. It is rebuilt from
		// the letters in the order they were sliced, so slicing C, A, T for "CAT" passes and C, T,
		// A does not.
		if (characterInWord == currentWord.Length - 1) 
		{
			string theWord = string.Empty;
			for (int i = 0; i < currentWord.Length; i++) 
			{
				theWord += currentSlicedLetters [i];
			}

			if (theWord == currentWord) 
			{
				StartCoroutine (CorrectAnswer ());
			} 
			else 
			{
				StartCoroutine (WrongAnswer (1f));
			}
		}
	}

	private IEnumerator CorrectAnswer()
	{
		// The running total is kept in PlayerPrefs across levels; the first correct word creates
		// the key with a value of 1.
		if (PlayerPrefs.HasKey ("TotalCorrectWords"))
		{
			PlayerPrefs.SetInt ("TotalCorrectWords", PlayerPrefs.GetInt ("TotalCorrectWords") + 1);
		} 
		else 
		{
			PlayerPrefs.SetInt ("TotalCorrectWords", 1);
		}

		yield return new WaitForSeconds (2);

		if (correctWordEffect != null) 
		{
			correctWordEffect.SetActive (true);
		}

		if (correctAnswerSound != null) 
		{
			transform.GetComponent<AudioSource> ().PlayOneShot (correctAnswerSound);
		}

		// Active tiles run from index 0 in word order, so the loop stops at the first hidden tile
		// and lights only the word's tiles.
		foreach (GameObject letter in wordUI) 
		{
			if (letter.activeInHierarchy) 
			{
				letter.GetComponent<Image> ().color = letterTileHighlighted;
				letter.transform.GetChild (0).GetComponent<Text> ().color = Color.white;
			} 
			else 
			{
				break;
			}
		}

		// The index check keeps currentCorrectWords from going past the last marker.
		if (currentCorrectWords <= amountofWords.Count - 1) 
		{
			amountofWords [currentCorrectWords].GetComponent<Image> ().DOColor (letterTileHighlighted, 0.5f);
		}

		currentCorrectWords++;

		if (currentWord.Length > longestWord.Length) 
		{
			longestWord = currentWord;
		}

		StartCoroutine (ResetTheWord());
	}


	/// <summary>
	/// Public and takes a delay, unlike CorrectAnswer; the label drifts 5 right and 20 up over 2.25
	/// s, then hides and returns to its start position.
	/// </summary>
	public IEnumerator WrongAnswer(float waitTime)
	{
		if (PlayerPrefs.HasKey ("TotalIncorrectWords"))
		{
			PlayerPrefs.SetInt ("TotalIncorrectWords", PlayerPrefs.GetInt ("TotalIncorrectWords") + 1);
		} 
		else 
		{
			PlayerPrefs.SetInt ("TotalIncorrectWords", 1);
		}

		yield return new WaitForSeconds (waitTime);

		if (wrongAnswerDisplay != null) 
		{
			wrongAnswerDisplay.text = ("Wrong Answer" + "\n - " + currentWord);
			wrongAnswerDisplay.gameObject.SetActive (true);
			wrongAnswerDisplay.GetComponent<RectTransform> ().DOMove (new Vector2(wrongAnswerDisplay.GetComponent<RectTransform> ().position.x + 5, wrongAnswerDisplay.GetComponent<RectTransform> ().position.y + 20), 2.25f).OnComplete(HideWrongAnswerDisplay);
		}

		StartCoroutine (ResetTheWord());

	}

	private void HideWrongAnswerDisplay()
	{
		wrongAnswerDisplay.gameObject.SetActive (false);
		wrongAnswerDisplay.GetComponent<RectTransform> ().position = wrongAnswerDisplayStartPos;
	}

	private IEnumerator ResetTheWord()
	{
		// Both cannons and slices are reset before the next word is drawn.
		wordCannon.ResetWordCannonVariables ();

		// The first branch runs only after the last word, when the level is passed, this is not
		// the first ninja level, and the level number has reached the previous entry's levelID.
		// Otherwise, getting every word correct shows the perfect-score image.
		if (playerNinjaLevelID - 1 >= 0 && currentWordIndex >= amountOfWordsInt && currentCorrectWords >= amountOfWordsToComplete && levelNumber >= NINJALEVELS.ninjaLevels [playerNinjaLevelID - 1].levelID && newZenUnlockedImaged != null && newZenOrPerfectScoreDisplay != null) 
		{
			newZenOrPerfectScoreDisplay.sprite = newZenUnlockedImaged;
			newZenOrPerfectScoreDisplay.gameObject.SetActive (true);
			newZenOrPerfectScoreDisplay.transform.GetComponent<RectTransform> ().DOScale (1, 1).SetEase (Ease.OutBounce);
		} 
		else if (currentCorrectWords >= amountOfWordsInt && perfectScoreImage != null && newZenOrPerfectScoreDisplay != null)
		{
			newZenOrPerfectScoreDisplay.sprite = perfectScoreImage;
			newZenOrPerfectScoreDisplay.gameObject.SetActive (true);
			newZenOrPerfectScoreDisplay.transform.GetComponent<RectTransform> ().DOScale (1, 1).SetEase (Ease.OutBounce);
		}

		yield return new WaitForSeconds (1);

		currentSlicedLetters.Clear ();
		wordSlice.ResetWordSliceVariables ();

		foreach (GameObject thisWordUI in wordUI) 
		{
			thisWordUI.transform.GetChild (0).GetComponent<Text> ().fontStyle = FontStyle.Normal;
			// The sliced glyph was moved to the hit point and scaled, so its local position is
			// reset here before the tile is reused.
			thisWordUI.transform.GetChild (0).GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0, 0);
			thisWordUI.SetActive (false);
		}

		yield return new WaitForSeconds (1);

		if (correctWordEffect != null) 
		{
			correctWordEffect.SetActive (false);
		}

		// currentWordIndex counts words shown, so the level ends once the last word has been
		// answered.
		if (currentWordIndex >= amountOfWordsInt) 
		{
			StartCoroutine (LevelComplete());
		} 
		else 
		{
			CreateTheWord ();
		}

	}

	private IEnumerator LevelComplete()
	{
		// The saved level moves on only when the pass mark was reached; a failed level is replayed
		// the next time.
		if (currentCorrectWords >= amountOfWordsToComplete) 
		{
			PlayerPrefs.SetInt ("CurrentLevel", (levelNumber + 1));
		}

		if (PlayerPrefs.HasKey ("LongestWord"))
		{
			// Only a longer word replaces the stored longest word; the first finished level
			// creates the key.
			if (longestWord.Length > PlayerPrefs.GetString ("LongestWord").Length) 
			{
				PlayerPrefs.SetString ("LongestWord", longestWord);
			}
		} 
		else 
		{
			PlayerPrefs.SetString ("LongestWord", longestWord);
		}

		if (newZenOrPerfectScoreDisplay.gameObject.activeInHierarchy)
		{
			newZenOrPerfectScoreDisplay.DOFade (0, 0.5f);
		}

		if (introOutroLevelTextList.Count > 0) 
		{
			string introDiplayString = string.Empty;

			if (currentCorrectWords >= amountOfWordsToComplete)
			{
				// These strings have 13 and 11 characters, so the tile list must hold at least 13
				// entries.
				introDiplayString = "LEVELCOMPLETE";
			} 
			else 
			{
				introDiplayString = "LEVELFAILED";	
			}

			string[] introDisplayStringArray = new string[introDiplayString.Length];

			for (int i = 0; i < introDiplayString.Length; i++)
			{
				introDisplayStringArray [i] = introDiplayString [i].ToString ();
			}

			for (int i = 0; i < introDisplayStringArray.Length; i++)
			{
				introOutroLevelTextList [i].transform.GetChild (0).GetComponent<Text> ().text = introDisplayStringArray [i];
				introOutroLevelTextList [i].gameObject.SetActive (true);
			}

			for (int i = 0; i < introDisplayStringArray.Length; i++)
			{
				introOutroLevelTextList [i].DORotate (new Vector3 (0,0,0), 0.5f);
				yield return new WaitForSeconds (0.05f);
			}

			yield return new WaitForSeconds (2);

			if (newZenOrPerfectScoreDisplay.gameObject.activeInHierarchy)
			{
				newZenOrPerfectScoreDisplay.gameObject.SetActive (false);
			}

			// Hides both tile parents once the outro has been shown.
			introOutroLevelText.gameObject.SetActive (false);
			introOutroLevelNumberAndFinishText.gameObject.SetActive (false);
		}

		// A passed level opens the stats panel when there is one and waits for ContinueButton; a
		// failed level leaves for level select at once.
		if (currentCorrectWords >= amountOfWordsToComplete) 
		{
			if (endOfLevelStats != null) 
			{
				ShowStatistics ();
			} 
			else if (fadeInOut != null)
			{
				FadeOutCamera ();
			} 
			else 
			{
				LoadLevelSelect ();
			}
		} 
		else 
		{
			if (fadeInOut != null)
			{
				FadeOutCamera ();
			} 
			else 
			{
				LoadLevelSelect ();
			}
		}
	}

	private void ShowStatistics()
	{
		if (statsTotalWords != null) 
		{
			statsTotalWords.text = (amountOfWordsInt.ToString ());
		}

		if (statsCorrectWords != null) 
		{
			statsCorrectWords.text = (currentCorrectWords.ToString());
		}

		if (statsWrongWords != null) 
		{
			// Counts every word that was not correct as wrong, based on the planned word total.
			statsWrongWords.text = ((amountOfWordsInt - currentCorrectWords).ToString());
		}

		if (statsLongestWord != null) 
		{
			statsLongestWord.text = longestWord;
		}

		endOfLevelStats.gameObject.SetActive (true);
		endOfLevelStats.DORotate (new Vector3 (0,0,0), 1).SetEase (Ease.OutBounce);
	}

	/// <summary>
	/// Leaves for level select, using the fade-out when a fade image exists; the fade's completion
	/// callback loads the scene.
	/// </summary>
	public void ContinueButton()
	{
		if (fadeInOut != null)
		{
			FadeOutCamera ();
		} 
		else 
		{
			LoadLevelSelect ();
		}
	}

	private void LoadLevelSelect()
	{
		// Loads the scene at build index 2.
		SceneManager.LoadScene (2);
	}

}
