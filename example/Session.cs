// The host's part: one run of the game on a 640 x 1136 screen at 320 dpi, and the player's commands.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

public class Session
{
	public const float FrameTime = 1f / 30f;

	/// <summary>Loads the first scene and runs 2 s of frames.</summary>
	public Session(RuntimePlatform platform)
	{
		Engine.Reset();
		Engine.SetScreen(640, 1136, 320);
		Engine.SetPlatform(platform);
		Engine.RegisterScene(Scenes.FIRST, Scenes.BuildFirst);
		Engine.RegisterScene(Scenes.MAIN, Scenes.BuildMain);
		Application.LoadLevel(Scenes.FIRST);
		Run("wait 2");
	}

	/// <summary>Runs one command, then its frames (2 s, or the seconds of wait); false on quit.</summary>
	public bool Run(string command)
	{
		string[] words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float seconds = 2f;
		switch (words.Length > 0 ? words[0] : "") {
			case "tap":
				Tap(TilePoint(int.Parse(words[1]), int.Parse(words[2])));
				break;
			case "press":
				Engine.TouchDown(TilePoint(int.Parse(words[1]), int.Parse(words[2])));
				break;
			case "release":
				Engine.TouchUp();
				break;
			case "touch":
				Tap(new Vector2(float.Parse(words[1]), float.Parse(words[2])));
				break;
			case "button":
				UIButton button = Button(words[1]);
				Vector2 centre = button == null ? new Vector2(-1, -1) : new Vector2(button.position.x + button.width * button.localScale.x / 2, button.position.y - button.height * button.localScale.y / 2 + Screen.height);
				// a finger reaches only a button whose centre is on the screen
				if (centre.x < 0 || centre.x > Screen.width || centre.y < 0 || centre.y > Screen.height) {
					Console.WriteLine("no button " + words[1]);
					return true;
				}
				Tap(centre);
				break;
			case "back":
				Engine.KeyUp(KeyCode.Escape);
				break;
			case "wait":
				seconds = float.Parse(words[1]);
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: tap C R, press C R, release, touch X Y, button NAME, back, wait S, quit");
				return true;
		}
		for (float t = 0; t < seconds; t += FrameTime) Engine.Step(FrameTime);
		return true;
	}

	public static void Tap(Vector2 point)
	{
		Engine.TouchDown(point);
		Engine.Step(FrameTime);
		Engine.TouchUp();
	}

	/// <summary>The screen pixel over the centre of the tile at column c, row r (row 0 at the bottom).</summary>
	public static Vector2 TilePoint(int c, int r)
	{
		TileManager tiles = UnityEngine.Object.FindObjectOfType<TileManager>();
		if (tiles == null || tiles.tiles == null) return new Vector2(-1, -1);
		return UnityEngine.Object.FindObjectOfType<Camera>().WorldToScreenPoint(tiles.tiles[r][c].transform.position);
	}

	public static UIButton Button(string filename)
	{
		return UIToolkit.all.SelectMany(t => t.elements).OfType<UIButton>().FirstOrDefault(b => !b.hidden && b.filename == filename);
	}

	/// <summary>The board when it shows (each tile's key, then @ under the crosshair, + where the preview fades,
	/// else * where its mesh shows the pack colour), the menu
	/// tiles when they show (# where lit), and the visible texts, buttons and sprites of the UI.</summary>
	public string ScreenText()
	{
		StringBuilder screen = new StringBuilder("--- " + Time.time.ToString("0.0") + " s ---\n");
		TileManager tileManager = UnityEngine.Object.FindObjectOfType<TileManager>();
		if (tileManager != null && tileManager.tiles != null && tileManager.GetTileContainer().activeSelf) {
			InGameViewController game = tileManager.GetComponent<InGameViewController>();
			LevelPack pack = tileManager.GetComponent<LevelManager>().levelPacks.First(p => p.levels.Contains(game.currentLevel));
			screen.Append("level " + game.currentLevel.id + " " + game.gameState.ToString().Replace("GameState_", "") + ", taps left " + game.tapsRemaining + " of " + game.maxTaps + "\n");
			GameObject crosshair = GameObject.Find("crosshair");
			for (int r = Constants.GRID_ROWS - 1; r >= 0; r--) {
				screen.Append(r.ToString().PadLeft(2) + " ");
				foreach (TileBehaviour tile in tileManager.tiles[r]) {
					TileToggleAction toggle = tile.GetComponent<TileToggleAction>();
					VertexCycleFade preview = tile.GetComponent<VertexCycleFade>();
					char key = tile.tileType == TILE_TYPE.Toggle && toggle.currentTileState ? 'T' : LevelManager.TILE_KEYS[(int)tile.tileType];
					bool underCrosshair = crosshair != null && crosshair.renderer.enabled && crosshair.transform.localPosition.x == tile.transform.localPosition.x && crosshair.transform.localPosition.y == tile.transform.localPosition.y;
					screen.Append(key).Append(underCrosshair ? '@' : preview != null && preview.IsFading() ? '+' : Near(Colour(tile.gameObject), BlipColours.flatColours[(int)pack.colour]) ? '*' : ' ');
				}
				screen.Append("\n");
			}
			screen.Append("   " + string.Concat(Enumerable.Range(0, Constants.GRID_COLUMNS).Select(c => c + " ")) + "\n");
		}
		TileAnimationController menu = UnityEngine.Object.FindObjectOfType<TileAnimationController>();
		if (menu != null) {
			GameObject[] tiles = Engine.Objects.Where(o => o.transform.parent == menu.transform)
				.OrderBy(o => -o.transform.position.y).ThenBy(o => o.transform.position.x).ToArray();
			BlipColour colour = Enum.GetValues(typeof(BlipColour)).Cast<BlipColour>()
				.FirstOrDefault(c => tiles.Any(t => Near(Colour(t), BlipColours.flatColours[(int)c], true)));
			screen.Append("menu, " + colour + " (touch to play)\n");
			for (int i = 0; i < tiles.Length; i++) {
				screen.Append(Colour(tiles[i]).a > 0.5f ? "# " : ". ").Append(i % 8 == 7 ? "\n" : "");
			}
		}
		foreach (UIObject element in UIToolkit.all.SelectMany(t => t.elements).Where(e => !e.hidden && e.color.a > 0.01f)
			.OrderBy(e => e.parent == null ? -e.position.y : float.MaxValue)) {
			if (element is UITextInstance) screen.Append("  \"" + ((UITextInstance)element).text.Replace("\n", " ") + "\"\n");
			else if (element is UIButton) screen.Append("  [" + ((UIButton)element).filename + "]\n");
			else if (element is UISprite && ((UISprite)element).filename != "whiteBox.png") screen.Append("  (" + ((UISprite)element).filename + ")\n");
		}
		return screen.ToString();
	}

	/// <summary>The colour an object's mesh shows.</summary>
	public static Color Colour(GameObject tile)
	{
		return tile.GetComponent<MeshFilter>().mesh.colors[0];
	}

	public static bool Near(Color a, Color b, bool ignoreAlpha = false)
	{
		return Math.Abs(a.r - b.r) < 0.02f && Math.Abs(a.g - b.g) < 0.02f && Math.Abs(a.b - b.b) < 0.02f && (ignoreAlpha || Math.Abs(a.a - b.a) < 0.02f);
	}
}
