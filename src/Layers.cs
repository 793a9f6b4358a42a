/*
 * Integer layer indices for tile, UI and main-menu tile objects.
 */
using UnityEngine;

public class Layers
{
	public static int TILES = 13;
	public static int UI_LAYER = 14;
	public static int MAIN_MENU_TILES = 15;
}
