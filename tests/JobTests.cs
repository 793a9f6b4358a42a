/*
 * Each test opens a Game, which resets the shared singletons, starts a fresh session and captures
 * what the game prints. The test then drives the game with typed commands such as wait, touch,
 * tap, press, button and back, or with direct Session and Engine calls. Its assertions read the
 * live scene through FindObjectOfType, the UI toolkit's elements, the static analytics, ad and
 * community stores, and the printed output that Game.Run hands back. Game must be disposed so the
 * console is restored, and since these stores are static the assembly turns off parallel test
 * runs.
 */
using System.Linq;
using DeltaDNA;
using UnityEngine;
using Xunit;

/// <summary>One test a job, run as a player runs the game.</summary>
public class JobTests
{
	[Fact]
	public void StartGivesWayToMainAndTheMenu()
	{
		using (Game game = new Game()) {
			// Right after the session starts, the GameStart object is already gone and the app
			// controller and menu exist. The board's tile container stays inactive until a level
			// is played.
			Assert.Null(GameObject.Find("GameStart"));
			Assert.NotNull(Game.Find<AppViewController>());
			Assert.NotNull(Game.Find<TileAnimationController>());
			Assert.False(Game.Board.GetTileContainer().activeSelf);
		}
	}

	[Fact]
	public void MenuTakesThePackColourAndATouchPlaysItsLevel()
	{
		using (Game game = new Game()) {
			// Three seconds let the menu tiles take on colour: some child of the menu must be
			// visible and near the first pack colour.
			game.Run("wait 3");
			TileAnimationController menu = Game.Find<TileAnimationController>();
			Assert.Contains(Engine.Objects, o => o.transform.parent == menu.transform && Session.Colour(o).a > 0 && Session.Near(Session.Colour(o), BlipColours.flatColours[0], true));
			// Touching 320,568, the centre of the 640 by 1136 screen that the board test's bounds
			// assume, plays level 1-1 and removes the menu.
			game.Run("touch 320 568");
			Assert.Null(Game.Find<TileAnimationController>());
			Assert.Equal("1-1", Game.InGame.currentLevel.id);
			Assert.Equal(GAME_STATE.GameState_Play, Game.InGame.gameState);
		}
	}

	[Fact]
	public void BoardLaysOutTheLevelInItsColourWithWallShadows()
	{
		using (Game game = new Game()) {
			// Rows are given top first over a filler of walls. Here row 2 is open, row 1 has a
			// wall at column 2 and row 0 starts with a toggle, so Tile(2,1) is a wall, Tile(0,0) a
			// toggle and Tile(0,3) one of the filler walls.
			game.PlayBoard(1, "........", "..#.....", "T.......");
			Assert.Equal(Constants.GRID_ROWS, Game.Board.tiles.Length);
			Assert.All(Game.Board.tiles, row => Assert.Equal(Constants.GRID_COLUMNS, row.Length));
			Assert.Equal(TILE_TYPE.Wall, Game.Tile(2, 1).tileType);
			Assert.Equal(TILE_TYPE.Toggle, Game.Tile(0, 0).tileType);
			Assert.Equal(TILE_TYPE.Wall, Game.Tile(0, 3).tileType);
			Assert.True(Session.Near(Session.Colour(Game.Tile(0, 0).gameObject), BlipColours.flatColours[0], true));
			Camera camera = Game.Find<Camera>();
			// Mapping the bottom-left and top-right tiles to screen points checks that the whole
			// grid lies inside the screen, with row 0 lowest and column 0 leftmost.
			Vector3 bottomLeft = camera.WorldToScreenPoint(Game.Tile(0, 0).transform.position);
			Vector3 topRight = camera.WorldToScreenPoint(Game.Tile(7, 11).transform.position);
			Assert.True(bottomLeft.x > 0 && bottomLeft.y > 0 && topRight.x < 640 && topRight.y < 1136 && bottomLeft.x < topRight.x && bottomLeft.y < topRight.y);
			// one outline around the open tiles, one around the wall among them
			Assert.Equal(2, Engine.Objects.Count(o => o.name == "shadow"));
		}
	}

	[Fact]
	public void PressPreviewsThePulseChainedOnlyInTheFirstTwoPacks()
	{
		using (Game game = new Game()) {
			game.PlayBoard(1, "........");
			// In pack 0 a press on 0,0 shows the crosshair and fades both tile 1 and the farther
			// tile 4 of the same row.
			game.Run("press 0 0");
			Assert.True(GameObject.Find("crosshair").renderer.enabled);
			Assert.True(Game.Tile(1, 0).GetComponent<VertexCycleFade>().IsFading());
			Assert.True(Game.Tile(4, 0).GetComponent<VertexCycleFade>().IsFading());
			// A second finger going down hides the crosshair and stops the fades within a tenth of
			// a second; release then ends the press before the next board.
			Engine.TouchDown(new Vector2(2, 2));
			game.Run("wait 0.1");
			Assert.False(GameObject.Find("crosshair").renderer.enabled);
			Assert.False(Game.Tile(1, 0).GetComponent<VertexCycleFade>().IsFading());
			game.Run("release");

			// With pack index 2, tile 1 still fades but tile 4 no longer does.
			game.PlayBoard(2, 1, "........");
			game.Run("press 0 0");
			Assert.True(Game.Tile(1, 0).GetComponent<VertexCycleFade>().IsFading());
			Assert.False(Game.Tile(4, 0).GetComponent<VertexCycleFade>().IsFading());
		}
	}

