// The host's part of the game, in place of Unity's scene files: builds scenes 0-7 by the build
// indexes that src/ loads, with just the objects that each scene's scripts reference, wired as the
// inspector would. Art and sound are blank named placeholders; prefabs sit under an inactive holder.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each playable scene as plain objects, in place of scene files. Register maps build
/// indexes 0 to 7 to builder methods in Host.scenes. Host.Load runs a builder while its building
/// flag holds back Awake, then wakes the new root objects once the whole scene exists. The builders
/// use three helpers. Make creates and parents objects. Press and Listener hook button clicks to
/// script methods by name. Wire sets public fields by name. Objects under an inactive Prefabs
/// holder, or created inactive, are not woken by the load and are not printed by the renderer.
/// </summary>
public static class Scenes
{
	static readonly Color blue = new Color(0.15f, 0.45f, 0.9f);
	static readonly Color orange = new Color(1f, 0.55f, 0.1f);
	/// <summary>
	/// The same blue at alpha 0.35.
	/// </summary>
	static readonly Color fadedBlue = new Color(0.15f, 0.45f, 0.9f, 0.35f);
	static readonly Color grey = new Color(0.6f, 0.6f, 0.6f);
	static readonly Color red = new Color(0.9f, 0.15f, 0.15f);

	/// <summary>
	/// Must run before Host.Start. Program checks the requested index against these keys, and
	/// Host.Load looks the builder up by the same index.
	/// </summary>
	public static void Register()
	{
		Host.scenes[0] = Intro;
		Host.scenes[1] = MainMenu;
		Host.scenes[2] = LevelSelect;
		// The three game indexes share one layout, with the mode's own fields added in Game by the
		// manager's type.
		Host.scenes[3] = Game<ArcadeModeManager>;
		Host.scenes[4] = Menu<HighScoreModeMenu>;
		Host.scenes[5] = Game<HighScoreModeManager>;
		Host.scenes[6] = Menu<SurvivalModeMenu>;
		Host.scenes[7] = Game<SurvivalModeManager>;
	}

	static void Intro()
	{
		Transform canvas = Make<RectTransform>("Canvas", null);
		IntroGameSequence sequence = Make<IntroGameSequence>("IntroGameSequence", null);
		string letters = "ABCDE";
		sequence.flyingLetters = new GameObject[letters.Length];
		for (int i = 0; i < letters.Length; i++)
		{
			IntroGameFlyingText flying = Make<IntroGameFlyingText>("Flying " + letters[i], null);
			// Letter i starts at x = -6 + 3i, y = -9, and is given x and y targets of the same x
			// and y = 2. For example, letter 0 ("A") goes from (-6, -9) to (-6, 2), and letter 4
			// ("E") from (6, -9) to (6, 2).
			flying.transform.position = new Vector3(-6 + 3 * i, -9, 0);
			flying.manager = sequence;
			flying.x = -6 + 3 * i;
			flying.y = 2;
			flying.speed = 1.5f;
			flying.rotateV = new Vector3(0, 0, 180);
			Make<TextMesh>("Letter " + letters[i], flying.transform).text = letters[i].ToString();
			// Starts inactive, so it is neither woken nor printed at load.
			Make("Broken " + letters[i], flying.transform, false);
			sequence.flyingLetters[i] = flying.gameObject;
		}
		sequence.logo = Make<Image>("Logo", canvas);
		// Fully transparent at the start.
		sequence.logo.color = new Color(1, 1, 1, 0);
		sequence.loadingText = Label("Loading", canvas, "Loading...", false).gameObject;
		sequence.titleTextWord = TitleTiles("TitleTop", canvas, 4);
		sequence.titleTextNinja = TitleTiles("TitleBottom", canvas, 5);
	}

