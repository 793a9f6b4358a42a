/*
 * Checks the puzzle's rules end to end through a Game harness that builds boards from row strings,
 * taps cells and runs scripted input. Each test asserts on Game.Lit counts, tile state, game
 * state, achievements and PlayerPrefs counters. Board strings run from the top row down, so the
 * last string is row y = 0, and cells are given as "x,y". Each Game is disposed at the end of its
 * using block, and several tests open a fresh one to start from a clean state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on: each tile type's spread, the end of a level, achievements,
/// ratings and scores, the results screen's steps, the leaderboard's scroll and the wall outlines.</summary>
public class RuleTests
{
	/// <summary>
	/// Reads an event counter stored in PlayerPrefs under the given key. A key that was never
	/// written reads as 0.
	/// </summary>
	static int Hits(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	[Fact]
	public void PlainTilesCarryThePulseOnAndFanItDiagonallyAndWallsStopIt()
	{
		using (Game game = new Game()) {
			// The first argument is the tap budget: one tap leaves 2 below. The wall at (3,0) sits
			// in the bottom row, so (4,0) and (7,0) must stay dark while the other listed cells
			// light once.
			game.PlayBoard(3, "........", "........", "...#....");
			game.Tap("1,1");
			Assert.Equal(0, Game.Lit(4, 0));
			Assert.Equal(0, Game.Lit(7, 0));
			foreach (string cell in new[] { "0,0", "2,0", "7,1", "7,2", "0,2" }) {
				Assert.Equal(1, Game.Lit(int.Parse(cell.Split(',')[0]), int.Parse(cell.Split(',')[1])));
			}
			Assert.Equal(2, Game.InGame.tapsRemaining);
		}
	}

	[Fact]
	public void ReflectSendsEveryPulseItsOwnWay()
	{
		using (Game game = new Game()) {
			game.PlayBoard(3, "##.#####", "..^#####");
			// Tapping the '^' tile itself lights (2,1) but not its neighbour (1,0). The later
			// pulse from (0,0) runs right into it and is turned up to (2,1), lighting that cell a
			// second time.
			game.Tap("2,0");
			Assert.Equal(1, Game.Lit(2, 1));
			Assert.Equal(0, Game.Lit(1, 0));
			game.Tap("0,0");
			Assert.Equal(2, Game.Lit(2, 1));
		}
	}

	[Fact]
	public void GateOpensOnlyForPulsesTowardsItsSide()
	{
		using (Game game = new Game()) {
			game.PlayBoard(3, "..ES....", "###.####");
			// A pulse moving right from (0,1) lights E and S but stops before (4,1), and the gate
			// counter records the block. Tapping S itself then lights (3,0), the cell below it.
			game.Tap("0,1");
			Assert.Equal(1, Game.Lit(2, 1));
			Assert.Equal(1, Game.Lit(3, 1));
			Assert.Equal(0, Game.Lit(4, 1));
			Assert.Equal(1, Hits("BlockedByGate"));
			game.Tap("3,1");
			Assert.Equal(1, Game.Lit(3, 0));
			Assert.Equal(0, Game.Lit(4, 1));
		}
	}

	[Fact]
	public void SplitSendsThePulseBothWays()
	{
		using (Game game = new Game()) {
			game.PlayBoard(3, "##.#####", "..|#####", "##.#####");
			// The pulse enters the '|' tile from the left at (2,1) and comes out both up to (2,2)
			// and down to (2,0).
			game.Tap("0,1");
			Assert.Equal(1, Game.Lit(2, 2));
			Assert.Equal(1, Game.Lit(2, 0));
		}
	}

	[Fact]
	public void TogglesAndSinglesSwitchAndPassOrStopThePulse()
	{
		using (Game game = new Game()) {
			game.PlayBoard(9, ".t.#####", "########", ".u.#####", "########", ".d.#####");
			// Each row's pulse hits a different switching tile. After the first round only the 'u'
			// row passes, and only 'u' stops being tappable. After the second round all three
			// pass, and 't' has turned untappable.
			game.Tap("0,4", "0,2", "0,0");
			Assert.Equal(new[] { 0, 1, 0 }, new[] { Game.Lit(2, 4), Game.Lit(2, 2), Game.Lit(2, 0) });
			Assert.Equal(new[] { true, false, true }, new[] { Game.Tile(1, 4).IsTileTappable(), Game.Tile(1, 2).IsTileTappable(), Game.Tile(1, 0).IsTileTappable() });
			game.Tap("0,4", "0,2", "0,0");
			Assert.Equal(new[] { 1, 1, 1 }, new[] { Game.Lit(2, 4), Game.Lit(2, 2), Game.Lit(2, 0) });
			Assert.False(Game.Tile(1, 4).IsTileTappable());
		}
	}

	[Fact]
	public void MultiTilesNeedTwoOrThreeHits()
	{
		using (Game game = new Game()) {
			game.PlayBoard(6, ".2######", "########", ".3######");
			// The '2' tile at (1,2) takes its own tap, while the '3' tile at (1,0) takes two
			// pulses. Two hits are not enough for the '3' tile, so the level is still in play.
			game.Tap("1,2", "0,0", "0,0");
			Assert.False(Game.Tile(1, 0).tileAction.HasReachedMaxTaps());
			Assert.Equal(GAME_STATE.GameState_Play, Game.InGame.gameState);
			// A pulse into the '2' tile and a direct tap on the '3' tile bring their counts to 2
			// and 3, and that completes the level with one of the six taps left.
			game.Tap("0,2", "1,0");
			Assert.Equal(2, Game.Lit(1, 2));
			Assert.Equal(3, Game.Lit(1, 0));
			Assert.Equal(GAME_STATE.GameState_LevelComplete, Game.InGame.gameState);
		}
	}

	[Fact]
	public void UnpressableTilesPassThePulseButTakeNoTap()
	{
		using (Game game = new Game()) {
			game.PlayBoard(2, ".U.....#");
			// Tapping the 'U' tile uses no tap and lights nothing, but it bumps its own hit
			// counter. A pulse from (0,0) still lights it and passes on to (2,0).
			game.Tap("1,0");
			Assert.Equal(2, Game.InGame.tapsRemaining);
			Assert.Equal(0, Game.Lit(1, 0));
			Assert.Equal(1, Hits("TileHits_Unpressable"));
			game.Tap("0,0");
			Assert.Equal(1, Game.Lit(1, 0));
			Assert.Equal(1, Game.Lit(2, 0));
		}
	}

	[Fact]
	public void DeathEndsTheLevelAtOnceAndTheNextTouchRestartsIt()
	{
		using (Game game = new Game()) {
			game.PlayBoard(3, "X.X.....");
			// The tap at (1,0) sits between two death tiles, and the pulse reaching the first one
			// ends the game.
			game.Tap("1,0");
			Assert.Equal(GAME_STATE.GameState_GameOver, Game.InGame.gameState);
			Assert.True(Game.InGame.hitDeathTile);
			// the other death tile is reached after the game is over: it only wakes
			Assert.Equal(TileDeathAction.DeathTileState.DeathState_Awake, ((TileDeathAction)Game.Tile(0, 0).tileAction).deathTileState);
			// Any touch after the game is over restarts the board. The budget returns to 3, the
			// lights clear and the death tile goes back to normal.
			game.Run("touch 5 5");
			Assert.Equal(GAME_STATE.GameState_Play, Game.InGame.gameState);
			Assert.Equal(3, Game.InGame.tapsRemaining);
			Assert.Equal(0, Game.Lit(1, 0));
			Assert.Equal(TileDeathAction.DeathTileState.DeathState_Normal, ((TileDeathAction)Game.Tile(0, 0).tileAction).deathTileState);
		}
	}

	[Fact]
	public void CompletionIsCheckedBeforeRunningOutOfTaps()
	{
		using (Game game = new Game()) {
			game.PlayBoard(1, "........");
			// A single tap lights the whole open row. The win is checked before the empty budget,
			// so the level completes instead of failing.
			game.Tap("0,0");
			Assert.Equal(GAME_STATE.GameState_LevelComplete, Game.InGame.gameState);
		}
		using (Game game = new Game()) {
			game.PlayBoard(1, "......#.");
			// The wall at x = 6 leaves (7,0) dark, so the level fails with no death tile involved.
			// That failure earns SoClose.
			game.Tap("0,0");
			Assert.Equal(GAME_STATE.GameState_GameOver, Game.InGame.gameState);
			Assert.False(Game.InGame.hitDeathTile);
			Assert.True(GameCommunity.IsAchievementComplete(AchievementId.AchievementID_SoClose));
		}
	}

	[Fact]
	public void AchievementsForAWastedTapAHeldPreviewAndAFullPack()
	{
		using (Game game = new Game()) {
			game.PlayBoard(3, "......#.");
			game.Tap("0,0");
			Assert.False(GameCommunity.IsAchievementComplete(AchievementId.AchievementID_Wasteful));
			// Tapping (1,0), a cell the first pulse already lit, is the wasted tap that earns
			// Wasteful.
			game.Tap("1,0");
			Assert.True(GameCommunity.IsAchievementComplete(AchievementId.AchievementID_Wasteful));

			// This board and the next differ only in PlayBoard's arguments. Holding for 3.5
			// seconds earns CalculatedMove on the second board only.
			game.PlayBoard(2, 1, "........");
			game.Run("press 0 0", "wait 3.5", "release");
			Assert.False(GameCommunity.IsAchievementComplete(AchievementId.AchievementID_CalculatedMove));
			game.PlayBoard(1, "........");
			game.Run("press 0 0", "wait 3.5", "release");
			Assert.True(GameCommunity.IsAchievementComplete(AchievementId.AchievementID_CalculatedMove));
		}
		using (Game game = new Game()) {
			UserDataController userData = Game.Find<UserDataController>();
			// Every level in the first pack except the first already holds a perfect best. Winning
			// the first level then completes the pack, which earns BrilliantBeginnings but not
			// NoMoreSecrets.
			foreach (Level level in Game.Levels.levelPacks[0].levels.Skip(1)) userData.SetBestTapsForLevel(level.id, level.perfectTaps);
			game.WinFirstLevel();
			Assert.True(GameCommunity.IsAchievementComplete(AchievementId.AchievementID_BrilliantBeginnings));
			Assert.False(GameCommunity.IsAchievementComplete(AchievementId.AchievementID_NoMoreSecrets));
		}
	}

	[Fact]
	public void RatingsStarsAndPackScoresKeepTheBestWin()
	{
		using (Game game = new Game()) {
			game.PlayBoard(3, "......#.");
			Game.InGame.currentLevel.perfectTaps = 2;
			// Three taps against a perfect count of 2 give a pass, which is worth 1 on the results
			// screen and in the pack score.
			game.Tap("0,0", "0,0", "7,0");
			game.Run("wait 2");
			Assert.True(Game.Visible("PASS"));
			Assert.True(Game.Visible("1"));
			UserDataController userData = Game.Find<UserDataController>();
			Assert.Equal(LevelRating.Pass, userData.GetBestRatingForLevel(Game.InGame.currentLevel));
			Assert.Equal(1, Game.Levels.GetCurrentScoreForPack(userData, 0));

			// from a pass to a perfect the pack score steps on by two
			Game.Results.DidPressRestartLevelButton();
			game.Run("wait 1");
			game.Tap("0,0", "7,0");
			game.Run("wait 2");
			Assert.True(Game.Visible("PERFECT"));
			Assert.True(Game.Visible("3"));
			Assert.Equal(3, userData.GetHighScore());

			// a worse win keeps the best
			Game.Results.DidPressRestartLevelButton();
			game.Run("wait 1");
			game.Tap("0,0", "0,0", "7,0");
			// Replaying with three taps does not lower the stored Perfect rating or the high score
			// of 3.
			Assert.Equal(LevelRating.Perfect, userData.GetBestRatingForLevel(Game.InGame.currentLevel));
			Assert.Equal(3, userData.GetHighScore());
		}
	}

	static UIScrollableVerticalLayout Leaderboard()
	{
		// Single() throws unless exactly one scrollable layout exists across all toolkits.
		return UIToolkit.all.SelectMany(t => t.elements).OfType<UIScrollableVerticalLayout>().Single();
	}

	[Fact]
	public void LeaderboardScrollsThePlayerToTheMiddleWithinItsRows()
	{
		// Row height the expected offsets assume.
		float row = 40f;
		using (Game game = new Game()) {
			for (int i = 0; i < 30; i++) GameCommunity.Instance().AddScore("P" + i, 10 + i);
			game.WinFirstLevel();
			game.Run("button gplus.png");
			UIScrollableVerticalLayout board = Leaderboard();
			// The player ranks below all 30 scores, in the last of 31 rows, so the list is
			// scrolled as far down as it goes. The offset equals the rows' total height minus the
			// visible height, negated.
			Assert.Equal(-(int)(31 * row - board.height), board.scrollOffset);
		}
		using (Game game = new Game()) {
			for (int i = 0; i < 30; i++) GameCommunity.Instance().AddScore("P" + i, i < 15 ? 10 + i : 0);
			game.WinFirstLevel();
			game.Run("button gplus.png");
			UIScrollableVerticalLayout board = Leaderboard();
			// The player lands at row index 15, above the fifteen zero scores, and that row is
			// centred. For a board 400 high this gives -(600 - 180) = -420.
			Assert.Equal(-(int)(15 * row - (board.height / 2 - row / 2)), board.scrollOffset);
		}
		using (Game game = new Game()) {
			GameCommunity.Instance().AddScore("Ann", 1);
			game.WinFirstLevel();
			game.Run("button gplus.png");
			// With too few rows to fill the board, the list does not scroll.
			Assert.Equal(0, Leaderboard().scrollOffset);
		}
	}

	[Fact]
	public void WallOutlinesWalkEachEdgeOnce()
	{
		using (Game game = new Game()) {
			game.PlayBoard(1, "........", "........", "........", "........", "........", "........", "........", "........", "........", "........", "........", "........");
			// An open 8 by 12 board gives one outline of 80 quads. One wall adds a separate
			// outline of 16 quads.
			Assert.Equal(new[] { 80 }, Shadows());
			game.PlayBoard(1, "........", "........", "........", "........", "........", "........", "........", "........", "........", "...#....", "........", "........");
			Assert.Equal(new[] { 16, 80 }, Shadows());
		}
	}

	// quads in each shadow outline, fewest first
	static int[] Shadows()
	{
		// Divides each shadow mesh's vertex count by 4 to get its quads.
		return Engine.Objects.Where(o => o.name == "shadow").Select(o => o.GetComponent<MeshFilter>().mesh.vertices.Length / 4).OrderBy(n => n).ToArray();
	}

	[Fact]
	public void EveryLevelIsWonPerfectlyByItsRecordedSolution()
	{
		using (Game game = new Game()) {
			// A touch at this screen position opens the game before any level is started.
			game.Run("touch 320 568");
			for (int pack = 0; pack < Game.Levels.levelPacks.Count; pack++) {
				for (int level = 0; level < Game.Levels.levelPacks[pack].levels.Count; level++) {
					Game.InGame.StartLevel(pack, level);
					game.Run("wait 1");
					string id = Game.InGame.currentLevel.id;
					// Plays each level's recorded tap list and requires both a win and a PERFECT
					// rating.
					game.Tap(Game.Solution(id));
					game.Run("wait 2");
					Assert.True(GAME_STATE.GameState_LevelComplete == Game.InGame.gameState, id + " is not won");
					Assert.True(Game.Visible("PERFECT"), id + " is not perfect");
				}
			}
			// All 36 levels across the packs end up completed, and none of the solutions wastes a
			// tap.
			Assert.Equal(36, Game.Find<UserDataController>().GetNumberOfLevelsCompleted());
			Assert.False(GameCommunity.IsAchievementComplete(AchievementId.AchievementID_Wasteful));
		}
	}
}
