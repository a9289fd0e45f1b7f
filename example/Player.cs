// The player, in place of a person at the screen: before each frame it sets the stand-in's Input
// to slice the flying letters, and clicks the buttons it was told to press.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class Player
{
	// right: in the order of the word on the tiles; wrong: in another order; none: not at all.
	public string slice = "right";
	readonly List<(string button, double at)> presses = new List<(string, double)>();
	string word = "";
	int scene = -1;

	// NAME@T clicks at simulated time T; NAME alone, as soon as the button is in view.
	public void Press(string press)
	{
		int at = press.LastIndexOf('@');
		presses.Add(at < 0 ? (press, -1) : (press.Substring(0, at), double.Parse(press.Substring(at + 1), CultureInfo.InvariantCulture)));
	}

	public void Frame()
	{
		Input.mouseHeld = false;
		// A scene is seen once its first frame has run: nothing is clicked before then.
		if (scene != Host.loadedScene)
		{
			scene = Host.loadedScene;
			return;
		}
		if (presses.Count > 0 && Host.time + 1e-6 >= presses[0].at)
		{
			GameObject button = GameObject.Find(presses[0].button);
			if (button != null || presses[0].at >= 0)
			{
				button?.GetComponent<Button>()?.Click();
				presses.RemoveAt(0);
			}
		}
		if (slice != "none")
		{
			Slice();
		}
	}

	// One letter a frame, with the mouse, in the order of the word or in another.
	void Slice()
	{
		WordSlice slicer = Camera.main == null ? null : Camera.main.GetComponent<WordSlice>();
		if (slicer == null)
		{
			return;
		}
		List<GameObject> tiles = slicer.ArcadeModeManager != null ? slicer.ArcadeModeManager.wordUI
			: slicer.HighScoreModeManager != null ? slicer.HighScoreModeManager.wordUI : slicer.SurvivalModeManager.wordUI;
		int sliced = slicer.numberOfLettersSliced;
		if (sliced == 0)
		{
			word = "";
			foreach (GameObject tile in tiles)
			{
				if (tile.activeInHierarchy)
				{
					word += tile.transform.GetChild(0).GetComponent<Text>().text;
				}
			}
		}
		if (sliced >= word.Length)
		{
			return;
		}
		Aim((slice == "right" ? word[sliced] : word[(sliced + 1) % word.Length]).ToString());
	}

	// Holds the mouse over the flying letter of that name, once it is in flight and clear of the
	// others; false while there is none.
	public static bool Aim(string letter)
	{
		Camera camera = Camera.main;
		GameObject database = GameObject.Find("LetterDatabase");
		if (camera == null || database == null)
		{
			return false;
		}
		var flying = new List<(GameObject letter, Vector3 at)>();
		foreach (Transform child in database.transform)
		{
			if (child.gameObject.activeInHierarchy)
			{
				flying.Add((child.gameObject, Predict(child.GetComponent<Rigidbody>())));
			}
		}
		foreach ((GameObject go, Vector3 at) in flying)
		{
			if (go.name == letter && !flying.Exists(other => other.letter != go && Math.Abs(other.at.x - at.x) < 1 && Math.Abs(other.at.y - at.y) < 1))
			{
				Input.mousePosition = camera.WorldToScreenPoint(at);
				Input.mouseHeld = true;
				return true;
			}
		}
		return false;
	}

	// Where the letter will be after this frame's physics step, when the slice is checked.
	static Vector3 Predict(Rigidbody body)
	{
		Vector3 velocity = body.velocity;
		if (body.useGravity)
		{
			velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
		}
		return body.transform.position + velocity * Time.deltaTime;
	}
}
