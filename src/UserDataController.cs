/*
 * Keeps each level's fewest winning taps in PlayerPrefs and derives from them the level ratings
 * (through Level), a score total summed over the packs, and the completion checks. It walks the
 * packs and levels of the LevelManager taken from the same GameObject in Awake, so Awake must run
 * before any query. A new best compares the total before and after the write, and reports a rise
 * to GameCommunity. Flags and hit counters are plain ints in PlayerPrefs.
 */
using UnityEngine;

/// <summary>
/// The player's progress and statistics, kept in PlayerPrefs.
/// </summary>
public class UserDataController : MonoBehaviour {
	private LevelManager levelManager;
	
	void Awake () {
		levelManager = GetComponent<LevelManager>();
	}
	
	/// <summary>
	/// Keeps the fewest taps the level has been won in; a new high score goes to the leaderboard.
	/// </summary>
	public void SetBestTapsForLevel (string levelId, int taps) {
		// A missing key reads as 0, so 0 stands for "no win yet" and any tap count replaces it.
		int best = PlayerPrefs.GetInt("BestTaps_" + levelId);
		if (best == 0 || taps < best) {
			int highScore = GetHighScore();
			PlayerPrefs.SetInt("BestTaps_" + levelId, taps);
			PlayerPrefs.Save();
			int newHighScore = GetHighScore();
			if (newHighScore > highScore) {
				GameCommunity.Instance().ReportScore(newHighScore);
			}
		}
	}
	
	public LevelRating GetBestRatingForLevel (Level level) {
		int best = PlayerPrefs.GetInt("BestTaps_" + level.id);
		return best == 0 ? LevelRating.None : level.GetRatingForTaps(best);
	}
	
	// stars over all levels
	public int GetHighScore () {
		int score = 0;
		for (int pack = 0; pack < levelManager.levelPacks.Count; pack++) {
			score += levelManager.GetCurrentScoreForPack(this, pack);
		}
		return score;
	}
	
	public int GetNumberOfLevelsCompleted () {
		return CountLevelsRated(LevelRating.Pass);
	}
	
	public bool CheckAllLevelsComplete () {
		return CountLevelsRated(LevelRating.Pass) == CountLevelsRated(LevelRating.None);
	}
	
	public bool CheckAllLevelsPerfect () {
		return CountLevelsRated(LevelRating.Perfect) == CountLevelsRated(LevelRating.None);
	}
	
	// levels whose best rating is at least the given one
	private int CountLevelsRated (LevelRating rating) {
		int count = 0;
		foreach (LevelPack pack in levelManager.levelPacks) {
			foreach (Level level in pack.levels) {
				// Compares enum values, so the result depends on the order in which LevelRating
				// declares its members.
				if (GetBestRatingForLevel(level) >= rating) {
					count++;
				}
			}
		}
		return count;
	}
	
	public bool GetGameCompleteScreenShown () {
		return PlayerPrefs.GetInt("GameCompleteScreenShown") == 1;
	}
	
	public void SetGameCompleteScreenShown () {
		PlayerPrefs.SetInt("GameCompleteScreenShown", 1);
	}
	
	public bool GetGamePerfectScreenShown () {
		return PlayerPrefs.GetInt("GamePerfectScreenShown") == 1;
	}
	
	public void SetGamePerfectScreenShown () {
		PlayerPrefs.SetInt("GamePerfectScreenShown", 1);
	}
	
	public void SetUpgradeStatus (bool upgraded) {
		PlayerPrefs.SetInt("Upgraded", upgraded ? 1 : 0);
		PlayerPrefs.Save();
	}
	
	public void IncrementTileTypeHit (TILE_TYPE type) {
		Increment("TileHits_" + type);
	}
	
	public void IncrementBlockedByGateTile () {
		Increment("BlockedByGate");
	}
	
	/// <summary>
	/// A missing key reads as 0, so the first hit stores 1. Nothing is saved to disk here.
	/// </summary>
	private void Increment (string key) {
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + 1);
	}
}
