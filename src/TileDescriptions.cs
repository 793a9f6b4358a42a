/*
 * Holds help text for eight tile types, keyed by TILE_TYPE, with embedded newlines splitting each
 * description into short display lines.
 */
using System.Collections.Generic;

public class TileDescriptions {
  /// <summary>
  /// Types without an entry are absent, so indexing with them throws KeyNotFoundException while
  /// TryGetValue returns false.
  /// </summary>
  public static readonly Dictionary<TILE_TYPE, string> descriptions = new Dictionary<TILE_TYPE, string>() { 
      {TILE_TYPE.ReflectUp,        "Reflects your pulse in\nthe direction of the arrow"},
      {TILE_TYPE.Death,            "Instant game over if\ntouched by your pulse"},
      {TILE_TYPE.GateDown,         "Only allows pulses to\ntravel through in\na single direction"},
      {TILE_TYPE.MultiX2,          "Requires multiple pulses\nto be colored"},
      {TILE_TYPE.SplitHorizontal,  "Sends your pulse in\ntwo directions"},
      {TILE_TYPE.Toggle,           "Alternates between a\nwall and a grey tile\nupon impact with a pulse"},
      {TILE_TYPE.SingleUp,         "Can be toggled once\nbefore locking permanently"},
      {TILE_TYPE.Unpressable,      "Cannot be used to start\na pulse but still needs\nto be colored"},
  };
}
