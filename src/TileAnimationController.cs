/*
 * Lays out an 8 by 8 grid of tile animations as children of this object and starts or stops them
 * together. Start fills the tiles array, so it must run before BeginAnimation or StopAnimation.
 */
using UnityEngine;

public class TileAnimationController : MonoBehaviour 
{
	private const int ANIM_GRID_WIDTH = 8;
	
	private TileAnimation[,] tiles;
	
	void Start () 
	{
		tiles = new TileAnimation[ANIM_GRID_WIDTH, ANIM_GRID_WIDTH];
		float tilePadding = 1.0f;
		float fontRenderWidth = Screen.width;
		float fontRenderHeight = Screen.height;
		// The grid spans 8 tile widths plus 7 paddings; with screen width 640 and tile width 72
		// that is 583, so minX = 320 - 291.5 = 28.5, truncated to 28.
		int minX = (int)(0.5f * fontRenderWidth - 0.5f * ((ANIM_GRID_WIDTH * Constants.TILE_WIDTH) + (ANIM_GRID_WIDTH - 1) * tilePadding));
		// The same span offsets maxY from minus half the screen height; height 960 gives -480 +
		// 291.5 = -188.5, truncated to -188.
		int maxY = (int)(-0.5f * fontRenderHeight + 0.5f * ((ANIM_GRID_WIDTH * Constants.TILE_WIDTH) + (ANIM_GRID_WIDTH - 1) * tilePadding));
		
		for (int x = 0; x < ANIM_GRID_WIDTH; x++)
		{
			for (int y = 0; y < ANIM_GRID_WIDTH; y++)
			{
				// Create a renderable with a custom mesh
				float newX = minX + (Constants.TILE_WIDTH * x) + (tilePadding * x) + 0.5f * Constants.TILE_WIDTH;
				// Centres step by tile width plus padding, rows running downward from maxY.
				float newY = maxY - ((Constants.TILE_WIDTH * y) + (tilePadding * y) + 0.5f * Constants.TILE_WIDTH);
				
				if(Constants.SHOW_ADS)
				{
					// When ads show, every tile moves up one tile width.
					newY += Constants.TILE_WIDTH;
				}
				
				GameObject obj = new GameObject("TileAnimation");
				obj.layer = Layers.MAIN_MENU_TILES;
				obj.transform.parent = this.transform;
				obj.transform.localPosition = new Vector3(newX, newY, 0);
				
				TileAnimation ta = obj.AddComponent<TileAnimation>();
				tiles[x, y] = ta;
			}
		}
	}
	
	public void BeginAnimation(Color32 colour)
	{
		for (int x = 0; x < ANIM_GRID_WIDTH; x++)
		{
			for (int y = 0; y < ANIM_GRID_WIDTH; y++)
			{
				TileAnimation ta = tiles[x, y];
				
				ta.SetColour(colour);
				
				// When ads show, row 6 gets its colour but never starts animating.
				if( Constants.SHOW_ADS && y == (ANIM_GRID_WIDTH - 2))
				{
					// Do nothing - this chappie is obscured by top ad
				}
				else
				{
					ta.BeginAnimation();
				}
			}
		}
	}
	
	public void StopAnimation()
	{
		// foreach over a two-dimensional array visits all 64 tiles.
		foreach (TileAnimation ta in tiles)
		{
			ta.StopAnimation();
		}
	}

	void Update () 
	{
	}
}
