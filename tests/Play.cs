// Runs the example's scenes for the tests: empty PlayerPrefs of a test's own, a seed, the example's
// player, and simulated time. The engine and src/ keep static state, so tests run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static StringWriter screen;

	static Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		Scenes.Register();
	}

	// A seed gives the same words and firing order each run: the tests pick seeds whose words they need.
	public static Player Start(int scene, int seed = 1, string slice = "none", params (string key, int value)[] prefs)
	{
		PlayerPrefs.DeleteAll();
		foreach ((string key, int value) in prefs)
		{
			PlayerPrefs.SetInt(key, value);
		}
		UnityEngine.Random.InitState(seed);
		var player = new Player { slice = slice };
		Host.beforeFrame = player.Frame;
		Host.output = screen = new StringWriter();
		Host.Start(scene);
		return player;
	}

	// Runs frames until the condition holds; false if it still doesn't after that many seconds.
	public static bool Until(Func<bool> condition, double seconds = 120)
	{
		for (double end = Host.time + seconds; Host.time < end; Host.Frame())
		{
			if (condition())
			{
				return true;
			}
		}
		return condition();
	}

	public static GameObject Find(string name) => GameObject.Find(name);

	public static string Text(string name) => GameObject.Find(name)?.GetComponent<Text>()?.text;

	public static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	// The letters on the intro and outro tiles, in order.
	public static string Tiles(Transform first, Transform second) => string.Concat(first.Cast<Transform>().Concat(second.Cast<Transform>()).Select(t => t.GetChild(0).GetComponent<Text>().text));

	public static Color[] Colors(GameObject parent) => parent.transform.Cast<Transform>().Select(t => t.GetComponent<Image>().color).ToArray();
}
