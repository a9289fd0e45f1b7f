/*
 * Runs an endless word round: it picks a random word from NINJALEVELS.theDictionary, shows it on
 * letter tiles, passes its letters to a WordCannon to prepare and fire, and checks the letters
 * reported back through LetterHasBeenSliced. Control moves through a chain of coroutines: the
 * fade-in, IntroMenu, CreateTheWord, UpdateTheUI, WaitToFireLetters, then CorrectAnswer or
 * WrongAnswer, then ResetTheWord, and back to CreateTheWord until the lives run out and
 * LevelComplete ends the run. The correct-word count, the lives and the longest word are kept in
 * fields across rounds. Running totals and the top score are written to PlayerPrefs. SetupLevel
 * must run first, because it fills wordUI, adds the WordCannon and builds the life icons that
 * later steps index into.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Advertisements;

public class SurvivalModeManager : MonoBehaviour
{
    public GameObject wordFieldUI;
    /// <summary>
    /// Number of child tiles under wordFieldUI, counted in SetupLevel. It caps the length of a
    /// chosen word and sets how many slice particles are created.
    /// </summary>
    private int totalCharactersToUse = 0;

    /// <summary>
    /// Letter tiles in child order; tile i shows character i of the current word.
    /// </summary>
    public List<GameObject> wordUI = new List<GameObject> { };
    /// <summary>
    /// Letters in the order LetterHasBeenSliced received them. They are joined into a string when
    /// the last tile is hit and cleared in ResetTheWord.
    /// </summary>
    List<string> currentSlicedLetters = new List<string> { };

    private WordCannon wordCannon;
    public GameObject flyingLetter;
    public Color fadedTextColor;
    public Color collectedTextColor;
    public Color wrongAnswerColor;

    public WordSlice wordSlice;
    private string currentWord;

    public GameObject letterSliceParticle;

    public Text plusScoreDisplay;
    /// <summary>
    /// Screen position captured in SetupLevel, so that HidePlusScoreDisplay can move the popup back
    /// after each upward tween.
    /// </summary>
    Vector2 plusScoreDisplayStartPos;

    public GameObject correctWordEffect;

    public Color letterTileNormal;
    public Color letterTileHighlighted;

    /// <summary>
    /// Count of correctly completed words in this run; it is both the displayed score and the value
    /// saved as the top score.
    /// </summary>
    private int currentWordIndex = 0;

    public Text scoreCounter;
    public Text highScoreDisplay;

    public Image fadeInOut;
    private float fadeTime = 1.0f;

    public Transform introOutroLevelText;
    public Transform introOutroLevelNumberAndFinishText;

    /// <summary>
    /// Banner tiles taken from the children of both intro/outro parents, in that order. They spell
    /// out the intro and game-over text one character per tile.
    /// </summary>
    private List<RectTransform> introOutroLevelTextList = new List<RectTransform> { };

    public RectTransform endOfLevelStats;
    public Text statsScore;
    public Text statsLongestWord;
    public Text statsHighScore;
    private string longestWord = string.Empty;
    /// <summary>
    /// Set by WrongAnswer when lives reach zero; ResetTheWord reads it to end the run instead of
    /// creating another word.
    /// </summary>
    private bool gameOver = false;

    public AudioClip correctAnswerSound;

    public GameObject lifeCounters;
    public GameObject livesPanel;
    /// <summary>
    /// The player starts with 3 lives, shown as 5 icons, where totalLives is both the icon count
    /// and the cap for earned lives.
    /// </summary>
    private int myLives = 3;
    private int totalLives = 5;
    private List<Image> amountOfLives = new List<Image>();
    /// <summary>
    /// The next correct-word count that earns a life. With whenToRewardLives at 5, the thresholds
    /// are 5, 10, 15 and so on.
    /// </summary>
    private int liveMultiplier;
    private int whenToRewardLives = 5;

    private void Start()
    {
        // Seeded here so that the first extra life comes at the fifth correct word.
        liveMultiplier = whenToRewardLives;

        if (fadeInOut != null)
        {
            // The overlay is switched on before setup so it covers the scene until FadeInCamera
            // tweens its alpha to 0.
            fadeInOut.gameObject.SetActive(true);
        }

        SetupLevel();
    }

    private void SetupLevel()
    {
        if (highScoreDisplay != null)
        {
            // Shows the top score saved by an earlier run, or 0 when none exists.
            if (PlayerPrefs.HasKey("SMHighScore"))
            {
                highScoreDisplay.text = "Top Score: " + PlayerPrefs.GetInt("SMHighScore");
            }
            else
            {
                highScoreDisplay.text = "Top Score: 0";
            }
        }

        //Get the children of the field UI
        foreach (Transform child in wordFieldUI.transform)
        {
            // Each child becomes one tile. With 8 children, no word longer than 8 letters is ever
            // used.
            totalCharactersToUse++;
            wordUI.Add(child.gameObject);
        }

        // The WordCannon is added at runtime and must get its prefab and letter count before
        // CreateTheWord feeds it letters.
        wordCannon = gameObject.AddComponent<WordCannon>();
        wordCannon.flyingLetterPrefab = flyingLetter;
        wordCannon.totalLetters = totalCharactersToUse;

        if (wordSlice != null & letterSliceParticle != null)
        {
            for (int i = 0; i < totalCharactersToUse; i++)
            {
                // Creates one slice particle per tile and stores it in
                // wordSlice.letterSliceEffect.
                wordSlice.letterSliceEffect.Add(Instantiate(letterSliceParticle));
            }
        }

        // Builds a "Bottom Wall" object at y = -7 with a 30 x 1 x 30 box collider. It carries a
        // HitTheWall component that refers back to this manager.
        GameObject bottomColliderGuillotine = new GameObject();
        HitTheWall hitTheWallComponent = bottomColliderGuillotine.AddComponent<HitTheWall>();
        hitTheWallComponent.survivalModeManager = transform.GetComponent<SurvivalModeManager>();
        bottomColliderGuillotine.name = "Bottom Wall";
        bottomColliderGuillotine.transform.position = new Vector3(0, -7, 0);
        BoxCollider bottomCollider = bottomColliderGuillotine.AddComponent<BoxCollider>();
        bottomCollider.size = new Vector3(30f, 1f, 30f);

        if (plusScoreDisplay != null)
        {
            plusScoreDisplayStartPos = plusScoreDisplay.GetComponent<RectTransform>().position;
        }

        foreach (Transform trans in introOutroLevelText)
        {
            if (trans.GetComponent<RectTransform>() != null)
            {
                introOutroLevelTextList.Add(trans.GetComponent<RectTransform>());
            }
        }

        foreach (Transform trans in introOutroLevelNumberAndFinishText)
        {
            if (trans.GetComponent<RectTransform>() != null)
            {
                introOutroLevelTextList.Add(trans.GetComponent<RectTransform>());
            }
        }

        // Icons with an index below myLives use the normal tile colour; the rest use a 25% alpha
        // copy. With 3 of 5 lives, icons 0–2 are solid and icons 3–4 are faded.
        if (livesPanel != null)
        {
            for (int i = 0; i < totalLives; i++)
            {
                amountOfLives.Add(Instantiate(lifeCounters).GetComponent<Image>());
                if (i > myLives - 1)
                {
                    amountOfLives[i].color = new Color(letterTileNormal.r, letterTileNormal.g, letterTileNormal.b, 0.25f);
                }
                else
                {
                    amountOfLives[i].color = letterTileNormal;
                }
                amountOfLives[i].transform.SetParent(livesPanel.transform, false);
            }
        }

        // With an overlay, the intro starts only after the fade completes, via HideFade; without
        // one, it starts at once.
        if (fadeInOut != null)
        {
            FadeInCamera();
        }
        else
        {
            StartCoroutine(IntroMenu());
        }
    }

    private void FadeInCamera()
    {
        if (fadeInOut != null)
        {
            fadeInOut.DOFade(0, fadeTime).OnComplete(HideFade);
        }
    }

    private void FadeOutCamera()
    {
        if (!fadeInOut.gameObject.activeInHierarchy)
        {
            fadeInOut.gameObject.SetActive(true);
        }
        if (fadeInOut != null)
        {
            // When the overlay reaches full alpha, LoadLevelSelect runs.
            fadeInOut.DOFade(1, fadeTime).OnComplete(LoadLevelSelect);
        }
    }

    private void HideFade()
    {
        if (fadeInOut != null)
        {
            fadeInOut.gameObject.SetActive(false);
        }

        StartCoroutine(IntroMenu());
    }

    private IEnumerator IntroMenu()
    {
        string introDiplayString = "SURVIVALMODE";
        // The banner needs at least one tile per character of the 12-letter intro text. With fewer
        // tiles, the intro is skipped and the first word is created immediately.
        if (introOutroLevelTextList.Count > 0 & introOutroLevelTextList.Count >= introDiplayString.Length)
        {
            string[] introDisplayStringArray = new string[introDiplayString.Length];
            for (int i = 0; i < introDiplayString.Length; i++)
            {
                introDisplayStringArray[i] = introDiplayString[i].ToString();
            }

            for (int i = 0; i < introDisplayStringArray.Length; i++)
            {
                // Each banner tile's first child Text receives one character.
                introOutroLevelTextList[i].transform.GetChild(0).GetComponent<Text>().text = introDisplayStringArray[i];
                introOutroLevelTextList[i].gameObject.SetActive(true);
            }

            for (int i = 0; i < introDisplayStringArray.Length; i++)
            {
                // Tiles turn to face forward one after another, 0.05 s apart. They hold for 2 s,
                // then turn to 90 degrees on Y and are hidden.
                introOutroLevelTextList[i].DORotate(new Vector3(0, 0, 0), 0.5f);
                yield return new WaitForSeconds(0.05f);
            }

            yield return new WaitForSeconds(2f);

            for (int i = 0; i < introDisplayStringArray.Length; i++)
            {
                introOutroLevelTextList[i].DORotate(new Vector3(0, 90, 0), 0.5f);
                yield return new WaitForSeconds(0.05f);
            }

            yield return new WaitForSeconds(1f);
            // Hides every banner tile, including any beyond the 12 used.
            foreach (Transform iolt in introOutroLevelTextList)
            {
                if (iolt.gameObject.activeInHierarchy)
                {
                    iolt.gameObject.SetActive(false);
                }
            }
            CreateTheWord();
        }
        else
        {
            CreateTheWord();
        }
    }

    private void CreateTheWord()
    {
        //Pick a random word to use
        int randomListID = Random.Range(2, NINJALEVELS.theDictionary.Count - 2);
        // The first pick uses list indexes 2 to Count - 3, because the integer Random.Range
        // excludes its maximum; with 10 lists, that is indexes 2–7.
        int randomWordID = Random.Range(0, NINJALEVELS.theDictionary[randomListID].Length);
        currentWord = NINJALEVELS.theDictionary[randomListID][randomWordID];

        // If the word has more letters than there are tiles, the code retries across every list,
        // from 0 to Count - 1, until a word fits.
        while (currentWord.Length > totalCharactersToUse)
        {
            randomListID = Random.Range(0, NINJALEVELS.theDictionary.Count);
            randomWordID = Random.Range(0, NINJALEVELS.theDictionary[randomListID].Length);
            currentWord = NINJALEVELS.theDictionary[randomListID][randomWordID];
        }
        string[] wordAsArray = new string[currentWord.Length];

        for (int i = 0; i < currentWord.Length; i++)
        {
            wordAsArray[i] = currentWord[i].ToString();
            // Letters are appended to the cannon's list in word order, so list position matches
            // tile index.
            wordCannon.theCurrentLetters.Add(wordAsArray[i]);
        }

        StartCoroutine(UpdateTheUI(wordAsArray));
    }

    private IEnumerator UpdateTheUI(string[] letters)
    {
        // Every tile is reset and hidden, so tiles beyond the new word's length stay hidden.
        foreach (GameObject letter in wordUI)
        {
            letter.GetComponent<Image>().color = letterTileNormal;
            letter.SetActive(false);
        }

        for (int i = 0; i < letters.Length; i++)
        {
            // Tiles start turned -90 on Y, so that the later rotation to zero flips them into
            // view.
            wordUI[i].GetComponent<RectTransform>().localRotation = Quaternion.Euler(0, -90, 0);
            wordUI[i].SetActive(true);
            wordUI[i].transform.GetChild(0).GetComponent<Text>().text = letters[i];
            wordUI[i].transform.GetChild(0).GetComponent<Text>().color = fadedTextColor;

            // The first letter is always visible. Each later letter is shown as a hint only when
            // Random.Range(0, 100) returns 67–99, a 33-in-100 chance.
            if (i == 0)
            {
                wordUI[i].transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                int showHintLetter = Random.Range(0, 100);
                if (showHintLetter > 66)
                {
                    wordUI[i].transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    wordUI[i].transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }

        yield return new WaitForSeconds(0.2f);

        for (int i = 0; i < letters.Length; i++)
        {
            wordUI[i].GetComponent<RectTransform>().DORotate(new Vector3(0, 0, 0), 0.5f);
            wordUI[i].SetActive(true);
            yield return new WaitForSeconds(0.05f);
        }
        StartCoroutine(WaitToFireLetters());
    }

    private IEnumerator WaitToFireLetters()
    {
        yield return new WaitForSeconds(1);
        // One second after the tiles appear, the slice count is reset and the letters are
        // prepared; they are fired a second later.
        wordSlice.numberOfLettersSliced = 0;
        wordCannon.PrepareTheLetters();
        yield return new WaitForSeconds(1);
        wordCannon.FireTheLetters();
    }

    /// <summary>
    /// Called with the sliced letter, the index of its tile, the hit point and a combo multiplier
    /// that this method does not use. The tile text becomes the sliced letter, is scaled to 3x at
    /// the hit point, and tweens back onto its tile over 1.2 s.
    /// </summary>
    public void LetterHasBeenSliced(string slicedLetter, int characterInWord, Vector2 hitPostion, int comboMultiplier)
    {
        currentSlicedLetters.Add(slicedLetter);

        wordUI[characterInWord].transform.GetChild(0).GetComponent<Text>().text = slicedLetter;
        wordUI[characterInWord].transform.GetChild(0).GetComponent<Text>().color = collectedTextColor;
        wordUI[characterInWord].transform.GetChild(0).gameObject.SetActive(true);
        wordUI[characterInWord].transform.GetChild(0).GetComponent<Text>().fontStyle = FontStyle.Bold;
        wordUI[characterInWord].transform.GetChild(0).GetComponent<RectTransform>().localScale = new Vector2(3, 3);
        wordUI[characterInWord].transform.GetChild(0).GetComponent<RectTransform>().position = hitPostion;
        wordUI[characterInWord].transform.GetChild(0).GetComponent<RectTransform>().DOMove(wordUI[characterInWord].GetComponent<RectTransform>().position, 1.2f, false).SetEase(Ease.InOutQuart);
        wordUI[characterInWord].transform.GetChild(0).GetComponent<RectTransform>().DOScale(1.0f, 1.2f);

        // Only a slice for the last tile triggers the check. The first currentWord.Length received
        // letters are joined in arrival order, so for "CAT", slices C, A, T pass, while A, C, T
        // fail and cost a life.
        if (characterInWord == (currentWord.Length - 1))
        {
            string wordToTest = string.Empty;
            for (int i = 0; i < currentWord.Length; i++)
            {
                wordToTest += currentSlicedLetters[i];
            }

            if (wordToTest == currentWord)
            {
                //Play correct effect lets go
                StartCoroutine(CorrectAnswer());
            }
            else
            {
                StartCoroutine(WrongAnswer(1));
            }
        }
    }

    private IEnumerator CorrectAnswer()
    {
        // The score and the persisted correct-word total rise before the 2 s pause that precedes
        // the effect and sound.
        currentWordIndex++;
        if (PlayerPrefs.HasKey("TotalCorrectWords"))
        {
            PlayerPrefs.SetInt("TotalCorrectWords", PlayerPrefs.GetInt("TotalCorrectWords") + 1);
        }
        else
        {
            PlayerPrefs.SetInt("TotalCorrectWords", 1);
        }
        yield return new WaitForSeconds(2);
        if (correctWordEffect != null)
        {
            correctWordEffect.SetActive(true);
        }
        if(scoreCounter != null)
        {
            scoreCounter.text = "Amount of Words: " + currentWordIndex.ToString();
        }

        if (correctAnswerSound != null)
        {
            transform.GetComponent<AudioSource>().PlayOneShot(correctAnswerSound);
        }

        // On reaching the threshold, the next threshold moves up by 5 and one life is added, but
        // only below the cap of 5. The popup appears even at the cap. Going from 3 to 4 lives
        // highlights icon index 3.
        if (currentWordIndex == liveMultiplier)
        {
            liveMultiplier = liveMultiplier + whenToRewardLives;
            if (myLives < totalLives)
            {
                myLives++;
                amountOfLives[myLives - 1].DOColor(letterTileHighlighted, 0.5f);
            }
            if (plusScoreDisplay != null)
            {
                plusScoreDisplay.text = "+ Extra Life!";
                plusScoreDisplay.color = letterTileHighlighted;
                plusScoreDisplay.gameObject.SetActive(true);
                plusScoreDisplay.GetComponent<RectTransform>().DOMove(new Vector2(plusScoreDisplay.GetComponent<RectTransform>().position.x + 5, plusScoreDisplay.GetComponent<RectTransform>().position.y + 20), 2f, false).OnComplete(HidePlusScoreDisplay);
            }
        }

        // The word fills the leading tiles, so highlighting stops at the first inactive tile.
        foreach (GameObject letter in wordUI)
        {
            if (letter.activeInHierarchy)
            {
                letter.GetComponent<Image>().color = letterTileHighlighted;
                letter.transform.GetChild(0).GetComponent<Text>().color = Color.white;
            }
            else
            {
                break;
            }
        }

        // The comparison is strictly by length, so on a tie the earlier word is kept.
        if(currentWord.Length > longestWord.Length)
        {
            longestWord = currentWord;
        }

        StartCoroutine(ResetTheWord());
    }

    /// <summary>
    /// Public; waitTime delays the popup and the life loss. The incorrect total is saved before the
    /// wait. With 1 life left, icon 0 fades, myLives becomes 0, and gameOver is set before the
    /// reset runs.
    /// </summary>
    public IEnumerator WrongAnswer(float waitTime)
    {
        if (PlayerPrefs.HasKey("TotalIncorrectWords"))
        {
            PlayerPrefs.SetInt("TotalIncorrectWords", PlayerPrefs.GetInt("TotalIncorrectWords") + 1);
        }
        else
        {
            PlayerPrefs.SetInt("TotalIncorrectWords", 1);
        }

        yield return new WaitForSeconds(waitTime);

        if (plusScoreDisplay != null)
        {
            plusScoreDisplay.text = "Wrong Answer\n - " + currentWord;
            plusScoreDisplay.color = wrongAnswerColor;
            plusScoreDisplay.gameObject.SetActive(true);
            plusScoreDisplay.GetComponent<RectTransform>().DOMove(new Vector2(plusScoreDisplay.GetComponent<RectTransform>().position.x + 5, plusScoreDisplay.GetComponent<RectTransform>().position.y + 20), 2.25f, false).OnComplete(HidePlusScoreDisplay);
        }

        amountOfLives[myLives - 1].DOColor(new Color(letterTileNormal.r, letterTileNormal.g, letterTileNormal.b, 0.25f), 0.5f);
        myLives--;
        if (myLives <= 0)
        {
            gameOver = true;
        }
        StartCoroutine(ResetTheWord());
    }

    /// <summary>
    /// Shared completion callback for both popups. It hides the text and restores the position
    /// captured in SetupLevel.
    /// </summary>
    private void HidePlusScoreDisplay()
    {
        plusScoreDisplay.gameObject.SetActive(false);
        plusScoreDisplay.GetComponent<RectTransform>().position = plusScoreDisplayStartPos;
    }

    /// <summary>
    /// The cannon is reset at once. After 1 s, the sliced letters and slicer state are cleared, and
    /// each tile's text child returns to local zero with normal style before the tile is hidden.
    /// After another second, either the run ends or the next word is created.
    /// </summary>
    private IEnumerator ResetTheWord()
    {
        wordCannon.ResetWordCannonVariables();
        yield return new WaitForSeconds(1);
        currentSlicedLetters.Clear();
        wordSlice.ResetWordSliceVariables();

        foreach (GameObject thisWordUI in wordUI)
        {
            thisWordUI.transform.GetChild(0).GetComponent<Text>().fontStyle = FontStyle.Normal;
            thisWordUI.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
            thisWordUI.SetActive(false);
        }
        yield return new WaitForSeconds(1);

        if (correctWordEffect != null)
        {
            correctWordEffect.SetActive(false);
        }
        if (gameOver)
        {
            StartCoroutine(LevelComplete());
        }
        else
        {
            CreateTheWord();
        }
    }

    private IEnumerator LevelComplete()
    {
        // The top score is replaced only when beaten. On a first run, it is saved only if at least
        // one word was correct.
        if (PlayerPrefs.HasKey("SMHighScore"))
        {
            if(currentWordIndex > PlayerPrefs.GetInt("SMHighScore"))
            {
                PlayerPrefs.SetInt("SMHighScore", currentWordIndex);
            }
        }
        else
        {
            if(currentWordIndex > 0)
            {
                PlayerPrefs.SetInt("SMHighScore", currentWordIndex);
            }
        }

        // The longest word is saved when it is longer than the stored one, or whenever none is
        // stored yet.
        if (PlayerPrefs.HasKey("LongestWord"))
        {
            if (longestWord.Length > PlayerPrefs.GetString("LongestWord").Length)
            {
                PlayerPrefs.SetString("LongestWord", longestWord);
            }
        }
        else
        {
            PlayerPrefs.SetString("LongestWord", longestWord);
        }

        // The game-over text uses the first 8 banner tiles. Both banner parents are then
        // deactivated as a whole rather than tile by tile.
        if (introOutroLevelTextList.Count > 0)
        {
            string introDiplayString = "GAMEOVER";
            string[] introDisplayStringArray = new string[introDiplayString.Length];
            for (int i = 0; i < introDiplayString.Length; i++)
            {
                introDisplayStringArray[i] = introDiplayString[i].ToString();
            }

            for (int i = 0; i < introDisplayStringArray.Length; i++)
            {
                introOutroLevelTextList[i].transform.GetChild(0).GetComponent<Text>().text = introDisplayStringArray[i];
                introOutroLevelTextList[i].gameObject.SetActive(true);
            }

            for (int i = 0; i < introDisplayStringArray.Length; i++)
            {
                introOutroLevelTextList[i].DORotate(new Vector3(0, 0, 0), 0.5f);
                yield return new WaitForSeconds(0.05f);
            }

            yield return new WaitForSeconds(2f);
            introOutroLevelText.gameObject.SetActive(false);
            introOutroLevelNumberAndFinishText.gameObject.SetActive(false);
        }

        // With a stats panel, the run waits there for ContinueButton; otherwise it fades out or
        // loads at once.
        if (endOfLevelStats != null)
        {
            ShowStatistics();
        }
        else if (fadeInOut != null)
        {
            FadeOutCamera();
        }
        else
        {
            LoadLevelSelect();
        }
    }

    private void ShowStatistics()
    {
        if(statsScore != null)
        {
            if(currentWordIndex > 0)
            {
                statsScore.text = currentWordIndex.ToString();
            }
            else
            {
                statsScore.text = "0";
            }
        }
        if(statsLongestWord != null)
        {
            statsLongestWord.text = longestWord;
        }
        if(statsHighScore != null)
        {
            if (PlayerPrefs.HasKey("SMHighScore"))
            {
                // LevelComplete has already updated the stored top score, so this value includes
                // the current run.
                statsHighScore.text = PlayerPrefs.GetInt("SMHighScore").ToString();
            }
            else
            {
                statsHighScore.text = "0";
            }
        }
        endOfLevelStats.gameObject.SetActive(true);
        scoreCounter.gameObject.SetActive(false);

        // The panel rotates to zero over 1 s with a bounce ease.
        endOfLevelStats.DORotate(new Vector3(0, 0, 0), 1).SetEase(Ease.OutBounce);
    }

    /// <summary>
    /// Public, so a UI event can call it to leave the stats panel, through the fade when an overlay
    /// is set.
    /// </summary>
    public void ContinueButton()
    {
        if (fadeInOut != null)
        {
            FadeOutCamera();
        }
        else
        {
            LoadLevelSelect();
        }
    }


    /// <summary>
    /// Loads scene build index 6.
    /// </summary>
    private void LoadLevelSelect()
    {
        SceneManager.LoadScene(6);
    }
}
