using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The brain of High Score mode.
/// 
/// As the name implies the goal is swing at as many words as possible in the
/// allotted timne to see how high a score can be reached.
/// </summary>
public class HighScoreModeManager : MonoBehaviour 
{
	/// <summary>
	/// The WordField UI in the scene.
	/// </summary>
	public GameObject wordFieldUI;
	
	/// <summary>
	/// Total number of letters I'm going to use for each word.
	/// </summary>
	int totalCharactersToUse = 0;
	
	/// <summary>
	/// The word cannon.
	/// </summary>
	WordCannon wordCannon;
	
	/// <summary>
	/// The flying letter.
	/// </summary>
	public GameObject flyingLetter;
	
	/// <summary>
	/// Off color for letters.
	/// </summary>
	public Color fadedTextColor;
	
	/// <summary>
	/// Color for sliced letter.
	/// </summary>
	public Color collectedTextColor;
	
	/// <summary>
	/// Color to highlight a wrong answer.
	/// </summary>
	public Color wrongAnswerColor;
	
	/// <summary>
	/// Script for slicing things.
	/// </summary>
	public WordSlice wordSlice;
	
	/// <summary>
	/// The UI tiles for the words.
	/// </summary>
	public List<GameObject> wordUI = new List<GameObject>();
	
	/// <summary>
	/// Current word found in dictionary for ninja level.
	/// </summary>
	string currentWord;
	
	/// <summary>
	/// List of sliced letters from current word.
	/// </summary>
	List<string> currentSlicedLetters = new List<string>();
	
	/// <summary>
	/// The letter slice effect.
	/// </summary>
	public GameObject letterSliceParticle;
	
	/// <summary>
	/// Display score bonus with execution.
	/// </summary>
	public Text plusScoreDisplay;
	
	/// <summary>
	/// Start position of the plus score display.
	/// </summary>
	Vector2 plusScoreDisplayStartPos;

	/// <summary>
	/// The correct word effect.
	/// </summary>
	public GameObject correctWordEffect;
	
	/// <summary>
	/// Color for letter tile.
	/// </summary>
	public Color letterTileNormal;
	
	/// <summary>
	/// Color for letter tile's highlight.
	/// </summary>
	public Color letterTileHighlighted;
	
	/// <summary>
	/// Displays the countdown timer.
	/// </summary>
	public Text wordCounter;
	
	/// <summary>
	/// Display score.
	/// </summary>
	public Text scoreCounter;

	/// <summary>
	/// High the score display.
	/// </summary>
	public Text highScoreDisplay;
	
	/// <summary>
	/// Displays the ninja level name.
	/// </summary>
	public Text ninjaLevelDisplay;
	
	/// <summary>
	/// Use for fading in and out during intros and outros.
	/// </summary>
	public Image fadeInOut;
	
	/// <summary>
	/// Use for displaying level intro text.
	/// </summary>
	public Transform introOutroLevelText;
	
	/// <summary>
	/// Use for displaying level intro text.
	/// </summary>
	public Transform introOutroLevelNumberAndFinishText;
	
	/// <summary>
	/// List of intro/outro text objects.
	/// </summary>
	List<RectTransform> introOutroLevelTextList = new List<RectTransform>();
	
	/// <summary>
	/// The end of level stats. Diplay on level end.
	/// </summary>
	public RectTransform endOfLevelStats;
	
	/// <summary>
	/// Score for this level.
	/// </summary>
	int currentScore = 0;
	
	/// <summary>
	/// Highest score per correct word.
	/// </summary>
	int largestSingleWordPoints = 0;
	
	/// <summary>
	/// Highest combo score.
	/// </summary>
	int largestCombo = 0;
	
	/// <summary>
	/// Longest correct word. In TEXT.
	/// </summary>
	string longestWord = string.Empty;
	
	/// <summary>
	/// The stats score display.
	/// </summary>
	public Text statsScore;
	
	/// <summary>
	/// The stats single word points display.
	/// </summary>
	public Text statsSingleWordPoints;
	
	/// <summary>
	/// The stats largest combo display.
	/// </summary>
	public Text statsLargestCombo;
	
	/// <summary>
	/// The stats longest word display.
	/// </summary>
	public Text statsLongestWord;
	
	/// <summary>
	/// The stats high score display.
	/// </summary>
	public Text statsHighScore;

	/// <summary>
	/// The time it takes to fade in and out.
	/// </summary>
	float fadeTime = 1.0f;
	
