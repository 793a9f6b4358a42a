/*
 * Plain tile lit once. A highlight records the hit with tileManager, lights the tile and passes
 * the highlight on in the same direction.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileNormalAction : TileAction
{
    public override void SetUp()
    {
	    maxLitCount = 1;
		mustBeLit = true;
    }
	
	public override List<HighlightAction> Highlight(DIRECTION dir)
	{
		litCount++;
		tileManager.IncrementTileTypeHit( tileBehaviour.tileType );
		tileRenderer.Highlight(dir);
        
        List<HighlightAction> highlights = TileAction.GetHighlightActionList();
    	// One entry for the incoming direction, timed delayTime after now, so the highlight
    	// carries on through the tile.
    	highlights.Add( TileAction.GetHighlightAction(Time.time + delayTime, dir) );
    	return highlights;
	}
	
    public override void CreateTileRenderer()
    {
        tileRenderer = gameObject.AddComponent<TileNormalRenderer>();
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
