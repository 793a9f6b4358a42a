/*
 * Tile that must be lit twice: each hit raises the lit count, has TileMultiX2Renderer show the
 * progress, records the hit with tileManager and passes the highlight on in the same direction.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileMultiX2Action : TileAction
{
    public override void SetUp()
    {
	    isTappable = true;
		maxLitCount = 2;
		mustBeLit = true;
    }
	
	public override List<HighlightAction> Highlight(DIRECTION dir)
	{
		// Raised before the renderer runs, because the renderer picks its dot state from the lit
		// count.
		litCount++;
		tileRenderer.Highlight(dir);
        
        tileManager.IncrementTileTypeHit( tileBehaviour.tileType );
        
        List<HighlightAction> highlights = TileAction.GetHighlightActionList();
    	highlights.Add( TileAction.GetHighlightAction(Time.time + delayTime, dir) );
    	return highlights;
	}
	
    public override void CreateTileRenderer()
    {
        tileRenderer = gameObject.AddComponent<TileMultiX2Renderer>();
    }
	
	public override void Cleanup()
	{
		tileRenderer.Cleanup();
		DestroyTileRenderer();
	}

    public override bool IsPrevizDirectionValid(DIRECTION dir)
    {
        return true;
    }
}
