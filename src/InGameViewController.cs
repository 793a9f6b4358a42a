using UnityEngine;

/// <summary>
/// Runs a level: lays it out, shows it for its intro, counts the taps and ends it won or lost.
/// </summary>
public class InGameViewController : MonoBehaviour {
	public GAME_STATE gameState;
	public Level currentLevel;
	public int maxTaps;
	public int tapsRemaining;
	public bool hitDeathTile;
	public Vector3 gridCentre;
	
	private TileManager tileManager;
	private int packIdx;
	private int levelIdx;
	
	void Awake () {
		tileManager = GetComponent<TileManager>();
		tileManager.inGameViewController = this;
		// the tiles are made once; each level is laid out on them
		tileManager.CreateTiles();
	}
	
	public void StartLevel (int pack, int level) {
		packIdx = pack;
		levelIdx = level;
		currentLevel = GetComponent<LevelManager>().levelPacks[pack].levels[level];
		maxTaps = currentLevel.maxTaps;
		tileManager.GetTileContainer().SetActive(true);
		tileManager.Reset();
		tileManager.LoadLevel(pack, level);
		// CreateTiles centres the grid on the container's (width/2, -height/2)
		gridCentre = tileManager.GetTileContainer().transform.position + new Vector3(Screen.width * 0.5f, -Screen.height * 0.5f, 0);
		BeginIntro();
	}
	
	private void BeginIntro () {
		gameState = GAME_STATE.GameState_LevelIntro;
		tapsRemaining = maxTaps;
		hitDeathTile = false;
		CancelInvoke();
		Invoke("BeginPlay", Constants.LEVEL_INTRO_TIME);
	}
	
	private void BeginPlay () {
		gameState = GAME_STATE.GameState_Play;
	}
	
	public void IncrementTapCount () {
		tapsRemaining--;
	}
	
	/// <summary>
	/// Rates the taps used and has the results screen shown.
	/// </summary>
	public void SetLevelComplete () {
		gameState = GAME_STATE.GameState_LevelComplete;
		int taps = maxTaps - tapsRemaining;
		SuccessViewController successViewController = GetComponent<SuccessViewController>();
		successViewController.RefreshScreen(packIdx, levelIdx, currentLevel.GetRatingForTaps(taps), taps);
		successViewController.RefreshLevelSummary();
		successViewController.ScreenIntroRoutine();
		successViewController.ShowGlobalLeaderboard();
	}
	
	public void SetGameOver (bool hitDeath) {
		gameState = GAME_STATE.GameState_GameOver;
		hitDeathTile = hitDeath;
	}
	
	// After a game over, the next touch restarts the level.
	void Update () {
		if (gameState == GAME_STATE.GameState_GameOver) {
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Ended) {
					tileManager.Reset();
					BeginIntro();
				}
			}
		}
	}
}
