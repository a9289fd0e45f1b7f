using UnityEngine;
using DG.Tweening;

// Each flyingLetter has a IntroGameFlyingText component attached which handles the movement to the destructable wall and then destroying itself.
public class IntroGameFlyingText : MonoBehaviour {

	public IntroGameSequence manager; //IntroGameSequence object that spawns in the flyingLetter.
	public float y;	//Y position the flyingLetter heads towards before destroying itself.
	public float x;	//X position the flyingLetter heads towards before destroying itself.
	/// <summary>
	/// Used as the DOMove duration in seconds, so a larger value gives a slower letter.
	/// </summary>
	public float speed = 1; //Speed at which the letter heads towards before destroying itself.
	public Vector3 rotateV; //Speed at which the letter rotates.

	
	// Awake hides the letter until it is told to move
	void Awake ()
    {
        // The sequence must call SetActive(true) before BeginMove. While the letter is inactive,
        // Update does not run and it does not rotate.
        gameObject.SetActive(false);
	}
	
	
	//First method called which begins the rotation and movement methods for each flyingLetter.
	public void BeginMove(){
		MoveLetterTile();
	}
	
	// Update is called each frame where each letter goes constantly rotates to make it dynamic. 
	void Update () {
		transform.Rotate(rotateV * Time.deltaTime);
	}

    /*
	Handles the movement of each flyingLetter to it's destination, at the end it calls the destroyLetter method 
	*/
	void MoveLetterTile(){
		transform.DOMove(new Vector3(x ,y ,0f), speed).SetEase(Ease.Linear).OnComplete(DestroyLetter);
	}
	
    /*
	Activates it's second child object, which is a 2D sprite with the same letter, and deparents it.
	It then deactivates itself and calls the CheckBrokenLetters method at the IntroGameSequence object
	*/
	void DestroyLetter(){
		// The sprite is activated before it is detached. Once it is unparented, it stays visible
		// after this object is deactivated.
		transform.GetChild(1).gameObject.SetActive(true);
		transform.GetChild(1).SetParent(null);
		this.gameObject.SetActive(false);
		// The count goes up before the check, so the last letter sees the full total.
		manager.brokenLetters++;
		manager.CheckBrokenLettrs();
	}
}
