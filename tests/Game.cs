using System;
using System.IO;
using System.Linq;
using DeltaDNA;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh run of the game through the host's session, its printed output captured.</summary>
public class Game : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	public readonly Session session;

	public Game(RuntimePlatform platform = RuntimePlatform.Android)
	{
		Console.SetOut(output);
		GameCommunity.Reset();
		AdService.Instance().showing.Clear();
		DDNA.Instance.events.Clear();
		session = new Session(platform);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	/// <summary>Runs commands as a player types them; answers what was printed since the last run.</summary>
	public string Run(params string[] commands)
	{
		foreach (string command in commands) session.Run(command);
		string said = output.ToString();
		output.GetStringBuilder().Clear();
		return said;
	}

	public static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	public static TileManager Board { get { return Find<TileManager>(); } }
	public static InGameViewController InGame { get { return Find<InGameViewController>(); } }
	public static SuccessViewController Results { get { return Find<SuccessViewController>(); } }
	public static LevelManager Levels { get { return Find<LevelManager>(); } }

	public static TileBehaviour Tile(int c, int r)
	{
		return Board.tiles[r][c];
	}

	/// <summary>Plays a board of the given rows, the top one first, over walls up to row 11, as the first
	/// level of a pack, and waits out its intro.</summary>
	public void PlayBoard(int pack, int taps, params string[] rows)
	{
		Level level = new Level { id = "test", maxTaps = taps, perfectTaps = taps, rows = new string[Constants.GRID_ROWS] };
		for (int y = 0; y < Constants.GRID_ROWS; y++) level.rows[y] = y < rows.Length ? rows[rows.Length - 1 - y] : "########";
		Levels.levelPacks[pack].levels[0] = level;
		if (Find<TileAnimationController>() != null) Run("touch 320 568");
		InGame.StartLevel(pack, 0);
		Run("wait 1");
	}

	public void PlayBoard(int taps, params string[] rows)
	{
		PlayBoard(0, taps, rows);
	}

	/// <summary>The recorded solution of a level: its taps as "C,R".</summary>
	public static string[] Solution(string id)
	{
		string line = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Solutions.txt")).First(l => l.StartsWith(id + " "));
		return line.Split(' ').Skip(1).ToArray();
	}

	/// <summary>Plays the menu's level 1-1 and wins it with its solution.</summary>
	public string WinFirstLevel()
	{
		Run("touch 320 568");
		return Tap(Solution("1-1"));
	}

	public static int Lit(int c, int r)
	{
		return Tile(c, r).tileAction.GetLitCount();
	}

	public static bool Visible(string text)
	{
		return UIToolkit.all.SelectMany(t => t.elements).OfType<UITextInstance>().Any(t => !t.hidden && t.text == text);
	}

	/// <summary>Taps the tiles in turn, each once the spread of the last has settled.</summary>
	public string Tap(params string[] cells)
	{
		string said = "";
		foreach (string cell in cells) said += Run("tap " + cell.Replace(",", " "), "wait 2");
		return said;
	}
}
