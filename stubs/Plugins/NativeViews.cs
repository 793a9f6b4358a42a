// Stands in for the native iOS dialogs and views (the rate prompt, the mail composer, the leaderboard table):
// nothing is shown; each prints what it was asked.
using System;
using UnityEngine;

public class RateApp
{
	public static void ShowRateAppPrompt()
	{
		Console.WriteLine("rate app prompt");
	}
}

public class MailComposeriOS
{
	public static void ComposeNewMail(string email, string subject)
	{
		Console.WriteLine("compose mail to " + email + ": " + subject);
	}
}

public class LeaderboardTableView
{
	public static void CreateTableView(Rect frame)
	{
		Console.WriteLine("leaderboard table at " + frame.x + "," + frame.y + " " + frame.width + "x" + frame.height);
	}

	public static void SetTableViewVisible(bool visible)
	{
		Console.WriteLine("leaderboard table " + (visible ? "shown" : "hidden"));
	}

	public static void SetHighlightColour(Color colour)
	{
		Console.WriteLine("leaderboard table highlight " + colour);
	}
}
