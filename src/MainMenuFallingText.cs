using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A menu letter that falls under gravity. Once it is below resetAtPos, it is moved back above the
/// screen with a new random letter, at rest.
/// </summary>
public class MainMenuFallingText : MonoBehaviour {

    private float resetAtPos = -8f;
    private List<string> theseLetters = new List<string>
    {
            "A",
            "B",
            "C",
            "D",
            "E",
            "F",
            "G",
            "H",
            "I",
            "J",
            "K",
            "L",
            "M",
            "N",
            "O",
            "P",
            "Q",
            "R",
            "S",
            "T",
            "U",
            "V",
            "W",
            "X",
            "Y",
            "Z"
    };

	// Use this for initialization
	void Start () {
        if(this.transform.GetComponent<Rigidbody>() != null)
        {
            this.transform.GetComponent<Rigidbody>().useGravity = true;
            // The torque is only on Z, so the letter spins in the screen plane.
            this.transform.GetComponent<Rigidbody>().AddTorque(new Vector3(0f, 0f, Random.Range(-40, 40)));
        }
        if(this.transform.GetComponent<TextMesh>() != null)
        {
            // The int Random.Range excludes its maximum, so any index from 0 to 25 can be picked.
            this.transform.GetComponent<TextMesh>().text = theseLetters[Random.Range(0, theseLetters.Count)];
        }
	}

    void ResetLetterPosition()
    {
        // These are integer ranges, so Y is a whole number from 7 to 14 and X from -3 to 2.
        float setY = Random.Range(7, 15);
        float setX = Random.Range(-3, 3);
        float setZ = Random.Range(-2, -6);
        this.transform.position = new Vector3(setX, setY, setZ);
        // Each fall starts from rest, so the letters do not speed up from one fall to the next.
        this.transform.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
        this.transform.GetComponent<TextMesh>().text = theseLetters[Random.Range(0, theseLetters.Count)];
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        // Checked in FixedUpdate, in step with the physics that moves the letter.
        if(this.transform.position.y < resetAtPos)
        {
            ResetLetterPosition();
        }
	}
}
