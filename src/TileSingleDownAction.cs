/*
 * One-way toggle that starts off and untappable. The first highlight switches it on and stops
 * there. Every later highlight passes through in the same direction without changing the state.
 */
using System.Collections.Generic;

public class TileSingleDownAction : TileToggleAction
{
    public override void SetUp()
    {
		originalTileState = false;
		currentTileState = originalTileState;
        isTappable = false;
    }

	public override List<HighlightAction> Highlight(DIRECTION dir)
	{
		// Reset on every hit, so it stays false once the tile is already on.
		stateChanged = false;
        tileManager.IncrementTileTypeHit( tileBehaviour.tileType );
        
        if (!currentTileState) {
	        isTappable = true;
	        currentTileState = true;
	        tileRenderer.Highlight(dir);
	        stateChanged = true;
	        
	        // Empty list: the highlight ends on this tile as it switches on.
	        return TileAction.GetHighlightActionList();
        } else {
            tileRenderer.Highlight(dir);
            
            List<HighlightAction> highlights = TileAction.GetHighlightActionList();
	    	highlights.Add(TileAction.GetHighlightAction(UnityEngine.Time.time + delayTime, dir));
	    	return highlights;
	    }
	}
	
    public override void CreateTileRenderer() {
        tileRenderer = gameObject.AddComponent<TileSingleDownRenderer>();
    }
}
