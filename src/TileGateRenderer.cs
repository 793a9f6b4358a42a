/*
 * Draws a gate tile: besides the base highlight bodies it adds an icon plane whose arrow texture
 * follows the gate direction and whose tint follows the tile colour.
 */
using UnityEngine;
using System;

public class TileGateRenderer: TileHighlightRenderer {
	static readonly TILE_TYPE[] typeIndexes = new[]{ TILE_TYPE.GateUp, TILE_TYPE.GateRight, TILE_TYPE.GateDown, TILE_TYPE.GateLeft };
	static readonly string[] directionSuffixes = new[]{ "up", "right", "down", "left" };

	GameObject iconBody;

	void Awake() {
		iconBody = CreateTexturedPlane("iconBody", -15f, null);
		
		CreateBodies();
	}
	
	public override void Cleanup()
	{
		base.Cleanup();
        
        if (iconBody) {
            MeshUtils.DestroyImmediateGameObject(iconBody);
        }
	}
	
	public override void SetColour(BlipColour colour) {
		base.SetColour(colour);
		
		if (iconBody) {
			// Both tables share one order, so GateDown gives index 2 and icn_gate_down.png; a tile
			// type outside the four gate types gives -1 and the suffix lookup throws.
			int index = Array.IndexOf(typeIndexes, GetComponent<TileBehaviour>().tileType);
			TextureObject(iconBody, null, "icn_gate_" + directionSuffixes[index] + ".png");
			
			// Multiplying a Color by a float scales alpha too, so alpha is set back to 1 to keep
			// the icon opaque.
			Color buildingColour = highlightColour * 0.85f;
			buildingColour.a = 1f;
			ApplyColour(iconBody, buildingColour);
		}
	}
}