	/// <summary>
	/// The time for the game. Countdown.
	/// </summary>
	float timer = 180.0f;
	
	/// <summary>
	/// Play this when the player correctly spells a word.
	/// </summary>
	public AudioClip correctAnswerSound;
	
	// Boolean declerations.
	bool levelInProgress = false;
	bool levelComplete = false;

	/// <summary>
	/// What Ninja Level are we on for now.
	/// </summary>
	int playerNinjaLevelID;

	/// <summary>
	/// Setups the game. Runs once on start.
	/// </summary>
	void Start() 
	{
		// The fade image is switched on before setup so the scene starts covered, and FadeInCamera
		// then fades it to transparent.
		if(fadeInOut != null) {
			fadeInOut.gameObject.SetActive(true);
		}
		SetupLevel();
	}

	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	void Update()
	{
		if(levelInProgress) {
			// The clock runs on every frame while levelInProgress is set, including during the
			// waits between words in ResetTheWord.
			timer -= Time.deltaTime;
			// For example, a timer of 125.4 gives 2 minutes and 5.4 seconds, which shows as
			// "2:05".
			float minuets = Mathf.Floor(timer / 60);
			float seconds = timer % 60;
			// The {1:00} format rounds, so 59.6 would print as "60". Clamping keeps the shown
			// seconds at 59 or less.
			if(seconds > 59) seconds = 59;
			// Floor turns any negative timer into -1, so this fires on the first frame below zero.
			// levelComplete is only read in ResetTheWord, so the word in play finishes before the
			// game-over sequence starts.
			if (minuets < 0) 
			{
				levelComplete = true;
				levelInProgress = false;
				minuets = 0;
				seconds = 0;
				wordCounter.text = "Time Left: " + string.Format("{0:0}:{1:00}", minuets, seconds);
			}
			if(wordCounter != null) {
				wordCounter.text = "Time Left: " + string.Format("{0:0}:{1:00}", minuets, seconds);
			}
		}
	}
	
	/// <summary>
	/// Setups the level.
	/// </summary>
	void SetupLevel()
	{
		// With no saved level, the player counts as level 1.
		int playerLevelID = 0;
		// Get the players Ninja Level.
		if(PlayerPrefs.HasKey("CurrentLevel")) {
			playerLevelID = PlayerPrefs.GetInt("CurrentLevel");
		}else {
			playerLevelID = 1;
		}
		// The first entry, in list order, whose levelID is below the player's level wins. If none
		// matches, playerNinjaLevelID keeps its default of 0. For example, with levelIDs 20, 10, 0
		// and player level 15, index 1 is chosen.
		int nlID = 0;
		// Find the correct ninja level.
		foreach(NINJALEVELS.NinjaLevel ninjaLevel in NINJALEVELS.ninjaLevels) 
		{
			if(playerLevelID > ninjaLevel.levelID)
			{
				playerNinjaLevelID  = nlID;
				break;
			}
			nlID++;
		}
		
		if(highScoreDisplay != null) {
			if(PlayerPrefs.HasKey("HSMHighScore"))	{
				highScoreDisplay.text = "HighScore: " + PlayerPrefs.GetInt("HSMHighScore").ToString();
			}else {
				highScoreDisplay.text = "HighScore: 0";
			}
		}
		
		if(ninjaLevelDisplay != null)
		{
			ninjaLevelDisplay.text = NINJALEVELS.ninjaLevels[playerNinjaLevelID].ninjaLevelName;
		}
		
		// For each letter in the field, add it to the list of UI. We'll use this for displaying the letters in correct orders.
		foreach (Transform letter in wordFieldUI.transform) 
		{
			// The tile count caps word length in CreateTheWord, sets the cannon's letter count and
			// sets how many slice effects are pooled.
			totalCharactersToUse++;
			wordUI.Add(letter.gameObject);
		}
		
		// Get the cannon ready for action.
		wordCannon = gameObject.AddComponent<WordCannon>();
		wordCannon.flyingLetterPrefab = flyingLetter;
		wordCannon.totalLetters = totalCharactersToUse;
		
		// Prepare for slicing letters.
		if(wordSlice != null && letterSliceParticle != null) {
			for(int i = 0; i < totalCharactersToUse; i++) {
				wordSlice.letterSliceEffect.Add(Instantiate(letterSliceParticle));
			}
		}
		
		// Default "Wall" in level.
		GameObject bottomWall = new GameObject();
		HitTheWall hitTheWallScript = bottomWall.AddComponent<HitTheWall>();
		// This looks up this same component, so the wall reports back to this manager.
		hitTheWallScript.highscoreModeManager = transform.GetComponent<HighScoreModeManager>();
		bottomWall.name = "Bottom Wall";
		bottomWall.transform.position = new Vector3(0, -7, 0);
		var wallCollider = bottomWall.AddComponent<BoxCollider>();
		wallCollider.size = new Vector3(30, 1, 30);
		
		if(plusScoreDisplay != null) {
			// This records the popup's resting position. Each popup tween moves from wherever the
			// text currently is, so HidePlusScoreDisplay puts it back here, or it would creep
			// further up after every word.
			plusScoreDisplayStartPos = plusScoreDisplay.GetComponent<RectTransform>().position;
		}
		
		//Get the intro/outro pieces all ready to go.
		foreach(Transform memberText in introOutroLevelText) {
			if(memberText.GetComponent<RectTransform>() != null) {
				introOutroLevelTextList.Add(memberText.GetComponent<RectTransform>());
			}
		}
		foreach(Transform memberText in introOutroLevelNumberAndFinishText) {
			if(memberText.GetComponent<RectTransform>() != null) {
				introOutroLevelTextList.Add(memberText.GetComponent<RectTransform>());
			}
		}
		
		// If we have a screen fade...
		if(fadeInOut != null) {
			FadeInCamera();
		}else {
			StartCoroutine(IntroMenu());
		}
	}
	
