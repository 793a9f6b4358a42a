/*
 * Splitter tile lit once. It sends the highlight out both ways along its axis at the same time,
 * whatever the incoming direction: Up and Down for SplitVertical, Left and Right for
 * SplitHorizontal. Any other tile type ends the highlight here. SetUp does not set mustBeLit.
 */
using System.Collections.Generic;

public class TileSplitAction : TileAction
{
    public override void SetUp()
    {
	    isTappable = true;
		maxLitCount = 1;
    }
	
	public override List<HighlightAction> Highlight(DIRECTION dir)
	{
		litCount++;
		tileRenderer.Highlight(dir);
		
		TILE_TYPE type = tileBehaviour.tileType;
		
		tileManager.IncrementTileTypeHit(type);
        
        // Both entries get the same time, so the two branches start together.
        if (type == TILE_TYPE.SplitVertical) {
            List<HighlightAction> highlights = TileAction.GetHighlightActionList();
	    	highlights.Add(TileAction.GetHighlightAction(UnityEngine.Time.time + delayTime, DIRECTION.Up));
            highlights.Add(TileAction.GetHighlightAction(UnityEngine.Time.time + delayTime, DIRECTION.Down));
	    	return highlights;
	    } else if (type == TILE_TYPE.SplitHorizontal) {
            List<HighlightAction> highlights = TileAction.GetHighlightActionList();
	    	highlights.Add(TileAction.GetHighlightAction(UnityEngine.Time.time + delayTime, DIRECTION.Left));
            highlights.Add(TileAction.GetHighlightAction(UnityEngine.Time.time + delayTime, DIRECTION.Right));
	    	return highlights;
	    }
	    
	    // Neither split type: nothing is passed on.
	    return TileAction.GetHighlightActionList();
	}

    public override void CreateTileRenderer()
    {
        tileRenderer = gameObject.AddComponent<TileSplitRenderer>();
    }
	
	public override void Cleanup()
	{
		tileRenderer.Cleanup();
		DestroyTileRenderer();
	}

    public override bool IsPrevizDirectionValid(DIRECTION dir)
    {
        TILE_TYPE type = tileBehaviour.tileType;
        
        // For a non-split type both stay None, so only None is accepted.
        DIRECTION dirA = DIRECTION.None;
        DIRECTION dirB = DIRECTION.None;
	    switch (type) {
	        case TILE_TYPE.SplitHorizontal: dirA = DIRECTION.Left; dirB = DIRECTION.Right; break;
	        case TILE_TYPE.SplitVertical: dirA = DIRECTION.Up; dirB = DIRECTION.Down; break;
	    }
        
        // Example: a SplitHorizontal tile accepts Left, Right or None and rejects Up.
        return ((dir == dirA) || (dir == dirB) || (dir == DIRECTION.None));
    }
}
