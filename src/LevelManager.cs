using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reads the packs of levels from Resources/Levels (its key is at the top of the file) and lays a level
/// out on the tiles.
/// </summary>
public class LevelManager : MonoBehaviour {
	/// <summary>
	/// One character per TILE_TYPE, in its order; a Toggle that starts on is 'T'.
	/// </summary>
	public const string TILE_KEYS = ".#^>v<XUNESW|-tud23";
	
	public List<LevelPack> levelPacks;
	
	void Awake () {
		levelPacks = new List<LevelPack>();
		TextAsset file = Resources.Load("Levels", typeof(TextAsset)) as TextAsset;
		Level level = null;
		int row = 0;
		foreach (string raw in file.text.Split('\n')) {
			string line = raw.TrimEnd('\r');
			string[] words = line.Split(' ');
			if (line.Length == 0 || line.StartsWith(";")) {
				continue;
			}
			if (words[0] == "pack") {
				LevelPack pack = new LevelPack();
				pack.colour = (BlipColour)Enum.Parse(typeof(BlipColour), words[1]);
				levelPacks.Add(pack);
			} else if (words[0] == "level") {
				level = new Level();
				level.id = words[1];
				level.maxTaps = int.Parse(words[2]);
				level.perfectTaps = int.Parse(words[3]);
				level.rows = new string[Constants.GRID_ROWS];
				levelPacks[levelPacks.Count - 1].levels.Add(level);
				row = Constants.GRID_ROWS;
			} else {
				// the top row comes first
				row--;
				level.rows[row] = line;
			}
		}
	}
	
	public BlipColour GetColour (int packNumber) {
		return levelPacks[packNumber].colour;
	}
	
	/// <summary>
	/// Sets every tile's type, and a toggle's starting state.
	/// </summary>
	public void LoadLevel (int packNumber, int levelNumber, TileBehaviour[][] tiles) {
		Level level = levelPacks[packNumber].levels[levelNumber];
		for (int y = 0; y < Constants.GRID_ROWS; y++) {
			for (int x = 0; x < Constants.GRID_COLUMNS; x++) {
				char key = level.rows[y][x];
				tiles[y][x].SetType((TILE_TYPE)TILE_KEYS.IndexOf(key == 'T' ? 't' : key), key == 'T');
			}
		}
	}
	
	public static int GetScoreForRating (LevelRating rating) {
		switch (rating) {
			case LevelRating.Perfect: return 3;
			case LevelRating.Pass: return 1;
		}
		return 0;
	}
	
	public int GetCurrentScoreForPack (UserDataController userData, int packNumber) {
		int score = 0;
		foreach (Level level in levelPacks[packNumber].levels) {
			score += GetScoreForRating(userData.GetBestRatingForLevel(level));
		}
		return score;
	}
}
