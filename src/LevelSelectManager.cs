using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// Builds the level-select screen from the "CurrentLevel" preference. It shows a scrolled list of
/// ninja tiers and a horizontal strip of level tiles around the player's level.
/// </summary>
public class LevelSelectManager : MonoBehaviour {

    //The blue ninja title colour
    public Color ninjaBlue;
    //The orange ninja title colour
    public Color ninjaOrange;
    //The faded blue ninja title colour
    public Color fadedBlue;
    //The main level panel in horizontal layout group
    public GameObject levelPanel;
    //The Ninja Levels from levelID last level
    private List<Image> levels = new List<Image>();
    //The seperators between the Ninja Levels in horizontal layout group
    private List<Image> levelSeperators = new List<Image>();
    //The current level the player is on
    private int currentLevel;
    //The level number prefab
    public GameObject levelNumberGO;
    //The ninja level prefab
    public GameObject ninjaLevelGO;
    //The level number seperator prefab
    public GameObject levelNumberSeperatorGO;
    //Play level button text
    public Text playLevelButton;
    //Panel used to fade out of the level select menu
    public Image fadeInOut;
    //Fade time setting for fading
    private float fadeTime = 1f;

    //Expand on levels grid group
    public Transform zenLevelDetailsGrid;
    //Zen level panel prefabs
    public GameObject zenLevelDetailsPrefab;
    //Focus down on current zen level
    private RectTransform focusToThisZenDetail;
    //Lock sprite
    public Sprite lockIcon;
    //Tick sprite
    public Sprite tickIcon;
    //Arrow sprite
    public Sprite arrowIcon;

    // Find ninja level that the player is currently on.
    private int playerNinjaLevelID;


	// Use this for initialization
	void Start () {
        // The fade panel is shown before building, so the construction stays covered until
        // FadeInCamera fades it out.
        if(fadeInOut != null)
        {
            fadeInOut.gameObject.SetActive(true);
        }
        SetupVariables();
	}
    /*
     * Handles setting of variables
     * Finds current zen level
     * Finds current ninja level
	 * Sets level selection text to current level
     * Adds each level needed to the horizontal layout group
     */
    void SetupVariables()
    {
        
        if(PlayerPrefs.HasKey("CurrentLevel"))
        {
            currentLevel = PlayerPrefs.GetInt("CurrentLevel");
        } else
        {
            // With no saved level, the player is treated as being on level 1.
            currentLevel = 1;
        }


        //Update Level find button
        playLevelButton.text = "Play Level " + currentLevel.ToString();



        int index = 0;
        //Loop through levels to find the newest Ninja Level in the playerPrefs
        foreach(NINJALEVELS.NinjaLevel nl in NINJALEVELS.ninjaLevels)
        {
            if(currentLevel > nl.levelID)
            {
                playerNinjaLevelID = index;
                break;
            }
            index++;
        }

        //Creates the Zen level details index thing
        if(zenLevelDetailsGrid != null && zenLevelDetailsPrefab != null && lockIcon != null && tickIcon != null && arrowIcon != null)
        {
            // Built from the last index to the first, so the lowest tier is added to the grid
            // first.
            for(int i = NINJALEVELS.ninjaLevels.Length - 1; i >= 0; i--)
            {
                GameObject thisZenLevel = Instantiate(zenLevelDetailsPrefab);
                thisZenLevel.transform.SetParent(zenLevelDetailsGrid, false);
                thisZenLevel.GetComponent<Image>().color = fadedBlue;
                thisZenLevel.transform.GetChild(1).GetComponent<Text>().text = NINJALEVELS.ninjaLevels[i].ninjaLevelName;
                thisZenLevel.transform.GetChild(2).GetComponent<Text>().text = "Lvl: " + (NINJALEVELS.ninjaLevels[i].levelID + 1).ToString();
                // A lower index has a higher levelID, so these tiers are not reached yet and get a
                // lock. Higher indexes are passed and get a tick.
                if (i < playerNinjaLevelID)
                {
                    thisZenLevel.transform.GetChild(0).GetComponent<Image>().sprite = lockIcon;
                    thisZenLevel.transform.GetChild(0).GetComponent<Image>().color = fadedBlue;
                }
                if(i > playerNinjaLevelID)
                {
                    thisZenLevel.transform.GetChild(0).GetComponent<Image>().sprite = tickIcon;
                    thisZenLevel.transform.GetChild(0).GetComponent<Image>().color = ninjaOrange;
                }
                if(i == playerNinjaLevelID)
                {
                    // The first three tiers are highlighted in orange and the rest in blue.
                    if(playerNinjaLevelID < 3)
                    {
                        thisZenLevel.GetComponent<Image>().color = ninjaOrange;
                    } else
                    {
                        thisZenLevel.GetComponent<Image>().color = ninjaBlue;
                    }
                    thisZenLevel.transform.GetChild(0).GetComponent<Image>().sprite = arrowIcon;
                    thisZenLevel.transform.GetChild(1).GetComponent<Text>().fontSize = thisZenLevel.transform.GetChild(1).GetComponent<Text>().fontSize + 5;
                    thisZenLevel.transform.GetChild(1).GetComponent<Text>().fontStyle = FontStyle.Bold;
                    thisZenLevel.transform.GetChild(2).GetComponent<Text>().fontSize = thisZenLevel.transform.GetChild(2).GetComponent<Text>().fontSize + 5;
                    thisZenLevel.transform.GetChild(2).GetComponent<Text>().fontStyle = FontStyle.Bold;
                    focusToThisZenDetail = thisZenLevel.GetComponent<RectTransform>();
                }
            }
            if(focusToThisZenDetail != null)
            {
                // Layout is forced first so the entry's anchoredPosition is final before the grid
                // shifts to put it at the top.
                Canvas.ForceUpdateCanvases();
                zenLevelDetailsGrid.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, (-focusToThisZenDetail.anchoredPosition.y), 0f);
            }
        } 

