using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Turns mouse drags and touch moves into raycast hits on letters, plays the slice feedback and
/// passes each hit to whichever mode manager is set.
/// </summary>
public class WordSlice : MonoBehaviour {

	public ArcadeModeManager ArcadeModeManager;
	public HighScoreModeManager HighScoreModeManager;
    public SurvivalModeManager SurvivalModeManager;

    private List<GameObject> selectedLetters = new List<GameObject>();

	[HideInInspector]
	public int numberOfLettersSliced;
	public GameObject sliceTrail;
	public List<GameObject> letterSliceEffect = new List<GameObject>();

	//Combo stuff

	private int combo;
	private bool resetCombo;
	private float timeToReset;
	public Text comboMultiplierText;
	private Vector2 comboMTextPos;
	private int comboI;

	public bool useCombos = true;

	//Sound Stuff

	private AudioSource myAudioSource;
	public AudioClip[] swoosh;

	//Combo Text

	private List<string> comboText = new List<string>
	{
		"EPIC COMBO!",
		"SWEET COMBO!",
		"GOOD JOB",
		"NICE ONE",
		"YOU'RE ON FIRE!"
	};

	public Color[] comboTextColours;

	void Start () 
	{
		//set the position of the combo multiplier text

		if(comboMultiplierText != null)
		{
			comboMTextPos = comboMultiplierText.GetComponent<RectTransform> ().position;
		}

		if(gameObject.GetComponent<AudioSource>() != null)
		{
			myAudioSource = gameObject.GetComponent<AudioSource> ();
		}
	}
	
	/// <summary>
	/// Mouse and touch are checked separately, so both can report a hit in the same frame; the
	/// selectedLetters check stops a double count.
	/// </summary>
	void Update () 
	{
		//If we're using the mouse, this function is called

		if(Input.GetMouseButton (0))
		{	
			//position a sprite where the mouse/touch is

			float posX = Input.mousePosition.x;
			float posY = Input.mousePosition.y;

			Vector3 mousePos = Camera.main.ScreenToWorldPoint(new Vector3(posX, posY, 15));

			sliceTrail.transform.position = mousePos;

			Ray ray = GetComponent<Camera> ().ScreenPointToRay (Input.mousePosition);

			GetPlayerInput(ray);
		}

		//If we're using touch controls, this function is called

		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				Ray ray = GetComponent<Camera> ().ScreenPointToRay (Input.GetTouch(0).position);

				GetPlayerInput(ray);
			}
		}

		// A combo lasts while slices come within 0.5 seconds of each other; after a quiet half
		// second, combo drops back to zero.
		if(resetCombo)
		{
			timeToReset -= Time.deltaTime;
			if(timeToReset <= 0f)
			{
				combo = 0;
				resetCombo = false;
			}
		}
	}

	//We check what is being touched here and if it meets the requirements, we add it to the selectedLetters list

	void GetPlayerInput(Ray ray)
	{
		RaycastHit hit;

		// Only objects with one-character names count as letters, and each object is accepted once
		// per round.
		if(Physics.Raycast(ray, out hit) && !selectedLetters.Contains(hit.transform.gameObject) && (hit.transform.name.Length == 1))
		{
			//the sound is played here after the touch checks

			if(myAudioSource != null && (swoosh.Length > 0))
			{
				myAudioSource.PlayOneShot (swoosh[Random.Range(0,swoosh.Length)]);
			}

			//add letters to selected letters list

			selectedLetters.Add (hit.transform.gameObject);

			//letter piece effects

			hit.transform.GetComponent<Rigidbody>().isKinematic = false;

			//each piece of the selectedLetter has particles assigned to it 

			letterSliceEffect [numberOfLettersSliced].transform.position = hit.transform.position;
			letterSliceEffect [numberOfLettersSliced].SetActive (true);

			//Deactivate game object that is touched/sliced

			hit.transform.gameObject.SetActive (false);

			combo++;
			Combo ();

			//We send the letter checks over to the ArcadeModeManager, HighScoreModeManager or SurvivalModeManager class

			if(ArcadeModeManager != null)
			{
                ArcadeModeManager.LetterHasBeenSliced(hit.transform.name, numberOfLettersSliced, Camera.main.WorldToScreenPoint(hit.transform.position), combo);
			}
			else if (HighScoreModeManager != null)
			{
                HighScoreModeManager.LetterHasBeenSliced(hit.transform.name, numberOfLettersSliced, Camera.main.WorldToScreenPoint (hit.transform.position), combo);
			}
            else if (SurvivalModeManager != null)
            {
                SurvivalModeManager.LetterHasBeenSliced(hit.transform.name, numberOfLettersSliced, Camera.main.WorldToScreenPoint(hit.transform.position), combo);
            }

			numberOfLettersSliced++;
		}
	}

	void Combo ()
	{
		timeToReset = 0.5f;
		resetCombo = true;

		// comboI holds the best combo this round, so the text only appears when that record is
		// beaten, starting at a chain of 2.
		if(comboI < combo)
		{
			comboI = combo;

			if(comboI > 1)
			{
				if(comboTextColours.Length > 0)
				{
					comboMultiplierText.color = comboTextColours [Random.Range (0, comboTextColours.Length)];
				}

				int i = Random.Range(0,comboText.Count);

				// A new tween may begin while the last one is still running: that one is killed, so
				// its OnComplete can't hide this text early, and the text jumps back to its start.
				comboMultiplierText.GetComponent<RectTransform>().DOKill();
				comboMultiplierText.GetComponent<RectTransform>().position = comboMTextPos;
				comboMultiplierText.gameObject.SetActive (true);

				if(useCombos)
				{
					comboMultiplierText.text = comboText [i] + "\nX " + combo.ToString ();
				}
				else
				{
					comboMultiplierText.text = comboText [i];
				}

				comboMultiplierText.GetComponent<RectTransform>().DOMove(new Vector2(comboMTextPos.x- 30,comboMTextPos.y + 100), 2f).OnComplete (ResetComboText);
			}
		}
	}

	void ResetComboText()
	{
		comboMultiplierText.gameObject.SetActive (false);
	}

	public void ResetWordSliceVariables()
	{
		// Clearing comboI lets a new round show combo text again from a chain of 2.
		comboI = 0;

		selectedLetters.Clear ();

		numberOfLettersSliced = 0;

		foreach(GameObject child in letterSliceEffect)
		{
			child.SetActive (false);
		}
	}
}
