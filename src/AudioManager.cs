/*
 * Each getter passes a fixed clip name to Load, so every request makes a fresh Resources.Load
 * call. The class keeps no clip of its own, only the static muteAudio flag.
 */
using UnityEngine;

/// <summary>
/// The game's sounds, loaded from Resources/Sounds.
/// </summary>
public class AudioManager {
	public static bool muteAudio;
	
	/// <summary>
	/// The folder is prefixed here, so "TileDeath" is read from Sounds/TileDeath. The as-cast
	/// yields null when no such clip exists, so callers can receive null.
	/// </summary>
	static AudioClip Load (string name) {
		return Resources.Load("Sounds/" + name, typeof(AudioClip)) as AudioClip;
	}
	
	public static AudioClip GetTilePressDown () { return Load("TilePressDown"); }
	public static AudioClip GetTilePressDrag () { return Load("TilePressDrag"); }
	public static AudioClip GetTilePressUp () { return Load("TilePressUp"); }
	public static AudioClip GetTileSpread () { return Load("TileSpread"); }
	public static AudioClip GetTileReflect () { return Load("TileReflect"); }
	public static AudioClip GetTileGate () { return Load("TileGate"); }
	public static AudioClip GetTileToggleUp () { return Load("TileToggleUp"); }
	public static AudioClip GetTileToggleDown () { return Load("TileToggleDown"); }
	public static AudioClip GetTileDeath () { return Load("TileDeath"); }
	public static AudioClip GetLevelComplete () { return Load("LevelComplete"); }
	public static AudioClip GetLevelPerfect () { return Load("LevelPerfect"); }
	public static AudioClip GetPackProgress () { return Load("PackProgress"); }
	
	// idx is the star, 0 to 2
	public static AudioClip GetPackProgressNumber (int idx) { return Load("PackProgress" + (idx + 1)); }
}
