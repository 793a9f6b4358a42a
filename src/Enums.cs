/// <summary>
/// Position.directions and TileManager.highlightReactions are indexed by this order.
/// </summary>
public enum DIRECTION { Up, UpRight, Right, DownRight, Down, DownLeft, Left, UpLeft, All, None }

public enum TILE_TYPE { Tile, Wall, ReflectUp, ReflectRight, ReflectDown, ReflectLeft, Death, Unpressable, GateUp, GateRight, GateDown, GateLeft, SplitVertical, SplitHorizontal, Toggle, SingleUp, SingleDown, MultiX2, MultiX3 }

// sides of a tile, clockwise from the top (compass style)
public enum EDGE_DIRECTION { Top, Right, Bottom, Left }

public enum EDGE_PIECE { FlatEdge, FlatConnector, ConcaveCornerAdjacentFlat, ConcaveCorner, ConcaveCornerNextFlat, ConvexCorner }

// one per entry of BlipColours.flatColours, in the same order
public enum BlipColour { Teal, Orange, Green, Purple, Blue, Pink }

public enum GAME_STATE { GameState_LevelIntro, GameState_Play, GameState_LevelComplete, GameState_GameOver }

// worth 0, 1 and 3 stars (LevelManager.GetScoreForRating)
public enum LevelRating { None, Pass, Perfect }

/// <summary>
/// The pack achievements run from BrilliantBeginnings to NoMoreSecrets, one per pack in pack order.
/// </summary>
public enum AchievementId { AchievementID_Wasteful, AchievementID_SoClose, AchievementID_CalculatedMove, AchievementID_BrilliantBeginnings, AchievementID_NoMoreSecrets }