	// Blank tiles, edge-on until the intro turns them.
	static Transform TitleTiles(string name, Transform canvas, int count)
	{
		Transform parent = Make<RectTransform>(name, canvas);
		for (int i = 0; i < count; i++)
		{
			// Turned 90 degrees about y, so each tile faces edge-on.
			Tile(name + " " + i, parent).transform.localRotation = Quaternion.Euler(0, 90, 0);
		}
		return parent;
	}

	static void MainMenu()
	{
		// Inactive, so the prefabs below it are never woken, updated or rendered where they sit.
		Transform prefabs = Make("Prefabs", null, false).transform;
		GameObject letterTile = Make("LetterTile", prefabs);
		letterTile.AddComponent<TextMesh>();
		letterTile.AddComponent<Rigidbody>();
		letterTile.AddComponent<BoxCollider>();
		Make("Glow", letterTile.transform);
		MainMenuFallingTextManager manager = Make<MainMenuFallingTextManager>("MainMenuFallingTextManager", null);
		manager.letterTile = letterTile;
		manager.numberOfText = 10;
		GameObject soundTrack = Make("SoundTrack", null);
		soundTrack.AddComponent<SoundTrackManager>();
		soundTrack.AddComponent<AudioSource>();
	}

	static void LevelSelect()
	{
		Transform canvas = Make<RectTransform>("Canvas", null);
		Transform prefabs = Make("Prefabs", null, false).transform;
		LevelSelectManager manager = Make<LevelSelectManager>("LevelSelectManager", null);
		manager.ninjaBlue = blue;
		manager.ninjaOrange = orange;
		manager.fadedBlue = fadedBlue;
		manager.levelPanel = Make<RectTransform>("LevelPanel", canvas).gameObject;
		manager.levelNumberGO = Tile("LevelNumber", prefabs).gameObject;
		Image ninjaLevel = Make<Image>("NinjaLevel", prefabs);
		Label("NinjaLevelNumber", ninjaLevel.transform);
		Label("NinjaLevelName", ninjaLevel.transform);
		manager.ninjaLevelGO = ninjaLevel.gameObject;
		manager.levelNumberSeperatorGO = Make<Image>("Separator", prefabs).gameObject;
		// Caption reads the button's first child, which Press creates as its label.
		manager.playLevelButton = Caption(Press("Play", canvas, manager.PlayLevelButton));
		Press("Back", canvas, manager.BackButton);
		manager.fadeInOut = Fade(canvas);
		manager.zenLevelDetailsGrid = Make<RectTransform>("ZenLevelGrid", canvas);
		Image zenLevel = Make<Image>("ZenLevel", prefabs);
		Make<Image>("ZenIcon", zenLevel.transform);
		Label("ZenName", zenLevel.transform);
		Label("ZenLevelNumber", zenLevel.transform);
		manager.zenLevelDetailsPrefab = zenLevel.gameObject;
		manager.lockIcon = new Sprite("lock");
		manager.tickIcon = new Sprite("tick");
		manager.arrowIcon = new Sprite("arrow");
	}

	// The high-score and survival menus share their fields' names.
	static void Menu<T>() where T : MonoBehaviour, new()
	{
		Transform canvas = Make<RectTransform>("Canvas", null);
		T menu = Make<T>(typeof(T).Name, null);
		// Binds the menu's own method by name, so T must have PlayLevelButton and BackButton.
		Button play = Press("Play", canvas, Listener(menu, "PlayLevelButton"));
		Press("Back", canvas, Listener(menu, "BackButton"));
		// highScoreDislay is the field's name as the menu declares it. Wire throws if any of these
		// names is missing on T.
		Wire(menu, ("fadeInOut", Fade(canvas)), ("highScoreDislay", Label("HighScore", canvas)), ("playButtonText", Caption(play)),
			("playButton", play), ("description", Label("Description", canvas)));
	}

