/*
 * Pools letter objects under the LetterDatabase object and launches them upward one at a time.
 * Start creates totalLetters hidden copies of the prefab. PrepareTheLetters claims the first
 * children, one for each entry in theCurrentLetters. FireTheLetters launches a random claimed
 * letter and repeats through FireDelay until none remain. ResetWordCannonVariables hides the
 * letters and empties both lists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WordCannon : MonoBehaviour {

	public GameObject flyingLetterPrefab;
	private List<GameObject> flyingLetters = new List<GameObject>();
	public List<string> theCurrentLetters = new List<string>();

	public int totalLetters;

	private GameObject letterDatabase;

	void Start () 
	{
		letterDatabase = GameObject.Find ("LetterDatabase");

		for(int i = 0; i < totalLetters; i++)
		{
			GameObject go = Instantiate (flyingLetterPrefab);
			go.transform.SetParent(letterDatabase.transform, false);
			go.SetActive(false);
		}
	}

	/// <summary>
	/// Child i gets letter i, so LetterDatabase needs at least as many children as
	/// theCurrentLetters has entries, and flyingLetters should start empty, as a reset leaves it.
	/// </summary>
	public void PrepareTheLetters()
	{
		for(int i = 0; i < theCurrentLetters.Count; i++)
		{
			//add the letter database object to the flying lettters list

			flyingLetters.Add (letterDatabase.transform.GetChild (i).gameObject);
				
			//set its name to match the letter

			flyingLetters[i].name = theCurrentLetters [i];

			//set its start position

			flyingLetters[i].transform.position = new Vector3(0f,-4f,0f);

			if(flyingLetters[i].GetComponent<TextMesh>() != null)
			{
				flyingLetters[i].GetComponent<TextMesh>().text = theCurrentLetters [i];
			}
		}
	}

	public void FireTheLetters()
	{
		//choose a random letters

		int randomLetter = Random.Range(0, flyingLetters.Count);

		flyingLetters [randomLetter].SetActive (true);

		flyingLetters [randomLetter].GetComponent<Rigidbody> ().velocity = new Vector3 (0f, 0f, 0f);
		flyingLetters [randomLetter].GetComponent<Rigidbody>().isKinematic = false;
		// The int overload of Random.Range excludes its maximum, so the upward impulse is 10 or
		// 11, and the sideways impulse falls between -2.8 and 2.8.
		flyingLetters [randomLetter].GetComponent<Rigidbody>().AddForce (new Vector3(Random.Range(-2.8f,2.8f),Random.Range(10,12),0f), ForceMode.Impulse);

		flyingLetters.Remove(flyingLetters[randomLetter]);
	
		StartCoroutine (FireDelay ());
	}

	IEnumerator FireDelay()
	{
		yield return new WaitForSeconds (Random.Range (0.25f, 0.5f));

		if(flyingLetters.Count > 0)
		{
			FireTheLetters ();
		}
	}

	public void ResetWordCannonVariables()
	{
		foreach(Transform child in letterDatabase.transform)
		{
			if(child.gameObject.activeInHierarchy)
			{
				child.gameObject.SetActive(false);
			}
		}

		flyingLetters.Clear ();
		theCurrentLetters.Clear ();
	}
}
