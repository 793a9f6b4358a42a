/*
 * One-way toggle that starts on and tappable. The first highlight switches it off and passes
 * through in the same direction. Once it is off, highlights still light the tile but stop there.
 */
using System.Collections.Generic;

public class TileSingleUpAction : TileToggleAction
{
    public override void SetUp()
    {
		originalTileState = true;
		currentTileState = originalTileState;
		isTappable = true;
    }

	public override List<HighlightAction> Highlight(DIRECTION dir)
	{
		stateChanged = false;
        tileManager.IncrementTileTypeHit( tileBehaviour.tileType );
        
        if (!currentTileState) {
	        tileRenderer.Highlight(dir);
	        
	        // Already off: the highlight ends here and stateChanged stays false.
	        return TileAction.GetHighlightActionList();
        } else {
            isTappable = false;
            currentTileState = false;
            tileRenderer.Highlight(dir);
            stateChanged = true;
            
            List<HighlightAction> highlights = TileAction.GetHighlightActionList();
	    	highlights.Add(TileAction.GetHighlightAction(UnityEngine.Time.time + delayTime, dir));
	    	return highlights;
	    }
	}

    public override void CreateTileRenderer() {
        tileRenderer = gameObject.AddComponent<TileSingleUpRenderer>();
    }
}
