/*
 * Gives a tile one tile-action component matching its type and keeps the highlight actions it has
 * produced. SetType returns held highlight actions to the shared pool, cleans up and destroys the
 * old action, adds the new one, then runs set-up, renderer creation and colouring in that order.
 * SetColour only stores the colour, so it takes effect at the next SetType or Reset. Highlight
 * copies the action's returned list into highlights and repools that list.
 */
using System.Collections.Generic;
using UnityEngine;

public class TileBehaviour : MonoBehaviour {
	
	public List<HighlightAction> highlights;
	public TILE_TYPE tileType = TILE_TYPE.Tile;
	public DIRECTION direction = DIRECTION.None;
	
	private TileAction _tileAction;
	public TileAction tileAction {
		get {
			return _tileAction;
		}
	}
	
	public Position position;
	public TileManager tileManager;
	
	void Awake () {
		highlights = new List<HighlightAction>();
	}
	
	public void SetType (TILE_TYPE type, bool tileState = false) {
		
		// Returns every held highlight action to the shared pool before the old action goes.
		if (highlights.Count > 0) {
			foreach (HighlightAction action in highlights) {
				TileAction.RepoolHighlightAction (action);
			}
			
			highlights.Clear();
		}
		
		// Destroy the existing tile action component
		TileAction existingAction = this.GetComponent<TileAction>();
		
		if (existingAction != null) {
			existingAction.Cleanup ();
			// DestroyImmediate removes it now rather than at frame end, so a later GetComponent
			// call no longer finds it.
			GameObject.DestroyImmediate (existingAction);
		}
		
		tileType = type;
		
		
		
		// The four reflect types share one class, as do the four gate types and both split types.
		switch (type) {
			case TILE_TYPE.Tile:
				_tileAction = gameObject.AddComponent<TileNormalAction>();
				break;
			case TILE_TYPE.Wall:
				_tileAction = gameObject.AddComponent<TileWallAction>();
				break;
			case TILE_TYPE.ReflectUp:
			case TILE_TYPE.ReflectRight:
			case TILE_TYPE.ReflectDown:
			case TILE_TYPE.ReflectLeft:
				_tileAction = gameObject.AddComponent<TileReflectAction>();
				break;
			case TILE_TYPE.Death:
				_tileAction = gameObject.AddComponent<TileDeathAction>();
				break;
			case TILE_TYPE.Unpressable:
				_tileAction = gameObject.AddComponent<TileUnpressableAction>();
				break;
			case TILE_TYPE.GateUp:
			case TILE_TYPE.GateRight:
			case TILE_TYPE.GateDown:
			case TILE_TYPE.GateLeft:
				_tileAction = gameObject.AddComponent<TileGateAction>();
				break;
			case TILE_TYPE.SplitVertical:
			case TILE_TYPE.SplitHorizontal:
				_tileAction = gameObject.AddComponent<TileSplitAction>();
				break;
			case TILE_TYPE.Toggle:
				_tileAction = gameObject.AddComponent<TileToggleAction>();
				TileToggleAction toggleAction = ((TileToggleAction) _tileAction);
				// Stores the starting toggle state so Reset can restore it.
				toggleAction.originalTileState = tileState;
				break;
			case TILE_TYPE.SingleUp:
				_tileAction = gameObject.AddComponent<TileSingleUpAction>();
				break;
			case TILE_TYPE.SingleDown:
				_tileAction = gameObject.AddComponent<TileSingleDownAction>();
				break;
			case TILE_TYPE.MultiX2:
				_tileAction = gameObject.AddComponent<TileMultiX2Action>();
				break;
			case TILE_TYPE.MultiX3:
				_tileAction = gameObject.AddComponent<TileMultiX3Action>();
				break;
		}
		
		// tileManager is set before SetUp, and the renderer is created before SetColour, which
		// forwards to it.
		_tileAction.tileManager = tileManager;
		_tileAction.SetUp ();
		_tileAction.CreateTileRenderer ();
		_tileAction.SetColour (colour);
	}
	
	public void Highlight (DIRECTION dir) {
		List<HighlightAction> actions = _tileAction.Highlight (dir);
		
		foreach (HighlightAction action in actions) {
			highlights.Add (action);
		}
		
		// The list is emptied and pooled, so its items are now held only in highlights.
		TileAction.RepoolHighlightActionList (actions);
	}
	
	public void PreHighlightFill (float strength) {
		_tileAction.PreHighlightFill (strength);
	}
	
	public void ResetPreHighlight () {
		_tileAction.ResetPreHighlight ();
	}
	
	public bool IsHighlighting () {
		return _tileAction.IsHighlighting ();
	}
	
	public void Reset () {
		// Rebuilds the tile as its current type; a toggle tile gets its original state back, and
		// other types pass false.
		bool tileState = false;
		
		TileToggleAction toggleAction = this.GetComponent<TileToggleAction>();
		if (toggleAction) {
			tileState = toggleAction.originalTileState;
		}
		
		SetType(tileType, tileState);
	}
	
	public bool IsTileTappable () {
		TileAction action = this.GetComponent<TileAction>();
		
		return action.IsTileTappable();
	}
	
	private BlipColour colour;
	public void SetColour (BlipColour colour) {
		this.colour = colour;
	}
	
	public override string ToString () {
		return "TileBehaviour (type=" + tileType + ", position=" + position + ")";
	}
}
