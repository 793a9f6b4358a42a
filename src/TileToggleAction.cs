/*
 * Toggle tile that flips state on every highlight. Switching on ends the highlight here, and
 * switching off passes it on in the same direction. Tappability follows the state, and the preview
 * accepts any direction only while the tile is tappable. The one-way variants override SetUp and
 * Highlight.
 */
using System.Collections.Generic;

public class TileToggleAction : TileAction
{
	public bool originalTileState;
	public bool currentTileState;
	/// <summary>
	/// Reset at the start of each Highlight; true only if that call changed the state.
	/// </summary>
	public bool stateChanged;

    public override void SetUp()
    {
		// Goes back to the configured starting state, and tappability follows it.
		currentTileState = originalTileState;
		isTappable = currentTileState;
    }

	public override List<HighlightAction> Highlight(DIRECTION dir)
	{
		stateChanged = false;
        tileManager.IncrementTileTypeHit( tileBehaviour.tileType );
        
        if (!currentTileState) {
	        isTappable = true;
	        currentTileState = true;
	        tileRenderer.Highlight(dir);
	        stateChanged = true;
	        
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
        tileRenderer = gameObject.AddComponent<TileToggleRenderer>();
    }
	
	public override void Cleanup()
	{
		tileRenderer.Cleanup();
		DestroyTileRenderer();
	}

    public override bool IsPrevizDirectionValid(DIRECTION dir)
    {
        return isTappable;
    }
}
