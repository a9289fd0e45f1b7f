using UnityEngine;

/// <summary>
/// The menu soundtrack. It lives on across scene loads until a menu destroys it on the way back to
/// the main menu.
/// </summary>
public class SoundTrackManager : MonoBehaviour {

	public static SoundTrackManager instance;

	void Awake () {
		instance = this;
		DontDestroyOnLoad (gameObject);
	}
}
