/*
 * Spawns numberOfText copies of letterTile when the menu starts and attaches MainMenuFallingText
 * to each, which then handles their falling and recycling.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenuFallingTextManager : MonoBehaviour {

    public GameObject letterTile;
    public int numberOfText = 10;
    private List<GameObject> fallingLetters = new List<GameObject>();

	// Use this for initialization
	void Start () {
        if(letterTile != null)
        {
            for(int i = 0; i < numberOfText; i++)
            {
                fallingLetters.Add(Instantiate(letterTile));
                fallingLetters[i].AddComponent<MainMenuFallingText>();
                fallingLetters[i].transform.GetChild(0).gameObject.SetActive(false);
                // Integer Random.Range excludes its upper bound, so x falls in -4 to 3 and y in -2
                // to 9.
                fallingLetters[i].transform.position = new Vector3(Random.Range(-4, 4), Random.Range(-2, 10), Random.Range(-2, -6));
            }
        }
      
	}
	
}
