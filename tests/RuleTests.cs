// The rules that the jobs rest on: the rank for a level, a level's word count and pass mark, the
// level strip past the top rank, and where the modes unlock.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
	// The first rank whose levelID is below the level; level 1 finds the last.
	[Theory]
	[InlineData(1, "Beginner")]
	[InlineData(5, "Beginner")]
	[InlineData(6, "Novice")]
	[InlineData(90, "Master")]
	[InlineData(91, "Grandmaster")]
	[InlineData(500, "Grandmaster")]
	public void ArcadeLevelPlaysAtTheRankItHasReached(int level, string rank)
	{
		Play.Start(3, prefs: ("CurrentLevel", level));
		Host.Frame();
		Assert.Equal("Level " + level, Play.Text("LevelNumber"));
		Assert.Equal(rank, Play.Text("ZenLevel"));
	}

	// The rank's word count, and the share of it that is drawn solid as the pass mark.
	[Theory]
	[InlineData(1, 9)]
	[InlineData(95, 0)]
	public void ArcadeLevelShowsTheRanksWordCountAndPassMark(int level, int rank)
	{
		NINJALEVELS.NinjaLevel ninjaLevel = NINJALEVELS.ninjaLevels[rank];
		for (int seed = 1; seed <= 5; seed++)
		{
			Play.Start(3, seed, prefs: ("CurrentLevel", level));
			Host.Frame();
			Color[] markers = Play.Colors(Play.Find("WordMarkers"));
			int solid = markers.Count(c => c.a == 1);
			Assert.InRange(markers.Length, ninjaLevel.minWordsToComplete, ninjaLevel.maxWordsToComplete);
			Assert.InRange(solid, (int)(markers.Length * ninjaLevel.percentageToComplete / 100), (int)((markers.Length + 1) * ninjaLevel.percentageToComplete / 100));
			Assert.All(markers.Skip(solid), c => Assert.Equal(0.25f, c.a));
			Assert.True(Play.Until(() => Play.Text("WordCounter") != "", 10));
			Assert.Equal("1/" + markers.Length, Play.Text("WordCounter"));
		}
	}

	// Correct words up to the pass mark, then wrong ones: the mark passes, one fewer fails.
	[Theory]
	[InlineData(0, "LEVELCOMPLETE", 5)]
	[InlineData(-1, "LEVELFAILED", 4)]
	public void ArcadeLevelPassesOnlyAtItsPassMark(int offset, string shown, int levelAfter)
	{
		Player player = Play.Start(3, seed: 3, slice: "right", prefs: ("CurrentLevel", 4));
		Host.Frame();
		ArcadeModeManager manager = Play.Get<ArcadeModeManager>("ArcadeModeManager");
		int correct = Play.Colors(Play.Find("WordMarkers")).Count(c => c.a == 1) + offset;
		Assert.True(Play.Until(() => PlayerPrefs.GetInt("TotalCorrectWords") == correct));
		player.slice = "wrong";
		Assert.True(Play.Until(() => Play.Text("WrongAnswer") != null));
		Assert.Matches("^Wrong Answer\n - [A-Z]{5}$", Play.Text("WrongAnswer"));
		Assert.True(Play.Until(() => Play.Tiles(manager.introOutroLevelText, manager.introOutroLevelNumberAndFinishText).StartsWith(shown)));
		Assert.Equal(levelAfter, PlayerPrefs.GetInt("CurrentLevel"));
		Assert.True(Play.Until(() => Host.loadedScene == 2 || Play.Find("Stats") != null, 10));
		Assert.Equal(offset == 0, Play.Find("Stats") != null);
	}

	// Past the top rank the strip shows blocks of 25 levels from the top rank's levelID + 1.
	[Theory]
	[InlineData(91, 91)]
	[InlineData(115, 91)]
	[InlineData(116, 116)]
	[InlineData(130, 116)]
	public void LevelSelectPastTheTopRankShowsTheBlockOf25HoldingTheLevel(int level, int first)
	{
		Play.Start(2, prefs: ("CurrentLevel", level));
		Host.Frame();
		LevelSelectManager manager = Play.Get<LevelSelectManager>("LevelSelectManager");
		Transform[] strip = Play.Find("LevelPanel").transform.Cast<Transform>().ToArray();
		Image[] tiles = strip.Where(t => t.name != "Separator(Clone)").Select(t => t.GetComponent<Image>()).ToArray();
		Assert.Equal(24, strip.Length - tiles.Length);
		Assert.Equal(Enumerable.Range(first, 25).Select(n => n.ToString()), tiles.Select(t => t.transform.GetChild(0).GetComponent<Text>().text));
		Assert.Equal(manager.ninjaOrange, tiles[level - first].color);
		Assert.All(tiles.Take(level - first), t => Assert.Equal(manager.ninjaBlue, t.color));
		Assert.False(tiles[24].transform.GetChild(1).gameObject.activeSelf);
		Assert.Contains("log Max Zen Level Achieved", Play.screen.ToString());
		Assert.Equal("arrow", Play.Find("ZenLevelGrid").transform.GetChild(9).GetChild(0).GetComponent<Image>().sprite.name);
	}

	// A mode opens once the level is above its rank's levelID.
	[Theory]
	[InlineData(4, 5, true)]
	[InlineData(4, 6, false)]
	[InlineData(6, 26, true)]
	[InlineData(6, 27, false)]
	public void ModeMenuUnlocksAboveItsRank(int scene, int level, bool locked)
	{
		Play.Start(scene, prefs: ("CurrentLevel", level));
		Host.Frame();
		Assert.Equal(locked, Play.Text("Play Label") == "- Locked - ");
		Assert.Equal(!locked, Play.Get<Button>("Play").interactable);
		Assert.Equal(locked, Play.Text("HighScore") == "");
	}
}
