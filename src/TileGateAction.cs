/*
 * Runs a gate tile that passes a highlight on only in the one direction its tile type names.
 * Highlight counts the hit, forwards it to the renderer, then works out the opening direction. A
 * highlight from All always opens the gate's direction. A directional highlight opens it only when
 * the direction, or a diagonal containing it, matches the type. With no match, the tile manager
 * counts a block and nothing is passed on; otherwise an onward action is scheduled.
 * IsPrevizDirectionValid applies the same gate direction to previews.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileGateAction : TileAction 
{
	public override void SetUp()
	{
		isTappable = true;
		maxLitCount = 1;
		mustBeLit = true;
	}

	#region Tile Functions
	
	public override List<HighlightAction> Highlight(DIRECTION dir) 
	{		
		// Check highlight directions
		
		litCount++; // yay! we got hit.  should never be zero by itself.
		
		// pass the highlight to the tile renderer
		tileRenderer.Highlight(dir);

		DIRECTION gateOpeningDirection = DIRECTION.None;

		TILE_TYPE type = tileBehaviour.tileType;

		// An All highlight opens the gate whichever side it faces; a non-gate type still leaves
		// None.
		if (dir == DIRECTION.All)
		{
			switch(type)
			{
				case TILE_TYPE.GateUp: gateOpeningDirection = DIRECTION.Up; break; 
				case TILE_TYPE.GateRight: gateOpeningDirection = DIRECTION.Right; break; 
				case TILE_TYPE.GateDown: gateOpeningDirection = DIRECTION.Down; break; 
				case TILE_TYPE.GateLeft: gateOpeningDirection = DIRECTION.Left; break;
			}
		}
		else 
		{
			// Example: UpRight reaching a GateRight tile passes this test but fails the type
			// check, then matches the Right block below. The four blocks check different types, so
			// at most one assigns a direction.
			if( dir == DIRECTION.Up || dir == DIRECTION.UpLeft || dir == DIRECTION.UpRight )
			{
				if (type == TILE_TYPE.GateUp)
				{
					gateOpeningDirection = DIRECTION.Up;
				}
			}

			if( dir == DIRECTION.Right || dir == DIRECTION.UpRight || dir == DIRECTION.DownRight )
			{
				if (type == TILE_TYPE.GateRight)
				{
					gateOpeningDirection = DIRECTION.Right;
				}
			}
			
			if( dir == DIRECTION.Down || dir == DIRECTION.DownLeft || dir == DIRECTION.DownRight)
			{
				if (type == TILE_TYPE.GateDown)
				{
					gateOpeningDirection = DIRECTION.Down;
				}
			}

			if( dir == DIRECTION.Left || dir == DIRECTION.UpLeft || dir == DIRECTION.DownLeft )
			{
				if (type == TILE_TYPE.GateLeft)
				{
					gateOpeningDirection = DIRECTION.Left;
				}
			}
		}

		// A blocked gate returns the base list without an onward action and without counting a
		// tile-type hit.
		if( gateOpeningDirection == DIRECTION.None )
		{
			tileManager.IncrementBlockedByGateTile();
			return GetHighlightActionList();
		}
		
		tileManager.IncrementTileTypeHit (type);

		// Send an event to the next tile that is connected in this direction,
		// to kindof start getting that one spun up.
		var highlightActionList = GetHighlightActionList();
		// The onward action is timed delayTime seconds after now and aimed along the gate's
		// opening.
		highlightActionList.Add ( GetHighlightAction(Time.time+delayTime, gateOpeningDirection) );

		return highlightActionList;
	}
	
	public override void CreateTileRenderer()
	{
		tileRenderer = gameObject.AddComponent<TileGateRenderer>();
	}

	public override void Cleanup()
	{
		tileRenderer.Cleanup();
	}

	#endregion

	public override bool IsPrevizDirectionValid(DIRECTION dir)
	{
		TILE_TYPE type = tileBehaviour.tileType;

		// A non-gate type keeps None, so only a None preview passes.
		DIRECTION gateDir = DIRECTION.None;

		switch( type )
		{
			case TILE_TYPE.GateUp: gateDir = DIRECTION.Up; break;
			case TILE_TYPE.GateRight: gateDir = DIRECTION.Right; break;
			case TILE_TYPE.GateDown: gateDir = DIRECTION.Down; break;
			case TILE_TYPE.GateLeft: gateDir = DIRECTION.Left; break;
		}

		// A None direction is valid for every gate.
		return dir == gateDir || dir == DIRECTION.None;
	}
}