	// Makes the game fade in the intro of the level.
	void FadeInCamera()
	{
		if(fadeInOut != null) {
			fadeInOut.DOFade(0.0f, fadeTime).OnComplete(HideFade);
		}
	}
	
	// After fade IN camera - hide the fade and start the intro.
	void HideFade()
	{
		if(fadeInOut != null) {
			fadeInOut.gameObject.SetActive(false);
		}
		StartCoroutine(IntroMenu());
	}

	// Flips the "High Score Mode" logo on awesome 3d stuff.
	IEnumerator IntroMenu()
	{
		if(introOutroLevelTextList.Count > 0) {
			string introDiplayString = "HIGHSCOREMODE";
			string[] introDisplayStringArray = new string[introDiplayString.Length];
			for(int i = 0; i < introDiplayString.Length; i++) {
				introDisplayStringArray[i] = introDiplayString[i].ToString();
			}
			for(int i = 0; i < introDisplayStringArray.Length; i++) 
			{
				introOutroLevelTextList[i].transform.GetChild(0).GetComponent<Text>().text = introDisplayStringArray[i];
				introOutroLevelTextList[i].gameObject.SetActive(true);
			}
			
			for(int i = 0; i < introDisplayStringArray.Length; i++) {
				// Each tile turns face-on 0.05 seconds after the previous one, so the logo flips
				// in as a wave.
				introOutroLevelTextList[i].transform.DORotate(new Vector3(0.0f, 0.0f, 0.0f), 0.5f);
				yield return new WaitForSeconds(0.05f);
			}
			
			yield return new WaitForSeconds(2.0f);
			
			for(int i = 0; i < introDisplayStringArray.Length; i++) {
				// Turning to 90 degrees on Y leaves each tile edge-on before it is switched off.
				introOutroLevelTextList[i].transform.DORotate(new Vector3(0.0f, 90.0f, 0.0f), 0.5f);
				yield return new WaitForSeconds(0.05f);
			}
			yield return new WaitForSeconds(1.0f);
			
			foreach(Transform iolt in introOutroLevelTextList) {
				if(iolt.gameObject.activeInHierarchy) {
					iolt.gameObject.SetActive(false);
				}
			}

			// The countdown starts only here, so the intro does not use up play time.
			levelInProgress = true;
			CreateTheWord();
		}else {
			levelInProgress = true;
			CreateTheWord();
		}
	}

