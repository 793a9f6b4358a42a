/*
 * Draws an unpressable tile with an icon that starts at 90% of the default tile colour. After the
 * base highlight runs, the icon switches to 90% of the highlight colour.
 */
using UnityEngine;

public class TileUnpressableRenderer : TileHighlightRenderer {
	GameObject iconBody;
	Color iconColour;
	float defaultHightLightValue;
	
	void Awake() {
		
		iconBody = CreateTexturedPlane("iconBody", -15f, "icn_unpress.png");
		
		Color iconStartColor = BlipColours.defaultTile;
		defaultHightLightValue = 0.9f;
		iconStartColor *= defaultHightLightValue;
		iconStartColor.a = 1f;
		ApplyColour(iconBody, iconStartColor);
		
		CreateBodies();
	}
		
	public override void Cleanup()
	{
		base.Cleanup();
        
        if (iconBody) {
            MeshUtils.DestroyImmediateGameObject(iconBody);
        }
	}
	
	public override void Highlight(DIRECTION dir) {
		base.Highlight(dir);
		
		if (iconBody) {
			// iconColour is computed in SetColour; until then it is the default Color with every
			// channel zero.
			ApplyColour(iconBody, iconColour);
		}
	}
	
	public override void SetColour(BlipColour colour) {
		base.SetColour(colour);
		
		// The multiply also scales alpha, so alpha is reset to 1.
		iconColour = highlightColour * defaultHightLightValue;
		iconColour.a = 1f;
	}
}
