/*
 * Draws a splitter tile with an icon tinted from the tile colour. Highlights ignore the direction
 * and fade the body from defaultTile to the highlight colour over 1.2 seconds.
 */
using UnityEngine;

public class TileSplitRenderer : TileHighlightRenderer {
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
            DestroyImmediate(iconBody);
        }
	}
	
	public override void SetColour(BlipColour colour) {
		base.SetColour(colour);
		
		if (iconBody) {
		    string fileName = "icn_arrow_splitter";
			// Only SplitVertical gets the _vert icon; every other type uses the plain splitter
			// icon.
			if (GetComponent<TileBehaviour>().tileType == TILE_TYPE.SplitVertical) {
				fileName += "_vert";
			}
			
			TextureObject(iconBody, null, fileName + ".png");
			
			// The multiply also scales alpha, so alpha is reset to 1.
			Color buildingColour = highlightColour * 0.85f;
			buildingColour.a = 1f;
			ApplyColour(iconBody, buildingColour);
		}
	}
}