	/// <summary>
	/// Finds a random word to use.
	/// </summary>
	void CreateTheWord()
	{
		// The integer Random.Range excludes its upper bound, so both indexes stay inside their
		// arrays.
		int dictionaryCatagoryID = Random.Range(0, NINJALEVELS.ninjaLevels[playerNinjaLevelID].dictionaryID.Length);
		int dictionaryID = NINJALEVELS.ninjaLevels[playerNinjaLevelID].dictionaryID[dictionaryCatagoryID];
		int wordID = Random.Range(0, NINJALEVELS.theDictionary[dictionaryID].Length);
		currentWord = NINJALEVELS.theDictionary[dictionaryID][wordID];
		// We'll restrict the word sizes so we don't get whacky TOO LONG words with the UI limitation
		while(currentWord.Length > totalCharactersToUse) {
			dictionaryCatagoryID = Random.Range(0, NINJALEVELS.ninjaLevels[playerNinjaLevelID].dictionaryID.Length);
			dictionaryID = NINJALEVELS.ninjaLevels[playerNinjaLevelID].dictionaryID[dictionaryCatagoryID];
			wordID = Random.Range(0, NINJALEVELS.theDictionary[dictionaryID].Length);
			currentWord = NINJALEVELS.theDictionary[dictionaryID][wordID];
		}
		
		string[] wordArray = new string[currentWord.Length];
		for(int i = 0; i < currentWord.Length; i++) 
		{
			wordArray[i] = currentWord[i].ToString();
			wordCannon.theCurrentLetters.Add(wordArray[i]);
		}
		
		// After the word is made, update the UI.
		StartCoroutine(UpdateTheUI(wordArray));
	}

	/// <summary>
	/// Update the UI
	/// </summary>
	/// <returns>The the user interface.</returns>
	/// <param name="letters">Letters.</param>
	IEnumerator UpdateTheUI(string[] letters) 
	{
		// Let's rotate the "letter" UI tiles so we can flip them into place.
		foreach(GameObject letter in wordUI) {
			// Every tile is hidden first so tiles past this word's length stay off. CorrectAnswer
			// relies on the active tiles forming a run from index 0.
			letter.GetComponent<Image>().color = letterTileNormal;
			letter.SetActive(false);
		}

		// How many tiles to use & turn on, with the faded characters per our Ninja Level.
		for(int i = 0; i < letters.Length; i++) {
			// Tiles start edge-on at -90 degrees on Y and are tweened to 0 below to flip into
			// view.
			wordUI[i].GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, -90, 0);
			wordUI[i].SetActive(true);
			wordUI[i].transform.GetChild(0).GetComponent<Text>().text = letters[i];
			wordUI[i].transform.GetChild(0).GetComponent<Text>().color = fadedTextColor;
			// Always show the first character in the word - could be randomized in the future.
			if(i == 0) {
				wordUI[i].transform.GetChild(0).gameObject.SetActive(true);
			}else {
				// The roll is 0 to 99, and a letter shows only when the roll is above
				// percentageOfLettersToReveal, so a higher value hides more. With 30, rolls 31 to
				// 99 show it, a 69 in 100 chance. Hidden letters still get their text, with only
				// the child switched off.
				int roll100 = Random.Range(0, 100);
				// Decide visibility based on level.
				if(roll100 > NINJALEVELS.ninjaLevels[playerNinjaLevelID].percentageOfLettersToReveal) {
					wordUI[i].transform.GetChild(0).gameObject.SetActive(true);
				}else {
					wordUI[i].transform.GetChild(0).gameObject.SetActive(false);
				}
			}
		}

		yield return new WaitForSeconds(0.2f);