	[Fact]
	public void TapSpreadsThePulseToAWin()
	{
		using (Game game = new Game()) {
			game.Run("touch 320 568");
			string said = game.Tap(Game.Solution("1-1"));
			Assert.Contains("sound TileSpread", said);
			Assert.Equal(GAME_STATE.GameState_LevelComplete, Game.InGame.gameState);
			// After the win, every tile that must be lit has used up its taps.
			Assert.All(Game.Board.tiles.SelectMany(row => row), tile => Assert.True(!tile.tileAction.GetMustBeLit() || tile.tileAction.HasReachedMaxTaps()));
		}
		using (Game game = new Game()) {
			// a tile's first lighting fades up from the grey tile colour, not from the pack colour
			game.PlayBoard(2, "........");
			// Tapping directly and stepping one frame catches the colour mid-fade; equal red,
			// green and blue mean it is still grey.
			Session.Tap(Session.TilePoint(0, 0));
			Engine.Step(Session.FrameTime);
			Color colour = Session.Colour(Game.Tile(0, 0).gameObject);
			Assert.Equal(colour.r, colour.g);
			Assert.Equal(colour.r, colour.b);
		}
	}

	[Fact]
	public void ResultsShowTheRatingStarsAndPackScoreAndKeepTheBestTaps()
	{
		using (Game game = new Game()) {
			game.WinFirstLevel();
			Assert.True(Game.Visible("PERFECT"));
			Assert.True(Game.Visible("PACK 1"));
			Assert.True(Game.Visible("LEVEL 1"));
			Assert.True(Game.Visible("3"));
			// Three full stars are counted among the visible sprites, matching the Perfect rating
			// stored for the level.
			Assert.Equal(3, UIToolkit.all.SelectMany(t => t.elements).OfType<UISprite>().Count(s => s.filename == "starFullSuccess.png" && !s.hidden));
			Level level = Game.InGame.currentLevel;
			Assert.Equal(LevelRating.Perfect, Game.Find<UserDataController>().GetBestRatingForLevel(level));
		}
	}

	[Fact]
	public void ResultsButtonsLeadOnBackAndAgain()
	{
		using (Game game = new Game()) {
			game.WinFirstLevel();
			// The next button moves on to 1-2, and the results button is gone.
			game.Run("button icn_end_next.png");
			Assert.Equal("1-2", Game.InGame.currentLevel.id);
			Assert.Equal(GAME_STATE.GameState_Play, Game.InGame.gameState);
			Assert.Null(Session.Button("icn_end_next.png"));
		}
		using (Game game = new Game()) {
			game.WinFirstLevel();
			// Once DidPressRestartLevelButton answers true, a second of frames brings 1-1 back
			// into play. Winning it again and going to the main menu lets a touch play 1-2, the
			// level after the one won.
			Assert.True(Game.Results.DidPressRestartLevelButton());
			game.Run("wait 1");
			Assert.Equal("1-1", Game.InGame.currentLevel.id);
			Assert.Equal(GAME_STATE.GameState_Play, Game.InGame.gameState);
			game.Tap(Game.Solution("1-1"));
			game.Run("button icn_end_main.png");
			Assert.NotNull(Game.Find<TileAnimationController>());
			game.Run("touch 320 568");
			Assert.Equal("1-2", Game.InGame.currentLevel.id);
		}
		using (Game game = new Game()) {
			game.Run("touch 320 568");
			string[] taps = Game.Solution("1-1");
			// All taps but the last go through Tap with its settling waits. The last tap is sent
			// bare, so that the results animation is caught while it plays. Its column is read
			// from the first character of "C,R", so it must be a single digit, as columns 0 to 7
			// are.
			game.Tap(taps.Take(taps.Length - 1).ToArray());
			Session.Tap(Session.TilePoint(taps.Last()[0] - '0', int.Parse(taps.Last().Split(',')[1])));
			while (Game.InGame.gameState != GAME_STATE.GameState_LevelComplete) game.Run("wait 0.05");
			Animation animation = Game.Results.GetComponent<Animation>();
			Assert.True(animation.isPlaying);
			// A touch during the animation raises the SuccessPerfect speed to 10, so one more
			// second ends it; back then returns to the menu.
			game.Run("touch 5 5", "wait 0.1");
			Assert.Equal(10f, animation["SuccessPerfect"].speed);
			game.Run("wait 1");
			Assert.False(animation.isPlaying);
			game.Run("back");
			Assert.NotNull(Game.Find<TileAnimationController>());
		}
	}

