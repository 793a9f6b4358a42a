// The host's part: what the Unity player does for the game (screen, platform, scenes, frames, touches), driven by
// commands read from standard input, with the screen printed as text after each.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		RuntimePlatform platform = RuntimePlatform.Android;
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--platform") platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1]);
			if (args[i] == "--players") {
				foreach (string player in args[i + 1].Split(',')) {
					string[] nameScore = player.Split(':');
					GameCommunity.Instance().AddScore(nameScore[0], long.Parse(nameScore[1]));
				}
			}
		}
		Session session = new Session(platform);
		Console.Write(session.ScreenText());
		string line;
		while ((line = Console.ReadLine()) != null && session.Run(line)) {
			Console.Write(session.ScreenText());
		}
	}
}
