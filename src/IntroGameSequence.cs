using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

// Handles the initial logo screen that pops up when you load the game on mobile. 
/* This scene in unity only contains a background panel, a logo, some titletext Letters and an IntroGameSequence component on an empty object
*/
public class IntroGameSequence : MonoBehaviour {

	public GameObject[] flyingLetters;	//List of gameobjects that hold the flying letters.
	public Image logo;	//Logo image that fades in and out with the title text.
	public GameObject loadingText; //Loading text to display while loading the next scene		
	public Transform titleTextWord;	//First group of titleText letters in the scene.
	public Transform titleTextNinja; //Second group of titleText letters in the scene.
	[HideInInspector]
	public int brokenLetters;	//Stores the number of letters destroyed so far.
	private List<RectTransform> titleText = new List<RectTransform>();	//Titletext List that stores each letter created from TitleTextWord and titleTextNinja transforms.


	//run once the scene has been created, stores the title letters in one list and starts the flying letters

	void Start () {
		// If either group is missing, titleText stays empty and the show step only fades the logo.
		if(titleTextWord != null & titleTextNinja != null){
			foreach(Transform thisTransform in titleTextWord){
				titleText.Add(thisTransform.GetComponent<RectTransform>());
			}
			foreach(Transform thisTransform in titleTextNinja){
				titleText.Add(thisTransform.GetComponent<RectTransform>());
			}
		}
		// With no flying letters nothing is started here, so CheckBrokenLettrs is never reached.
		if(flyingLetters.Length > 0){
			StartCoroutine (CreateLetters ());
		}
	}
	
	
	//Coroutine that makes the flying letters begin their movements to the destruct wall at random times.
	IEnumerator CreateLetters(){
		yield return new WaitForSeconds (1f);
		for (int i =0; i<flyingLetters.Length; i++) {
			flyingLetters[i].SetActive(true);
			// Every element needs an IntroGameFlyingText component. The first launch is 1 s after
			// start, then launches are 0.25 to 1 s apart at random.
			flyingLetters[i].GetComponent<IntroGameFlyingText>().BeginMove();
			yield return new WaitForSeconds(Random.Range(0.25f, 1f));
		}
	}
	
	/*
	Method called from a flyingLetters, compares the number of letters broken when met with the max flying letters object to check
	if all the letters have been destroyed.
	*/
	public void CheckBrokenLettrs(){
		// Each letter reports once when its move ends, so this passes only after the last one has
		// landed.
		if(brokenLetters >= flyingLetters.Length){
			StartCoroutine(ShowTitleText());
		}
	}
	
	
	//Coroutine that rotates the title text letters on screen and fades in the logo
	IEnumerator ShowTitleText(){
		yield return new WaitForSeconds (0.15f);
		for (int i = 0; i<titleText.Count; i++) {
			// Letters turn to zero rotation one after another, 0.05 s apart. With 10 letters, the
			// last starts about 0.45 s after the first.
			titleText[i].DORotate (new Vector3(0f,0f,0f), 0.5f);
			yield return new WaitForSeconds (0.05f);
		}
		if(logo != null){
			logo.DOFade(1f,0.5f);
		}
		StartCoroutine (HideTitleText ());
	}
	
	
	//Wait 3seconds for user to read text, then fades out the logo and rotates the letters back off screen.
	IEnumerator HideTitleText(){
		yield return new WaitForSeconds (3f);
		if(logo != null){
			logo.DOFade(0f, 1f);
		}
		for (int i = 0; i<titleText.Count; i++) {
			// A 90° turn on Y leaves each letter edge-on, which hides it.
			titleText[i].DORotate (new Vector3(0f,90f,0f), 0.5f);
			yield return new WaitForSeconds (0.05f);
		}
		StartCoroutine (LoadMainMenu ());
	}
	
	IEnumerator LoadMainMenu(){
		yield return new WaitForSeconds (1f);
		//Activate loading screen
		if(loadingText != null){
			loadingText.SetActive(true);
		}
        //Load Scene
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
    }
}
