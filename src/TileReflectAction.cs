/*
 * Redirecting tile lit once. It sends the highlight on in the direction set by its tile type,
 * whatever way the highlight arrived. The preview check accepts only that direction or None.
 */
using System.Collections.Generic;

public class TileReflectAction : TileAction
{
    public override void SetUp()
    {
	    isTappable = true;
		maxLitCount = 1;
		mustBeLit = true;
    }

	public override List<HighlightAction> Highlight(DIRECTION dir)
	{
		litCount++;
		tileRenderer.Highlight(dir);
        
        // Stays None when the type is not one of the four reflect types, and the returned entry
        // then carries None.
        DIRECTION reflectDir = DIRECTION.None;
        TILE_TYPE type = tileBehaviour.tileType;
        
        // Example: a ReflectUp tile reached by a highlight moving Left passes it on Up. The same
        // mapping appears in IsPrevizDirectionValid, and the two must match.
        switch (type) {
	        case TILE_TYPE.ReflectUp: reflectDir = DIRECTION.Up; break;
	        case TILE_TYPE.ReflectRight: reflectDir = DIRECTION.Right; break;
	        case TILE_TYPE.ReflectDown: reflectDir = DIRECTION.Down; break;
	        case TILE_TYPE.ReflectLeft: reflectDir = DIRECTION.Left; break;
        }
        
        tileManager.IncrementTileTypeHit(tileBehaviour.tileType);
        
        List<HighlightAction> highlights = TileAction.GetHighlightActionList();
    	highlights.Add( TileAction.GetHighlightAction(UnityEngine.Time.time + delayTime, reflectDir) );
    	
    	return highlights;
	}
	
    public override void CreateTileRenderer()
    {
        tileRenderer = gameObject.AddComponent<TileReflectRenderer>();
    }
	
	public override void Cleanup()
	{
		tileRenderer.Cleanup();
		DestroyTileRenderer();
	}

    public override bool IsPrevizDirectionValid(DIRECTION dir)
    {
        TILE_TYPE type = tileBehaviour.tileType;
        DIRECTION reflectDir = DIRECTION.None;
        
        switch (type) {
	        case TILE_TYPE.ReflectUp: reflectDir = DIRECTION.Up; break;
	        case TILE_TYPE.ReflectRight: reflectDir = DIRECTION.Right; break;
	        case TILE_TYPE.ReflectDown: reflectDir = DIRECTION.Down; break;
	        case TILE_TYPE.ReflectLeft: reflectDir = DIRECTION.Left; break;
        }

        // None is accepted as well as the tile's own reflect direction.
        return ((dir == reflectDir) || (dir == DIRECTION.None));
    }
}
