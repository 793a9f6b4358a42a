using UnityEngine;

// all used colours for the game
public class BlipColours
{
	/// <summary>
	/// All colours use Color32, so each channel is a byte from 0 to 255.
	/// </summary>
	public static readonly Color32 defaultTile = new Color32(175, 175, 175, 255);  // background color of the tiles
	public static readonly Color32 tileOutlineColour = new Color32(140, 140, 140, 255);  // outline color of the tiles
	/// <summary>
	/// Alpha is zero, so this colour is fully transparent unless its alpha is changed where it is
	/// used.
	/// </summary>
	public static readonly Color32 preHighlight = new Color32(100, 100, 100, 0);  // highlight tiles in the next sequence
	
	// number tile colours
	public static readonly Color32 multiDotDefault = new Color32(140, 140, 140, 255);
	
	
	public static readonly Color32 backgroundColour = new Color32(46, 46, 46, 255);
	public static readonly Color32 toggleLockColour = new Color32(230, 230, 230, 255);  // the color used for the lockToggle and new game buttons
	public static readonly Color32 greyTextColour = new Color32(98, 98, 98, 255);  // #626262
	
	/// <summary>
	/// Six fixed colours; an index into this array must stay between zero and five.
	/// </summary>
	public static readonly Color32[] flatColours = new Color32[]{new Color32(0, 213 , 196, 255),
													new Color32(255, 140, 0, 255),
													new Color32(154, 216, 0, 255),
													new Color32(217, 29, 248, 255),
													new Color32(0, 131, 237, 255),
													new Color32(255, 24, 118, 255)};
}