        //Create each level - if there is a player Ninja Level at least once.
        if(playerNinjaLevelID - 1 >= 0)
        {
            int firstLevelInView = NINJALEVELS.ninjaLevels[playerNinjaLevelID].levelID + 1;
            // Example: tiers at levelID 10 and 20 give firstLevelInView 11 and noOfLevels 9. That
            // builds ten tiles, 11 to 20, and the last one is a ninja tile named after the next
            // tier.
            int noOfLevels = NINJALEVELS.ninjaLevels[playerNinjaLevelID - 1].levelID - NINJALEVELS.ninjaLevels[playerNinjaLevelID].levelID - 1;
            for (int i = 0; i <= noOfLevels; i++)
            {
                int levelToLoad = firstLevelInView + i;
                if (i == noOfLevels)
                {
                    levels.Add(Instantiate(ninjaLevelGO.GetComponent<Image>()));
                    levels[i].transform.SetParent(levelPanel.transform, false);
                    levels[i].transform.GetChild(0).GetComponent<Text>().text = levelToLoad.ToString();
                    levels[i].transform.GetChild(1).GetComponent<Text>().text = NINJALEVELS.ninjaLevels[playerNinjaLevelID - 1].ninjaLevelName;
                    levels[i].color = ninjaOrange;
                    break;
                }
                levels.Add(Instantiate(levelNumberGO.GetComponent<Image>()));
                levels[i].transform.SetParent(levelPanel.transform, false);
                levels[i].transform.GetChild(0).GetComponent<Text>().text = levelToLoad.ToString();
                if (levelToLoad == currentLevel)
                {
                    levels[i].color = ninjaOrange;
                }
                else if (levelToLoad < currentLevel)
                {
                    levels[i].color = ninjaBlue;
                }
                else
                {
                    levels[i].color = fadedBlue;
                }

                // A separator goes only between tiles, so levelSeperators[i] exists for every i
                // that reaches the colouring below. The last tile breaks out before it.
                if (i < (noOfLevels))
                {
                    levelSeperators.Add(Instantiate(levelNumberSeperatorGO.GetComponent<Image>()));
                    levelSeperators[i].transform.SetParent(levelPanel.transform, false);
                }
                if (levelToLoad < currentLevel)
                {
                    levelSeperators[i].color = ninjaBlue;
                } else
                {
                    levelSeperators[i].color = fadedBlue;
                }
            }
            // The tile for currentLevel is at index currentLevel - firstLevelInView, so level 15
            // with first 11 is index 4. The current level must fall inside the strip. At the first
            // two levels the strip stays at 0.
            if (currentLevel > (firstLevelInView + 1))
            {
                Canvas.ForceUpdateCanvases();
                float posOffset = levels[currentLevel - firstLevelInView].transform.GetComponent<RectTransform>().anchoredPosition.x;
                levelPanel.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(-posOffset, 0f, 0f);
            } else
            {
                levelPanel.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, 0f, 0f);
            }
        } else
        {
            Debug.Log("Max Zen Level Achieved");

            // Past the top tier, levels are shown in blocks of 25 starting at
            // ninjaLevels[0].levelID + 1.
            int levelsPerBlock = 25;
            int levelNumber = NINJALEVELS.ninjaLevels[0].levelID + 1;
            int currentLevelIndex = 0;
            // Finds the block start. With levelID 100 and currentLevel 130, the loop stops at 151,
            // and taking away 25 gives 126, so tiles 126 to 150 are shown.
            while(true)
            {
                levelNumber += levelsPerBlock;
                if(levelNumber > currentLevel)
                {
                    
                    break;
                }
            }
            levelNumber -= levelsPerBlock;
            for (int i = 0; i < levelsPerBlock; i++)
            {
                // The 25th tile is a ninja tile with its name child hidden.
                if(i == levelsPerBlock - 1)
                {
                    levels.Add(Instantiate(ninjaLevelGO.GetComponent<Image>()));
                    levels[i].transform.SetParent(levelPanel.transform, false);
                    levels[i].transform.GetChild(0).GetComponent<Text>().text = levelNumber.ToString();
                    levels[i].transform.GetChild(1).gameObject.SetActive(false);
                    levels[i].color = ninjaOrange;
                    if(levelNumber == currentLevel)
                    {
                        // currentLevelIndex stays 0 if the current level is not in the block, for
                        // example when it lies below the block start.
                        currentLevelIndex = i;
                    }
                    break;
                }
                levels.Add(Instantiate(levelNumberGO.GetComponent<Image>()));
                levels[i].transform.SetParent(levelPanel.transform, false);
                levels[i].transform.GetChild(0).GetComponent<Text>().text = levelNumber.ToString();
                if (levelNumber == currentLevel)
                {
                    levels[i].color = ninjaOrange;
                    currentLevelIndex = i;
                }
                else if (levelNumber < currentLevel)
                {
                    levels[i].color = ninjaBlue;
                }
                else
                {
                    levels[i].color = fadedBlue;
                }

                if (i < (levelsPerBlock - 1))
                {
                    levelSeperators.Add(Instantiate(levelNumberSeperatorGO.GetComponent<Image>()));
                    levelSeperators[i].transform.SetParent(levelPanel.transform, false);
                
                    if (levelNumber < currentLevel)
                    {
                        levelSeperators[i].color = ninjaBlue;
                    }
                    else
                    {
                        levelSeperators[i].color = fadedBlue;
                    }
                }
                levelNumber++;

            }

            Canvas.ForceUpdateCanvases();
            // Layout is forced before the tile's position is read, so the strip scrolls to the
            // current tile.
            float posOffset = levels[currentLevelIndex].transform.GetComponent<RectTransform>().anchoredPosition.x;
            levelPanel.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(-posOffset, 0f, 0f);
        }
        FadeInCamera();
    }

    /*
     * Handles the fading in of the level select scene
     * */
    void FadeInCamera()
    {
        if (fadeInOut != null)
        {
            // HideFade deactivates the panel once it is transparent, so it no longer sits over the
            // screen.
            fadeInOut.DOFade(0f, fadeTime).OnComplete(HideFade);
        }
    }
    /*
     * Handles the fading out of the level select scene
     * */
    void FadeOutCamera(int buttonID)
    {
        if (!fadeInOut.gameObject.activeInHierarchy)
        {
            fadeInOut.gameObject.SetActive(true);
        }

        if (fadeInOut != null)
        {
            // Button ID 1 starts the level, and any other value returns to the menu.
            if (buttonID == 1)
            {
                fadeInOut.DOFade(1f, fadeTime).OnComplete(StartLevel);
            } else
            {
                fadeInOut.DOFade(1f, fadeTime).OnComplete(BackToMenu);
            }
        }
    }
    /*
     * Deactivates the fade object once the fade has occurred
     * */
    void HideFade()
    {
        if (fadeInOut != null)
        {
            fadeInOut.gameObject.SetActive(false);
        }
    }

    /*
     * Button method that controls the fading out of the level select scene and visiting the next level
     * */
    public void PlayLevelButton()
    {
        int buttonId = 1;
        if(fadeInOut != null)
        {
            FadeOutCamera(buttonId);
            
        } else
        {
            StartLevel();
        }
    }
    /*
     * Button method that controls the fading out of the level select scene and returns to the menu
     * */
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
    /*
     * Loads game scene
     * */
    void StartLevel()
    {
        // Build index 3 is loaded as the game scene.
        SceneManager.LoadScene(3);
    }
    void BackToMenu()
    {
        //Destroys the SoundTrack
         if(SoundTrackManager.instance != null)
        {
            Destroy(SoundTrackManager.instance.gameObject);
        }
        // Build index 1 is loaded as the menu.
        SceneManager.LoadScene(1);
    }
}
