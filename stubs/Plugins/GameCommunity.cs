// Stands in for the game community services (Game Center / Google Play Games): sign-in, achievements and
// leaderboards kept in memory; the host may add other players' scores, the server's data.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

public class GameCommunity
{
	static readonly HashSet<AchievementId> achievements = new HashSet<AchievementId>();
	static GameCommunity instance;

	readonly Dictionary<string, long> scores = new Dictionary<string, long>();
	bool signedIn;

	public static GameCommunity Instance()
	{
		return instance ?? (instance = new GameCommunity());
	}

	/// <summary>Signed out, no achievements and no scores, as on a new device.</summary>
	public static void Reset()
	{
		instance = null;
		achievements.Clear();
	}

	public static bool IsAchievementComplete(AchievementId id)
	{
		return achievements.Contains(id);
	}

	public static void SetAchievementComplete(AchievementId id)
	{
		if (achievements.Add(id)) Console.WriteLine("achievement " + id);
	}

	public static void ShowLeaderboardDashboard()
	{
		Console.WriteLine("leaderboard dashboard");
	}

	/// <summary>Signs the local player in and answers true.</summary>
	public static void AuthenticateUser(Action<bool> callback)
	{
		Instance().signedIn = true;
		Console.WriteLine("signed in as " + Instance().GetUserName());
		callback(true);
	}

	public bool IsSignedIn()
	{
		return signedIn;
	}

	public string GetUserName()
	{
		return "Player";
	}

	/// <summary>Keeps the local player's best score.</summary>
	public void ReportScore(long score)
	{
		AddScore(GetUserName(), score);
	}

	/// <summary>Another player's score on the server.</summary>
	public void AddScore(string name, long score)
	{
		long best;
		if (!scores.TryGetValue(name, out best) || score > best) scores[name] = score;
	}

	/// <summary>False when signed out; else name, score, name, score..., best first. It knows no friends, so
	/// FriendsOnly answers the local player's own entry.</summary>
	public void GetLeaderboard(UserScope userScope, TimeScope timeScope, Action<bool, string[]> callback)
	{
		if (!signedIn) {
			callback(false, null);
			return;
		}
		IEnumerable<KeyValuePair<string, long>> entries = scores.OrderByDescending(s => s.Value);
		if (userScope == UserScope.FriendsOnly) entries = entries.Where(s => s.Key == GetUserName());
		callback(true, entries.SelectMany(s => new[] { s.Key, s.Value.ToString() }).ToArray());
	}
}