		// Finally, after all letters are set, rotate them into place abit by abit.
		for(int i = 0; i < letters.Length; i++) {
			wordUI[i].GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 0), 0.5f);
			wordUI[i].SetActive(true);
			yield return new WaitForSeconds(0.05f);
		}
		
		// Get ready to slice 'em up!
		StartCoroutine(WaitToFireLetters());
	}

	/// <summary>
	/// Starts the level.
	/// </summary>
	/// <returns>The to fire letters.</returns>
	IEnumerator WaitToFireLetters() 
	{
		yield return new WaitForSeconds(1);
		// The slice count is cleared before the cannon is loaded, with a one-second gap before
		// loading and another before firing.
		wordSlice.numberOfLettersSliced = 0;
		wordCannon.PrepareTheLetters();
		yield return new WaitForSeconds(1);		
		wordCannon.FireTheLetters();
	}

	/// <summary>
	/// When a letter has been sliced, dispay it.
	/// </summary>
	/// <param name="slicedLetter">Sliced letter.</param>
	/// <param name="characterInWord">Character in word.</param>
	/// <param name="hitPostion">Hit postion.</param>
	/// <param name="comboMultiplier">Combo multiplier.</param>
	public void LetterHasBeenSliced(string slicedLetter, int characterInWord, Vector2 hitPostion, int comboMultiplier) 
	{
		// Add the letter to our list of currently sliced letters. *Better solution could be made available.
		currentSlicedLetters.Add(slicedLetter);
		
		// Update the UI.
		wordUI[characterInWord].transform.GetChild(0).GetComponent<Text>().text = slicedLetter;
		wordUI[characterInWord].transform.GetChild(0).GetComponent<Text>().color = collectedTextColor;
		wordUI[characterInWord].transform.GetChild(0).gameObject.SetActive(true);
		
		// WOW - complex animations right here - The ninja starbursts through!
		wordUI[characterInWord].transform.GetChild(0).GetComponent<Text>().fontStyle = FontStyle.Bold;
		// The letter appears three times larger at the hit point, then flies back to its tile and
		// shrinks to normal size over 1.2 seconds.
		wordUI[characterInWord].transform.GetChild(0).GetComponent<RectTransform>().localScale = new Vector2(3, 3);
		wordUI[characterInWord].transform.GetChild(0).GetComponent<RectTransform>().position = hitPostion;
		wordUI[characterInWord].transform.GetChild(0).GetComponent<RectTransform>().DOMove(wordUI[characterInWord].GetComponent<RectTransform>().position, 1.2f).SetEase(Ease.OutBack);
		wordUI[characterInWord].transform.GetChild(0).GetComponent<RectTransform>().DOScale(1.0f, 1.2f);
		
		// Check if we have the full word.
		if(characterInWord == currentWord.Length - 1) {
			string currentSlicedLetterWord = string.Empty;
			int letterTotalScore = 0;
			for(int i = 0; i < currentWord.Length; i++) {
				// The letters are joined in the order they were sliced, not by tile position, so
				// slicing out of order makes the word wrong.
				currentSlicedLetterWord += currentSlicedLetters[i];
				letterTotalScore += LetterList.letterScores[currentSlicedLetters[i]];
			}
			// Score is the sum of letter values times the sliced-letter count times the combo. For
			// example, values 1, 3 and 1 on a three-letter word with combo 2 give 5 × 3 × 2 = 30.
			if(currentSlicedLetterWord == currentWord) {
				// Big score.
				letterTotalScore *= currentSlicedLetters.Count;
				letterTotalScore *= comboMultiplier;
				currentScore += letterTotalScore;
				
				// Update Max Combo.
				if(comboMultiplier > largestCombo) {
					// Only correct words can raise the largest-combo stat.
					largestCombo = comboMultiplier;
				}
				
				StartCoroutine(CorrectAnswer(letterTotalScore));
			}else {
				StartCoroutine(WrongAnswer(1.0f));
			}
		}
	}
	
	/// <summary>
	/// There's a correct word walk in front of the screen. The score goes up.
	/// </summary>
	/// <returns>The answer.</returns>
	/// <param name="plusScore">Plus score.</param>
	IEnumerator CorrectAnswer(int plusScore) 
	{
		// "Stats" - Keep track of our total score ever - just a fun stat.
		if(PlayerPrefs.HasKey("TotalCorrectWords")) {
			PlayerPrefs.SetInt("TotalCorrectWords", PlayerPrefs.GetInt("TotalCorrectWords") + 1);
		}else {
			PlayerPrefs.SetInt("TotalCorrectWords", 1);
		}
		
		// currentScore already includes the points, but the visible score changes only after this
		// wait.
		yield return new WaitForSeconds(2f);
		
		// Show the ninja effect.
		if(correctWordEffect != null) {
			correctWordEffect.SetActive(true);
		}

		// Update the score.
		if(scoreCounter != null) {
			scoreCounter.text = "Score: " + currentScore.ToString();
		}

		// Correct word sound.
		if(correctAnswerSound != null)
		{
			// When a sound is set, an AudioSource must be on this object.
			transform.GetComponent<AudioSource>().PlayOneShot(correctAnswerSound);
		}

		// Display the Ninja Bonus score.
		if(plusScoreDisplay != null)
		{
			plusScoreDisplay.text = "+ " + plusScore.ToString();
			plusScoreDisplay.color = letterTileHighlighted;
			plusScoreDisplay.gameObject.SetActive(true);
			// The popup drifts 5 right and 20 up from its current spot, and HidePlusScoreDisplay
			// snaps it back afterwards.
			plusScoreDisplay.GetComponent<RectTransform>().DOMove(new Vector2(plusScoreDisplay.GetComponent<RectTransform>().position.x + 5, plusScoreDisplay.GetComponent<RectTransform>().position.y + 20), 2).OnComplete(HidePlusScoreDisplay);
		}

		// Lets "Highlight" the UI tiles to show the word is correct.
		foreach(GameObject letter in wordUI) 
		{
			// Tiles past the word are inactive, so the loop stops at the first one.
			if(letter.activeInHierarchy) {
				letter.GetComponent<Image>().color = letterTileHighlighted;
				letter.transform.GetChild(0).GetComponent<Text>().color = Color.white;
			}else {
				break;
			}
		}
		
		// Get Longest word stat.
		if(currentWord.Length > longestWord.Length) {
			longestWord = currentWord;
		}
		// Get largest single score.
		if(plusScore > largestSingleWordPoints) {
			largestSingleWordPoints = plusScore;
		}
		
		StartCoroutine(ResetTheWord());
	}
	
	/// <summary>
	/// Show the incorrect answer display.
	/// </summary>
	/// <param name="waitTime">Wait time.</param>
	public IEnumerator WrongAnswer(float waitTime) {
	
		// "Stats" - Keep track of our total wrong answers ever - just a fun stat.
		if(PlayerPrefs.HasKey("TotalIncorrectWords")) {
			PlayerPrefs.SetInt("TotalIncorrectWords", PlayerPrefs.GetInt("TotalIncorrectWords") + 1);
		}else {
			PlayerPrefs.SetInt("TotalIncorrectWords", 1);
		}
		
		yield return new WaitForSeconds(waitTime);
		
		// Display the wrong answer with that delicious red color.
		if(plusScoreDisplay != null)
		{
			// A wrong answer shows the expected word.
			plusScoreDisplay.text = "Wrong Answer\n - " + currentWord;
			plusScoreDisplay.color = wrongAnswerColor;
			plusScoreDisplay.gameObject.SetActive(true);
			plusScoreDisplay.GetComponent<RectTransform>().DOMove(new Vector2(plusScoreDisplay.GetComponent<RectTransform>().position.x + 5, plusScoreDisplay.GetComponent<RectTransform>().position.y + 20), 2.25f).OnComplete(HidePlusScoreDisplay);
		}
		StartCoroutine(ResetTheWord());
	}
	
	/// <summary>
	/// Stop displaying the plus score display.
	/// </summary>
	void HidePlusScoreDisplay() {
		plusScoreDisplay.gameObject.SetActive(false);
		plusScoreDisplay.GetComponent<RectTransform>().position = plusScoreDisplayStartPos;
	}
	
	/// <summary>
	/// Resets the things.
	/// </summary>
	/// <returns>The the word.</returns>
	IEnumerator ResetTheWord()
	{
		// The cannon is reset straight away. Sliced letters and the slicer are cleared one second
		// later.
		wordCannon.ResetWordCannonVariables();
		yield return new WaitForSeconds(1);
		
		currentSlicedLetters.Clear();
		wordSlice.ResetWordSliceVariables();
		
		foreach(GameObject thisWordUI in wordUI) {
			thisWordUI.transform.GetChild(0).GetComponent<Text>().fontStyle = FontStyle.Normal;
			// This undoes the fly-in offset from LetterHasBeenSliced so the next word's letters
			// sit centred in their tiles.
			thisWordUI.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
			thisWordUI.SetActive(false);
		}
		
		yield return new WaitForSeconds(1);
		if(correctWordEffect != null) {
			correctWordEffect.SetActive(false);
		}
		
		// The timer only sets levelComplete, so the end is reached here, after a word finishes,
		// never mid-word.
		if(levelComplete) {
			StartCoroutine(LevelComplete());
		}else {
			// Next word please...
			CreateTheWord();
		}
	}
	
	/// <summary>
	/// Displays the stats when a level is over.
	/// </summary>
	/// <returns>The complete.</returns>
	IEnumerator LevelComplete() {
		
		// Save our highscore.
		if(PlayerPrefs.HasKey("HSMHighScore"))
		{
			if(currentScore > PlayerPrefs.GetInt("HSMHighScore")) {
				PlayerPrefs.SetInt("HSMHighScore", currentScore);
			}
		}else {
			// With no saved score, a zero run writes nothing, and every display then falls back to
			// 0.
			if(currentScore > 0) {
				PlayerPrefs.SetInt("HSMHighScore", currentScore);
			}
		}
		
		// Save the "Stats" - our longes word.
		if(PlayerPrefs.HasKey("LongestWord"))
		{
			// Once a value exists, only a strictly longer word replaces it. The first run stores
			// whatever longestWord holds.
			if(longestWord.Length > PlayerPrefs.GetString("LongestWord").Length) {
				PlayerPrefs.SetString("LongestWord", longestWord);
			}
		}else {
			PlayerPrefs.SetString("LongestWord", longestWord);
		}
		
		// Decide if we want our stats at the end or not
		if(introOutroLevelTextList.Count > 0) {
			// "GAMEOVER" reuses the first 8 tiles. The others were switched off at the end of
			// IntroMenu.
			string introDiplayString = "GAMEOVER";
			string[] introDisplayStringArray = new string[introDiplayString.Length];
			// for word in display string, break down into array
			for(int i = 0; i < introDiplayString.Length; i++) {
				introDisplayStringArray[i] = introDiplayString[i].ToString();
			}
			// for letter in word, update the tile's display[look]
			for(int i = 0; i < introDisplayStringArray.Length; i++) 
			{
				introOutroLevelTextList[i].transform.GetChild(0).GetComponent<Text>().text = introDisplayStringArray[i];
				introOutroLevelTextList[i].gameObject.SetActive(true);
			}
			// animate the display
			for(int i = 0; i < introDisplayStringArray.Length; i++) {
				introOutroLevelTextList[i].transform.DORotate(new Vector3(0.0f, 0.0f, 0.0f), 0.5f);
				yield return new WaitForSeconds(0.05f);
			}
			
			yield return new WaitForSeconds(2.0f);
			
			// Both parent containers are hidden rather than each tile.
			introOutroLevelText.gameObject.SetActive(false);
			introOutroLevelNumberAndFinishText.gameObject.SetActive(false);
		}
		
		// Do we go straight to fade out or hang out on the stats scren for abit?
		if(endOfLevelStats != null) {
			ShowStatistics();
		}else {
			if(fadeInOut != null) {
				FadeOutCamera();
			}else {
				LoadLevelSelect();
			}
		}
	}
	
	/// <summary>
	/// Show the stats to the player.
	/// </summary>
	void ShowStatistics() 
	{
		if(statsScore != null) {
			statsScore.text = currentScore.ToString();
		}
		if(statsSingleWordPoints != null) {
			statsSingleWordPoints.text = largestSingleWordPoints.ToString();
		}
		if(statsLargestCombo != null) {
			statsLargestCombo.text = "x" + largestCombo.ToString();
		}
		if(statsLongestWord != null) {
			statsLongestWord.text = longestWord;
		}
		if(statsHighScore != null) {
			if(PlayerPrefs.HasKey("HSMHighScore")) {
				statsHighScore.text = PlayerPrefs.GetInt("HSMHighScore").ToString();
			}else {
				statsHighScore.text = "0";
			}
		}
		
		// show the stats...
		endOfLevelStats.gameObject.SetActive(true);
		scoreCounter.gameObject.SetActive(false);
		wordCounter.gameObject.SetActive(false);
		// The stats panel stays up until ContinueButton leaves the scene.
		endOfLevelStats.transform.DORotate(new Vector3(0.0f, 0.0f, 0.0f), 1.0f).SetEase(Ease.OutElastic);
	}
	
	/// <summary>
	/// We're back on the level select screen.
	/// </summary>
	public void ContinueButton()
	{
		if(fadeInOut != null) {
			FadeOutCamera();
		}else {
			LoadLevelSelect();
		}
	}
	
	/// <summary>
	/// Fades out, to load level select scene.
	/// </summary>
	void FadeOutCamera() 
	{	
		// HideFade switched the image off after the fade-in, so it must be reactivated for the
		// fade-out to be seen.
		if(!fadeInOut.gameObject.activeInHierarchy) {
			fadeInOut.gameObject.SetActive(true);
		}
		if(fadeInOut != null) {
			fadeInOut.DOFade(1.0f, fadeTime).OnComplete(LoadLevelSelect);
		}
	}
	
	/// <summary>
	/// Loads the level select.
	/// </summary>
	void LoadLevelSelect() 
	{
		// This loads the scene at build index 4, so it depends on the order in the build settings.
		SceneManager.LoadScene(4);
	}
}
