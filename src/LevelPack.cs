/*
 * Pairs a pack's colour with its levels, in the order they are played.
 */
using System.Collections.Generic;

public class LevelPack {
	public BlipColour colour;
	public List<Level> levels = new List<Level>();
	
	// every level perfect
	public int GetMaxScore () {
		return levels.Count * LevelManager.GetScoreForRating(LevelRating.Perfect);
	}
}
