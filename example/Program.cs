// The start: builds the scenes as the host would, and runs the stand-in's loop from a build index
// with a player's input. The output is the stand-in renderer's lines.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	const string usage = "usage: dotnet run --project example -- [--scene N] [--seconds T] [--slice right|wrong|none] [--press NAME[@T]]... [--seed N]";

	public static int Main(string[] args)
	{
		int scene = 0;
		double seconds = 60;
		var player = new Player();
		for (int i = 0; i < args.Length; i += 2)
		{
			string value = i + 1 < args.Length ? args[i + 1] : null;
			switch (value == null ? "" : args[i])
			{
				case "--scene":
					scene = int.Parse(value);
					break;
				case "--seconds":
					seconds = double.Parse(value, CultureInfo.InvariantCulture);
					break;
				case "--slice" when value == "right" || value == "wrong" || value == "none":
					player.slice = value;
					break;
				case "--press":
					player.Press(value);
					break;
				case "--seed":
					UnityEngine.Random.InitState(int.Parse(value));
					break;
				default:
					Console.Error.WriteLine(usage);
					return 2;
			}
		}
		Scenes.Register();
		if (!Host.scenes.ContainsKey(scene))
		{
			Console.Error.WriteLine(usage);
			return 2;
		}
		Host.beforeFrame = player.Frame;
		Host.Start(scene);
		Host.Run(seconds);
		return 0;
	}
}
