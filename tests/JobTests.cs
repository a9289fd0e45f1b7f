// One short test a job, through the example's scenes as the program joins them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
	/// <summary>
	/// Each active word tile holds its letter in the Text on its first child, and inactive tiles
	/// are left out, so the result is the word as shown.
	/// </summary>
	static string Word(List<GameObject> tiles)
	{
		return string.Concat(tiles.Where(t => t.activeInHierarchy).Select(t => t.transform.GetChild(0).GetComponent<Text>().text));
	}

	/// <summary>
	/// The active children of LetterDatabase are counted; the tests take these as the letters in
	/// flight.
	/// </summary>
	static int LettersInFlight()
	{
		return Play.Find("LetterDatabase").transform.Cast<Transform>().Count(t => t.gameObject.activeInHierarchy);
	}

	// Slices the letter with the mouse in the next frame; false while it isn't in flight and clear.
	static bool Slice(string letter)
	{
		// The mouse is released before Aim, so the frame that follows starts from a released
		// button unless Aim itself presses it.
		Input.mouseHeld = false;
		bool aimed = Player.Aim(letter);
		// The frame runs even when Aim misses. Inside Play.Until, each try therefore advances time
		// twice, and the result says only whether the letter was found.
		Host.Frame();
		return aimed;
	}

	[Fact]
	public void IntroLandsTheLettersShowsTheTitleThenTheLoadingTextAndTheMainMenu()
	{
		Play.Start(0);
		// Start runs with the default seed of 1, and Until waits up to its default of 120 seconds
		// for all five Broken letters.
		Assert.True(Play.Until(() => "ABCDE".All(c => Play.Find("Broken " + c) != null)));
		Assert.All("ABCDE", c => Assert.Null(Play.Find("Flying " + c)));
		Image logo = Play.Get<Image>("Logo");
		Assert.True(Play.Until(() => logo.color.a == 1, 2));
		// Every tile in both title rows must end with no turn about y.
		Assert.All(Play.Find("TitleTop").transform.Cast<Transform>().Concat(Play.Find("TitleBottom").transform.Cast<Transform>()),
			tile => Assert.Equal(0, tile.localRotation.eulerAngles.y));
		Assert.True(Play.Until(() => Host.loadedScene == 1, 10));
		string screen = Play.screen.ToString();
		// IndexOf gives -1 when a line is missing, which falls outside the range. The loading text
		// must therefore be printed, and no later than the line the host prints for scene 1.
		Assert.InRange(screen.IndexOf("Loading: Loading..."), 0, screen.IndexOf("scene 1 loaded"));
	}

	[Fact]
	public void MainMenuDropsTenLettersAndPutsAFallenOneBackAboveTheScreen()
	{
		Play.Start(1);
		// One frame lets the menu spawn its letters before they are counted.
		Host.Frame();
		TextMesh[] letters = Object.FindObjectsOfType<TextMesh>();
		Assert.Equal(10, letters.Length);
		Assert.All(letters, letter => Assert.Matches("^[A-Z]$", letter.text));
		// The letter lowest at the start is followed. Once it falls below -8, one more frame must
		// put it back between 5 and 14.
		Transform lowest = letters.OrderBy(letter => letter.transform.position.y).First().transform;
		Assert.True(Play.Until(() => lowest.position.y < -8, 5));
		Host.Frame();
		Assert.InRange(lowest.position.y, 5, 14);
		// It starts its next fall from rest, not at the speed it reached.
		Assert.InRange(lowest.GetComponent<Rigidbody>().velocity.y, -0.5f, 0);
	}

	[Fact]
	public void LevelSelectShowsTheRanksAndTheStripPlaysTheLevelAndGoesBack()
	{
		// Prefs start empty except CurrentLevel 15, which the ranks, labels and strip below are
		// checked against.
		Play.Start(2, prefs: ("CurrentLevel", 15));
		Host.Frame();
		LevelSelectManager manager = Play.Get<LevelSelectManager>("LevelSelectManager");
		Assert.Equal("Play Level 15", Play.Text("Play Label"));
		Transform[] ranks = Play.Find("ZenLevelGrid").transform.Cast<Transform>().ToArray();
		Assert.Equal(new[] { "tick", "tick", "arrow", "lock", "lock", "lock", "lock", "lock", "lock", "lock" }, ranks.Select(r => r.GetChild(0).GetComponent<Image>().sprite.name));
		Assert.Equal("Student", ranks[2].GetChild(1).GetComponent<Text>().text);
		// Separator clones sit between the level tiles and are dropped, leaving the tiles for
		// levels 12 to 18.
		Image[] tiles = Play.Find("LevelPanel").transform.Cast<Transform>().Where(t => t.name != "Separator(Clone)").Select(t => t.GetComponent<Image>()).ToArray();
		Assert.Equal(new[] { "12", "13", "14", "15", "16", "17", "18" }, tiles.Select(t => t.transform.GetChild(0).GetComponent<Text>().text));
		Assert.Equal("Apprentice", tiles[6].transform.GetChild(1).GetComponent<Text>().text);
		// Levels 12 to 14 are blue, 15 orange, 16 and 17 faded, and 18 orange again.
		Assert.Equal(new[] { manager.ninjaBlue, manager.ninjaBlue, manager.ninjaBlue, manager.ninjaOrange, manager.fadedBlue, manager.fadedBlue, manager.ninjaOrange },
			tiles.Select(t => t.color));
		Play.Get<Button>("Play").Click();
		Assert.True(Play.Until(() => Host.loadedScene == 3, 2));

		// Starting at scene 1 creates SoundTrack, and a direct load of scene 2 follows. The two
		// frames let the end-of-frame load take place.
		Play.Start(1);
		GameObject soundTrack = Play.Find("SoundTrack");
		SceneManager.LoadScene(2);
		Host.Frame();
		Host.Frame();
		// The test uses Object's own == here rather than Assert.NotNull, because that operator
		// counts a destroyed object as null. The track must survive the move to level select and
		// be gone once Back reaches the main menu.
		Assert.True(soundTrack != null);
		Play.Get<Button>("Back").Click();
		Assert.True(Play.Until(() => Host.loadedScene == 1, 2));
		Assert.True(soundTrack == null);
	}

	[Fact]
	public void ArcadeLevelSlicedInOrderPassesShowsItsStatisticsAndContinuesToLevelSelect()
	{
		// With seed 1 and slicing right, every word must count as correct and none as wrong, and
		// the saved totals must match the stats panel.
		Play.Start(3, seed: 1, slice: "right");
		ArcadeModeManager manager = Play.Get<ArcadeModeManager>("ArcadeModeManager");
		Assert.True(Play.Until(() => Play.Find("Stats") != null));
		string total = Play.Text("StatsTotalWords");
		Assert.Equal(total, Play.Text("StatsCorrectWords"));
		Assert.Equal("0", Play.Text("StatsWrongWords"));
		Assert.Equal(int.Parse(total), PlayerPrefs.GetInt("TotalCorrectWords"));
		Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.Equal(PlayerPrefs.GetString("LongestWord"), Play.Text("StatsLongestWord"));
		Assert.Equal(5, Play.Text("StatsLongestWord").Length);
		// The two outro tile rows together spell LEVELCOMPLETE.
		Assert.Equal("LEVELCOMPLETE", Play.Tiles(manager.introOutroLevelText, manager.introOutroLevelNumberAndFinishText));
		Play.Get<Button>("Continue").Click();
		Assert.True(Play.Until(() => Host.loadedScene == 2, 2));
	}

	/// <summary>
	/// Each row gives the menu scene, the game scene its Play button loads, the pref key for the
	/// best score, the text expected for 1234, and the index into NINJALEVELS.ninjaLevels of the
	/// rank the description names.
	/// </summary>
	[Theory]
	[InlineData(4, 5, "HSMHighScore", "Current Highscore:\n1234", 8)]
	[InlineData(6, 7, "SMHighScore", "Current Top Score:\n1234", 5)]
	public void ModeMenuIsLockedAtALowLevelAndAboveItsRankShowsTheScoreAndPlays(int scene, int game, string key, string score, int rank)
	{
		Play.Start(scene, prefs: ("CurrentLevel", 1));
		Host.Frame();
		Assert.Equal("- Locked - ", Play.Text("Play Label"));
		Assert.False(Play.Get<Button>("Play").interactable);
		Assert.Contains("Zen Level of " + NINJALEVELS.ninjaLevels[rank].ninjaLevelName + " or higher", Play.Text("Description"));
		Play.Get<Button>("Play").Click();
		// A condition that never holds makes Until run a full 2 seconds of frames, which is time
		// enough for a load, yet the scene must not change.
		Play.Until(() => false, 2);
		Assert.Equal(scene, Host.loadedScene);

		// At CurrentLevel 30 the same menu must show the stored 1234 and load its game.
		Play.Start(scene, prefs: new[] { ("CurrentLevel", 30), (key, 1234) });
		Host.Frame();
		Assert.Equal(score, Play.Text("HighScore"));
		Play.Get<Button>("Play").Click();
		Assert.True(Play.Until(() => Host.loadedScene == game, 2));
	}

	[Fact]
	public void HighScoreGameScoresLetterValuesTimesLengthTimesComboAndSavesTheScoreWhenTimeRunsOut()
	{
		Player player = Play.Start(5, seed: 1);
		// The scripted player is detached so that the test slices the first word by hand.
		Host.beforeFrame = null;
		HighScoreModeManager manager = Play.Get<HighScoreModeManager>("HighScoreModeManager");
		Assert.True(Play.Until(() => LettersInFlight() == 5, 30));
		string word = Word(manager.wordUI);
		foreach (char letter in word)
		{
			// Each letter gets 0.4 seconds to be aimed at and sliced, so the slices follow each
			// other closely.
			Assert.True(Play.Until(() => Slice(letter.ToString()), 0.4));
		}
		// The five letters give length 5 and a combo of 5. If their scores summed to 8, the label
		// would have to read Score: 200.
		int score = word.Sum(c => LetterList.letterScores[c.ToString()]) * 5 * 5;
		Assert.True(Play.Until(() => Play.Text("Score") == "Score: " + score, 3));

		// The scripted player takes over, slicing right until time runs out, and the later words
		// must lift the final score above the hand-sliced one.
		Host.beforeFrame = player.Frame;
		player.slice = "right";
		Assert.True(Play.Until(() => Play.Find("Stats") != null, 200));
		Assert.Equal("Time Left: 0:00", manager.wordCounter.text);
		Assert.StartsWith("GAMEOVER", Play.Tiles(manager.introOutroLevelText, manager.introOutroLevelNumberAndFinishText));
		// The saved best, the shown score and the shown best must all agree.
		Assert.Equal(Play.Text("StatsScore"), PlayerPrefs.GetInt("HSMHighScore").ToString());
		Assert.Equal(Play.Text("StatsScore"), Play.Text("StatsHighScore"));
		Assert.True(int.Parse(Play.Text("StatsScore")) > score);
	}

	[Fact]
	public void SurvivalGameGivesALifeBackOnTheFifthWordAndEndsWhenTheLivesAreGone()
	{
		// Seed 12 fixes the words, and the player slices right.
		Player player = Play.Start(7, seed: 12, slice: "right");
		Host.Frame();
		GameObject lives = Play.Find("Lives");
		// A life counts as lit only when its image is fully opaque.
		int Lit() => Play.Colors(lives).Count(c => c.a == 1);
		Assert.Equal(3, Lit());
		Assert.True(Play.Until(() => Lit() == 2, 200));
		Assert.True(Play.Until(() => Play.Text("Score") == "Amount of Words: 4", 200));
		// The count is taken before the fifth word, and that word must add one life within a
		// second.
		int before = Lit();
		Assert.True(Play.Until(() => Play.Text("Score") == "Amount of Words: 5", 30));
		Assert.True(Play.Until(() => Lit() == before + 1, 1));

		// With slicing stopped, the lives run out, and the five words already finished become the
		// saved and shown score.
		player.slice = "none";
		Assert.True(Play.Until(() => Play.Find("Stats") != null, 200));
		Assert.Equal(0, Lit());
		Assert.Equal(5, PlayerPrefs.GetInt("SMHighScore"));
		Assert.Equal("5", Play.Text("StatsScore"));
	}

	[Fact]
	public void HintRevealsTheFirstHiddenLetterAndDoesNothingWithNoneLeft()
	{
		// Prefs start empty, so the 5 hints seen after one frame were written by the game itself.
		Play.Start(3, seed: 12);
		Host.Frame();
		Assert.Equal("Hints(5)", Play.Text("Hint Label"));
		Assert.Equal(5, PlayerPrefs.GetInt("Hints"));
		ArcadeModeManager manager = Play.Get<ArcadeModeManager>("ArcadeModeManager");
		Assert.True(Play.Until(() => manager.wordUI[0].activeInHierarchy, 10));
		// Hidden letters are active tiles whose letter child is switched off.
		GameObject[] hidden = manager.wordUI.Where(t => t.activeInHierarchy && !t.transform.GetChild(0).gameObject.activeSelf).ToArray();
		Assert.True(hidden.Length > 1);
		Play.Get<Button>("Hint").Click();
		// Only the first hidden letter is revealed, and one hint is spent.
		Assert.True(hidden[0].transform.GetChild(0).gameObject.activeSelf);
		Assert.False(hidden[1].transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(4, PlayerPrefs.GetInt("Hints"));
		Assert.Equal("Hints(4)", Play.Text("Hint Label"));

		// With no hints left, the click must reveal nothing and keep the count at 0.
		Play.Start(3, seed: 12, prefs: ("Hints", 0));
		Host.Frame();
		manager = Play.Get<ArcadeModeManager>("ArcadeModeManager");
		Assert.True(Play.Until(() => manager.wordUI[0].activeInHierarchy, 10));
		hidden = manager.wordUI.Where(t => t.activeInHierarchy && !t.transform.GetChild(0).gameObject.activeSelf).ToArray();
		Play.Get<Button>("Hint").Click();
		Assert.False(hidden[0].transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Hints"));
	}

	[Fact]
	public void TouchSlicesAsTheMouseDoesAndCombosCountSlicesWithinHalfASecond()
	{
		Play.Start(3, seed: 12);
		// The player is detached so that the test drives the mouse and touch itself.
		Host.beforeFrame = null;
		ArcadeModeManager manager = Play.Get<ArcadeModeManager>("ArcadeModeManager");
		Assert.True(Play.Until(() => LettersInFlight() == 5, 30));
		string word = Word(manager.wordUI);

		Assert.True(Player.Aim(word[0].ToString()));
		// The mouse is released and a moving touch is placed where Aim put the pointer, so only
		// the touch can slice. It is cleared after one frame so that it slices once.
		Input.mouseHeld = false;
		Input.touches.Add(new Touch { phase = TouchPhase.Moved, position = Input.mousePosition });
		Host.Frame();
		Input.touches.Clear();
		Assert.Equal(1, manager.wordSlice.numberOfLettersSliced);
		// A second slice within 0.4 seconds makes the combo 2.
		Assert.True(Play.Until(() => Slice(word[1].ToString()), 0.4));
		Assert.EndsWith("\nX 2", Play.Text("Combo"));

		// Waiting 0.6 seconds, past half a second, breaks the combo, so the last three letters
		// build it back up only to 3.
		Play.Until(() => false, 0.6);
		foreach (char letter in word.Substring(2))
		{
			Assert.True(Play.Until(() => Slice(letter.ToString()), 0.4));
		}
		Assert.EndsWith("\nX 3", Play.Text("Combo"));
	}
}
