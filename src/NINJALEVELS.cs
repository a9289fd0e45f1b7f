using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The ranks (Zen levels) and the word lists they draw from. Like the word lists, everything here is
/// static, so it is read through the class name without a GameObject.
/// </summary>
public class NINJALEVELS : MonoBehaviour
{
	public class NinjaLevel
	{
		public int levelID;
		public string ninjaLevelName;
		public float minWordsToComplete;
		public float maxWordsToComplete;
		public float percentageToComplete;
		public int percentageOfLettersToReveal;
		public int[] dictionaryID;
	}

	/// <summary>
	/// Indexes 0, 1 and 2 of dictionaryID.
	/// </summary>
	public static List<string[]> theDictionary = new List<string[]>
	{
		FiveLetterWords.fiveLetterWords,
		SevenLetterWords.sevenLetterWords,
		EightLetterWords.eightLetterWords
	};

	/// <summary>
	/// A rank is reached once the level number is above its levelID, so the list runs from the
	/// highest levelID down to 0. Higher ranks show more words, need a larger share of them, hide
	/// more letters and draw longer words.
	/// </summary>
	public static NinjaLevel[] ninjaLevels = {
		new NinjaLevel { levelID = 90, ninjaLevelName = "Grandmaster", minWordsToComplete = 14, maxWordsToComplete = 18, percentageToComplete = 90, percentageOfLettersToReveal = 90, dictionaryID = new int[] { 2 } },
		new NinjaLevel { levelID = 75, ninjaLevelName = "Master", minWordsToComplete = 13, maxWordsToComplete = 17, percentageToComplete = 85, percentageOfLettersToReveal = 85, dictionaryID = new int[] { 2 } },
		new NinjaLevel { levelID = 60, ninjaLevelName = "Expert", minWordsToComplete = 12, maxWordsToComplete = 16, percentageToComplete = 80, percentageOfLettersToReveal = 80, dictionaryID = new int[] { 1, 2 } },
		new NinjaLevel { levelID = 48, ninjaLevelName = "Veteran", minWordsToComplete = 11, maxWordsToComplete = 15, percentageToComplete = 75, percentageOfLettersToReveal = 75, dictionaryID = new int[] { 1, 2 } },
		new NinjaLevel { levelID = 36, ninjaLevelName = "Adept", minWordsToComplete = 10, maxWordsToComplete = 14, percentageToComplete = 70, percentageOfLettersToReveal = 70, dictionaryID = new int[] { 1 } },
		new NinjaLevel { levelID = 26, ninjaLevelName = "Skilled", minWordsToComplete = 9, maxWordsToComplete = 13, percentageToComplete = 65, percentageOfLettersToReveal = 60, dictionaryID = new int[] { 0, 1 } },
		new NinjaLevel { levelID = 18, ninjaLevelName = "Apprentice", minWordsToComplete = 8, maxWordsToComplete = 12, percentageToComplete = 60, percentageOfLettersToReveal = 50, dictionaryID = new int[] { 0, 1 } },
		new NinjaLevel { levelID = 11, ninjaLevelName = "Student", minWordsToComplete = 7, maxWordsToComplete = 10, percentageToComplete = 55, percentageOfLettersToReveal = 45, dictionaryID = new int[] { 0 } },
		new NinjaLevel { levelID = 5, ninjaLevelName = "Novice", minWordsToComplete = 6, maxWordsToComplete = 9, percentageToComplete = 50, percentageOfLettersToReveal = 40, dictionaryID = new int[] { 0 } },
		new NinjaLevel { levelID = 0, ninjaLevelName = "Beginner", minWordsToComplete = 5, maxWordsToComplete = 8, percentageToComplete = 50, percentageOfLettersToReveal = 30, dictionaryID = new int[] { 0 } }
	};
}
