/*
 * Tile lit once by a passing highlight that can't be tapped. It passes the highlight on in the
 * same direction and does not record a hit with tileManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileUnpressableAction : TileAction
{
    public override void SetUp()
    {
		maxLitCount = 1;
	    isTappable = false;
		mustBeLit = true;
    }
	
	public override List<HighlightAction> Highlight(DIRECTION dir)
	{
		litCount++;
		tileRenderer.Highlight(dir);
        
        List<HighlightAction> highlights = TileAction.GetHighlightActionList();
    	// One entry for the incoming direction, timed delayTime after now.
    	highlights.Add( TileAction.GetHighlightAction(Time.time + delayTime, dir) );
    	return highlights;
	}
	
    public override void CreateTileRenderer()
    {
        tileRenderer = gameObject.AddComponent<TileUnpressableRenderer>();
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
