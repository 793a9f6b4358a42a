/*
 * Wall tile: never tappable, rejected for every preview direction, and a highlight that reaches it
 * gets an empty list back, so it stops there without lighting or counting a hit.
 */
using System.Collections.Generic;

public class TileWallAction : TileAction
{
    public override void SetUp()
    {
	    isTappable = false;
    }

	public override List<HighlightAction> Highlight(DIRECTION dir)
	{
        return TileAction.GetHighlightActionList();
	}
	
    public override void CreateTileRenderer()
    {
        tileRenderer = gameObject.AddComponent<TileWallRenderer>();
    }
	
	public override void Cleanup()
	{
		tileRenderer.Cleanup();
		DestroyTileRenderer();
	}

    public override bool IsPrevizDirectionValid(DIRECTION dir)
    {
        return false;
    }
}