	// The arcade, high-score and survival games share most of their fields' names.
	static void Game<T>() where T : MonoBehaviour, new()
	{
		Transform canvas = Make<RectTransform>("Canvas", null);
		Transform prefabs = Make("Prefabs", null, false).transform;
		T manager = Make<T>(typeof(T).Name, null);
		manager.gameObject.AddComponent<AudioSource>();

		Transform wordField = Make<RectTransform>("WordField", canvas);
		// Eight inactive tiles. Player.Slice reads the word from the active ones, through the Text
		// on each tile's first child.
		for (int i = 0; i < 8; i++)
		{
			Tile("Tile " + i, wordField, false);
		}
		GameObject flyingLetter = Make("FlyingLetter", prefabs);
		flyingLetter.AddComponent<TextMesh>();
		flyingLetter.AddComponent<Rigidbody>();
		flyingLetter.AddComponent<BoxCollider>();

		// 13 tiles between the two parents: the longest string shown is LEVELCOMPLETE.
		Transform introTop = Make<RectTransform>("IntroTop", canvas);
		Transform introBottom = Make<RectTransform>("IntroBottom", canvas);
		// Tiles 0 to 4 go under IntroTop and 5 to 12 under IntroBottom, so 5 + 8 = 13.
		for (int i = 0; i < 13; i++)
		{
			Tile("Intro " + i, i < 5 ? introTop : introBottom, false).transform.localRotation = Quaternion.Euler(0, 90, 0);
		}
		RectTransform stats = Make<RectTransform>("Stats", canvas, false);
		Press("Continue", stats, Listener(manager, "ContinueButton"));
		// A root found by name in Player.Aim, whose active children are taken as the letters in
		// flight.
		Make("LetterDatabase", null);

		GameObject camera = Make("Main Camera", null);
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		WordSlice wordSlice = camera.AddComponent<WordSlice>();
		// WordSlice names its manager field after the manager's type. Only the field for T is set
		// here, which is how Player.Slice tells the modes apart.
		Wire(wordSlice, (typeof(T).Name, manager));
		wordSlice.sliceTrail = Make("SliceTrail", null);
		wordSlice.comboMultiplierText = Label("Combo", canvas, "", false);
		wordSlice.comboTextColours = new Color[] { orange, blue };
		wordSlice.swoosh = new AudioClip[] { new AudioClip("swoosh1"), new AudioClip("swoosh2") };

		// No click yet: the listener is added once the HintManager it calls exists.
		Button hint = Press("Hint", canvas, null);
		HintManager hintManager = hint.gameObject.AddComponent<HintManager>();
		hintManager.hintButtonText = Caption(hint);
		// The hint manager's field is the type name prefixed with "my".
		Wire(hintManager, ("my" + typeof(T).Name, manager));
		hint.onClick.AddListener(hintManager.UseAHint);

		Wire(manager, ("wordFieldUI", wordField.gameObject), ("flyingLetter", flyingLetter), ("fadedTextColor", grey), ("collectedTextColor", orange),
			("wordSlice", wordSlice), ("letterSliceParticle", Make("SliceParticle", prefabs)), ("correctWordEffect", Make("CorrectWordEffect", canvas, false)),
			("letterTileNormal", blue), ("letterTileHighlighted", orange), ("fadeInOut", Fade(canvas)), ("introOutroLevelText", introTop),
			("introOutroLevelNumberAndFinishText", introBottom), ("endOfLevelStats", stats), ("statsLongestWord", Label("StatsLongestWord", stats)),
			("correctAnswerSound", new AudioClip("correct")));
		// Arcade-only fields. Everything after this return is shared by high-score and survival.
		if (manager is ArcadeModeManager)
		{
			Wire(manager, ("wrongAnswerDisplay", Label("WrongAnswer", canvas, "", false)), ("amountOfWordsOnScreenGrid", Make("WordMarkers", canvas)),
				("wordAmountDisplay", Make<Image>("WordMarker", prefabs).gameObject), ("wordCounter", Label("WordCounter", canvas)),
				("levelNumberDisplay", Label("LevelNumber", canvas)), ("ninjaLevelDisplay", Label("ZenLevel", canvas)),
				("statsTotalWords", Label("StatsTotalWords", stats)), ("statsCorrectWords", Label("StatsCorrectWords", stats)),
				("statsWrongWords", Label("StatsWrongWords", stats)), ("perfectScoreImage", new Sprite("perfect")),
				("newZenUnlockedImaged", new Sprite("unlocked")), ("newZenOrPerfectScoreDisplay", Make<Image>("Banner", canvas, false)));
			return;
		}
		Wire(manager, ("wrongAnswerColor", red), ("plusScoreDisplay", Label("PlusScore", canvas, "", false)), ("scoreCounter", Label("Score", canvas)),
			("highScoreDisplay", Label("HighScore", canvas)), ("statsScore", Label("StatsScore", stats)), ("statsHighScore", Label("StatsHighScore", stats)));
		if (manager is HighScoreModeManager)
		{
			// High-score wires its wordCounter field to a label named Timer.
			Wire(manager, ("wordCounter", Label("Timer", canvas)), ("ninjaLevelDisplay", Label("ZenLevel", canvas)),
				("statsSingleWordPoints", Label("StatsSingleWordPoints", stats)), ("statsLargestCombo", Label("StatsLargestCombo", stats)));
			return;
		}
		// Reached only for survival.
		Wire(manager, ("lifeCounters", Make<Image>("Life", prefabs).gameObject), ("livesPanel", Make("Lives", canvas)));
	}

