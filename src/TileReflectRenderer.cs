/*
 * Draws a reflect tile with an arrow icon for its direction, tinted from the tile colour.
 * Highlighting ignores the direction and fades the body from defaultTile to the highlight colour
 * over 1.2 seconds.
 */
using UnityEngine;
using System;


public class TileReflectRenderer : TileHighlightRenderer {
	static readonly TILE_TYPE[] typeIndexes = new[]{ TILE_TYPE.ReflectUp, TILE_TYPE.ReflectRight, TILE_TYPE.ReflectDown, TILE_TYPE.ReflectLeft };
	static readonly string[] directionSuffixes = new[]{ "up", "right", "down", "left" };
	
	GameObject iconBody;
	
	void Awake() {
		iconBody = CreateTexturedPlane("iconBody", -15f, null);
		
		CreateBodies();
	}

	public override void Highlight(DIRECTION dir) {
		cycleFade.StopFade();
		fade.StartFade(BlipColours.defaultTile, highlightColour, 1.2f);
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
			// Both tables share one order, so ReflectLeft maps to icn_arrow_left.png; a
			// non-reflect type gives -1 and the lookup throws.
			int index = Array.IndexOf(typeIndexes, GetComponent<TileBehaviour>().tileType);
			TextureObject(iconBody, null, "icn_arrow_" + directionSuffixes[index] + ".png");
			
			// The multiply also scales alpha, so alpha is reset to 1.
			Color buildingColour = highlightColour * 0.85f;
			buildingColour.a = 1f;
			ApplyColour(iconBody, buildingColour);
		}
	}
}
