/*
 * Holds the point value of each letter in a static dictionary that any code can read without an
 * instance. Values run from 10 to 100, for example A scores 10 and Q scores 100.
 */
using UnityEngine;
using System.Collections.Generic;

//Stores the letter point scores as a static dicitionary with graphs and letters.
public class LetterList : MonoBehaviour
{

    /// <summary>
    /// Keys are single uppercase strings, so a lookup with a lowercase letter or any other key
    /// finds nothing, and the indexer throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<string, int> letterScores = new Dictionary<string, int>
        {
            {"A", 10},
            {"B", 30},
            {"C", 30},
            {"D", 20},
            {"E", 10},
            {"F", 40},
            {"G", 20},
            {"H", 40},
            {"I", 10},
            {"J", 80},
            {"K", 50},
            {"L", 10},
            {"M", 30},
            {"N", 10},
            {"O", 10},
            {"P", 30},
            {"Q", 100},
            {"R", 10},
            {"S", 10},
            {"T", 10},
            {"U", 10},
            {"V", 40},
            {"W", 40},
            {"X", 80},
            {"Y", 40},
            {"Z", 100},
      };

}
