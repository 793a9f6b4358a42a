/*
 * Base component for tile behaviours: subclasses supply highlighting, set-up, cleanup and their
 * renderer, while this class forwards fill, fade, colour and highlight queries to that renderer
 * and reports lit counts and tappability. It also keeps static pools of highlight actions and
 * action lists, which InitPools must fill before any Get call. Taken items are removed from the
 * pool and are only reused once handed back through the Repool methods.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class TileAction : MonoBehaviour
{
	protected TileRenderer tileRenderer;
	
	public TileManager tileManager;
	
	private TileBehaviour _tileBehaviour;
	
	protected bool isTappable = true;
	protected bool mustBeLit = false;
	/// <summary>
	/// With this default of -1, HasReachedMaxTaps is true for any lit count of zero or more unless
	/// a subclass sets a limit.
	/// </summary>
	protected int maxLitCount = -1;
	protected int litCount = 0;
	
	public TileBehaviour tileBehaviour {
		// Looks up the sibling TileBehaviour once and caches it.
		get {
			if (_tileBehaviour == null) {
				_tileBehaviour = this.GetComponent<TileBehaviour>();
			}
			
			return _tileBehaviour;
		}
	}
	
	protected float delayTime {
		get {
			return Constants.HIGHLIGHT_DELAY_TIME();
		}
	}
	
	public abstract List<HighlightAction> Highlight (DIRECTION dir);
	public abstract void CreateTileRenderer();
	public abstract void Cleanup ();
	public abstract void SetUp ();
	public abstract bool IsPrevizDirectionValid(DIRECTION dir);
	
	public void PreHighlightFill (float strength) {
		tileRenderer.PreHighlightFill (strength);
	}
	
	public void ResetPreHighlight () {
		tileRenderer.ResetPreHighlight ();
	}
	
	public bool IsTileTappable () {
		return isTappable;
	}
	
	protected void DestroyTileRenderer () {
		GameObject.DestroyImmediate (tileRenderer);
	}
	
	public int GetLitCount () {
		return litCount;
	}
	
	public bool HasReachedMaxTaps () {
		return litCount >= maxLitCount;
	}
	
	public bool GetMustBeLit () {
		return mustBeLit;
	}
	
	public bool IsHighlighting () {
		return tileRenderer.IsHighlighting ();
	}
	
	public void SetColour (BlipColour colour) {
		tileRenderer.SetColour (colour);
	}
	
	
	// Pools
	private static List<List<HighlightAction>> actionLists;
	private static List<HighlightAction> actions;
	
	public static void InitPools () {
		if (actionLists == null) {
			actionLists = new List<List<HighlightAction>>();
			for (int i = 0; i < 400; i++) {
				actionLists.Add (new List<HighlightAction>());
			}
		}
		
		if (actions == null) {
			actions = new List<HighlightAction>();
			for (int i = 0; i < 400; i++) {
				actions.Add (new HighlightAction(0, DIRECTION.None));
			}
		}
	}
	
	public static List<HighlightAction> GetHighlightActionList () {
		// Takes from the end of the list; returns null when the pool is empty, so callers must
		// check.
		if (actionLists.Count > 0) {
			List<HighlightAction> list = actionLists[actionLists.Count - 1];
			actionLists.Remove (list);
			
			return list;
		}
		return null;
	}
	
	public static HighlightAction GetHighlightAction (float time = 0, DIRECTION direction = DIRECTION.None) {
		if (actions.Count > 0) {
			HighlightAction action = actions[actions.Count - 1];
			// Overwrites the pooled object's fields, so values from its earlier use are lost.
			action.time = time;
			action.direction = direction;
			actions.Remove (action);
			
			return action;
		}
		return null;
	}
	
	public static void RepoolHighlightActionList (List<HighlightAction> list) {
		// Cleared before pooling so the next taker gets an empty list.
		list.Clear ();
		actionLists.Add (list);
	}
	
	public static void RepoolHighlightAction (HighlightAction action) {
		actions.Add (action);
	}
	
	public void StopFade () {
		tileRenderer.StopFade ();
	}
	
}
