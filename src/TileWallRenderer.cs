/*
 * Draws a wall as one white flat plane 2 wider than TILE_WIDTH; highlight, colour and cleanup
 * calls do nothing.
 */
using UnityEngine;

public class TileWallRenderer : TileRenderer {
	GameObject body;

	void Awake() {
		AddFlatPlane(30f, Constants.TILE_WIDTH + 2);
		ApplyColour(gameObject, Color.white);
	}

	public override void Highlight(DIRECTION dir) {
        
	}
	
	public override void Cleanup()
	{
	}
	
	public override void SetColour(BlipColour colour)
	{
	}
}