	[Fact]
	public void LeaderboardAsksToSignInThenListsThePlayersBestFirst()
	{
		using (Game game = new Game()) {
			// With Ann at 40, Bob at 1 and the player's 3 from the win, the list reads Ann,
			// Player, Bob, and each name row is followed by its score.
			GameCommunity.Instance().AddScore("Ann", 40);
			GameCommunity.Instance().AddScore("Bob", 1);
			game.WinFirstLevel();
			Assert.True(Game.Visible("Sign in to g+ or\ncheck network\nconnection"));
			Assert.NotNull(Session.Button("gplus.png"));
			game.Run("button gplus.png");
			// Only visible text that has a parent counts as a leaderboard row. So rows[0] is Ann's
			// name and rows[2] is the player's, which is drawn in the pack colour.
			UITextInstance[] rows = UIToolkit.all.SelectMany(t => t.elements).OfType<UITextInstance>().Where(t => t.parent != null && !t.hidden).ToArray();
			Assert.Equal(new[] { "1.Ann", "40", "2.Player", "3", "3.Bob", "1" }, rows.Select(r => r.text));
			Assert.True(Session.Near(rows[2].color, BlipColours.flatColours[0], true));
			Assert.True(Session.Near(rows[0].color, Color.white, true));
			Assert.False(Game.Visible("Sign in to g+ or\ncheck network\nconnection"));
		}
	}

	[Fact]
	public void AnalyticsEventsReachDeltaDNAAsTheProviderBuildsThem()
	{
		using (Game game = new Game()) {
			game.WinFirstLevel();
			Assert.Contains(DDNA.Instance.events, e => e.Key == "Menu" && e.Value.ToString() == "v=SuccessScreen");
			// The vars come as value-then-key pairs, so 5, coins, red, colour builds "coins=5
			// colour=red".
			new DeltaAnalyticsProvider().LogEventWithVars("Shop", new[] { "5", "coins", "red", "colour" });
			Assert.Equal("coins=5 colour=red", DDNA.Instance.events.Last().Value.ToString());
		}
	}

	[Fact]
	public void UpgradeSetsTheFlagAndRestartsInTheEditorAndOpensTheStoreOnIOS()
	{
		using (Game game = new Game()) {
			AppViewController app = Game.Find<AppViewController>();
			// The editor purchase stores Upgraded as 1 and restarts. The old controller now
			// compares equal to null, as a destroyed object does, and a new one is found.
			app.gameObject.AddComponent<PurchaseControllerEditor>().ShowStore();
			game.Run("wait 0.1");
			Assert.Equal(1, PlayerPrefs.GetInt("Upgraded"));
			Assert.True(app == null);
			Assert.NotNull(Game.Find<AppViewController>());

			// On iOS the store opens a URL, which Application.OpenURL prints here.
			Game.Find<AppViewController>().gameObject.AddComponent<PurchaseControlleriOS>().ShowStore();
			Assert.Contains("open url", game.Run("wait 0.1"));
		}
	}

	[Fact]
	public void MailIsComposedOnIPhoneOnly()
	{
		using (Game game = new Game(RuntimePlatform.IPhonePlayer)) {
			// The first wait empties the start-up output, so the next Run holds only what
			// composing printed.
			game.Run("wait 0");
			MailComposer.ComposeNewMail("help@example.com", "Hello");
			Assert.Contains("compose mail to help@example.com: Hello", game.Run("wait 0"));
		}
		using (Game game = new Game()) {
			game.Run("wait 0");
			MailComposer.ComposeNewMail("help@example.com", "Hello");
			Assert.DoesNotContain("compose mail", game.Run("wait 0"));
		}
	}

	[Fact]
	public void TutorialLessonsKeepTheirOrderAndTileTypesHaveDescriptions()
	{
		TutorialLessonInfo.AddLesson(new TutorialLessonInfo("Reflect", new[] { "a.png" }, "Reflects"));
		TutorialLessonInfo.AddLesson(new TutorialLessonInfo("Gate", new[] { "b.png" }, "Gates"));
		Assert.Equal("Gate", TutorialLessonInfo.GetLesson(1).title);
		string description;
		// Death has a description, while the plain Tile type has none.
		Assert.True(TileDescriptions.descriptions.TryGetValue(TILE_TYPE.Death, out description));
		Assert.False(TileDescriptions.descriptions.ContainsKey(TILE_TYPE.Tile));
	}

	[Fact]
	public void SharedStorageDummyKeepsNothing()
	{
		ISharedStorage storage = new SharedStorageDummy();
		storage.SetInt("stars", 3);
		Assert.False(storage.HasKey("stars"));
		Assert.Equal(0, storage.GetInt("stars"));
		Assert.Equal(0, storage.count);
	}

	[Fact]
	public void MeshTestBuildsItsEightEdgeQuads()
	{
		using (Game game = new Game()) {
			// Eight quads of four vertices give 32 vertices, and two triangles of three indices
			// per quad give 48 triangle entries.
			GameObject test = new GameObject("MeshTest");
			test.AddComponent<MeshTest>();
			game.Run("wait 0.1");
			Mesh mesh = test.GetComponent<MeshFilter>().mesh;
			Assert.Equal(32, mesh.vertices.Length);
			Assert.Equal(48, mesh.triangles.Length);
			Assert.Equal("FullTilesMaterial", test.renderer.material.name);
		}
	}
}