	static GameObject Make(string name, Transform parent, bool active = true)
	{
		var go = new GameObject(name);
		// A null parent leaves the object at the root, where Host.Load wakes it or clears it on
		// the next load.
		go.transform.SetParent(parent, false);
		// An object made inactive is skipped by Host.Awaken, because Awaken needs
		// activeInHierarchy.
		go.SetActive(active);
		return go;
	}

	static T Make<T>(string name, Transform parent, bool active = true) where T : Component, new()
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	static Text Label(string name, Transform parent, string text = "", bool active = true)
	{
		Text label = Make<Text>(name, parent, active);
		// The renderer prints nothing for empty text, so an unset label stays silent until a
		// script fills it.
		label.text = text;
		return label;
	}

	// An Image with a child Text, as the letter tiles are.
	static Image Tile(string name, Transform parent, bool active = true)
	{
		// The letter label is the tile's first child, which Player.Slice relies on.
		Image tile = Make<Image>(name, parent, active);
		Label(name + " Letter", tile.transform);
		return tile;
	}

	static Image Fade(Transform canvas)
	{
		Image fade = Make<Image>("Fade", canvas);
		// Opaque black, alpha 1.
		fade.color = new Color(0, 0, 0, 1);
		return fade;
	}

	static Button Press(string name, Transform parent, UnityAction click)
	{
		Button button = Make<Button>(name, parent);
		button.gameObject.AddComponent<Image>();
		// Created before any other child, so Caption's GetChild(0) finds this label.
		Label(name + " Label", button.transform, name);
		if (click != null)
		{
			button.onClick.AddListener(click);
		}
		return button;
	}

	static Text Caption(Button button)
	{
		return button.transform.GetChild(0).GetComponent<Text>();
	}

	static UnityAction Listener(object target, string method)
	{
		// Delegate.CreateDelegate throws if target has no matching instance method of that name.
		return (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, method);
	}

	// Sets public fields by name, as the inspector does.
	static void Wire(object target, params (string field, object value)[] values)
	{
		// A missing field throws MissingFieldException. Load has only a finally, so the exception
		// leaves Host.Start and the scene build stops part-way.
		foreach ((string field, object value) in values)
		{
			(target.GetType().GetField(field) ?? throw new MissingFieldException(target.GetType().Name, field)).SetValue(target, value);
		}
	}
}
