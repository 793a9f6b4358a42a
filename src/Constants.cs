public class Constants {
	public const int TILE_WIDTH = 72;
	public const int GRID_ROWS = 12;
	public const int GRID_COLUMNS = 8;
	
	// seconds a pulse takes from one tile to the next
	public static float HIGHLIGHT_DELAY_TIME () {
		return 0.1f;
	}
	
	public static float FADE_IN_TIME () {
		return 0.1f;
	}
	
	public static float FADE_OUT_TIME () {
		return 0.3f;
	}
	
	// seconds a level is shown before play starts
	public const float LEVEL_INTRO_TIME = 0.5f;
	
	public static readonly bool SHOW_ADS = true;
	public static readonly bool SHOW_PERSISTENT_IN_GAME_BANNER = false;
	
	// UI margins, in UI pixels
	public const float BOTTOM_CONTENT_MARGIN = 40f;
	public const float BOTTOM_BUTTON_MARGIN = 90f;
	public const float SIDE_BUTTON_MARGIN = 90f;
}
