/// <summary>
/// One puzzle: its id, the taps allowed, the taps for a perfect, and its tiles as LevelManager's key
/// characters, rows[y][x] with row 0 the bottom row.
/// </summary>
public class Level {
	public string id;
	public int maxTaps;
	public int perfectTaps;
	public string[] rows;
	
	// the rating of a win in this many taps
	public LevelRating GetRatingForTaps (int taps) {
		return taps <= perfectTaps ? LevelRating.Perfect : LevelRating.Pass;
	}
}
