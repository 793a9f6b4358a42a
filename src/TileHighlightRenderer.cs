/*
 * Renders a highlightable tile as a flat plane and animates its vertex colour with two fade
 * components, one for the highlight and one for the pre-highlight cycle. The tile's own action
 * supplies the lit count and tap limit that choose the starting and resting colours.
 */
using UnityEngine;

public class TileHighlightRenderer : TileRenderer
{
	protected void CreateBodies () {
		AddFlatPlane (30, Constants.TILE_WIDTH);
		ApplyColour (gameObject, BlipColours.defaultTile);
		
		// Reuses existing fade components so that repeated set-up does not add duplicates.
		fade = this.GetComponent<VertexFade>();
		if (null == fade) {
			fade = gameObject.AddComponent<VertexFade>();
		}
		
		cycleFade = this.GetComponent<VertexCycleFade>();
		if (null == cycleFade) {
			cycleFade = gameObject.AddComponent<VertexCycleFade>();
		}
		
		action = this.GetComponent<TileAction>();
	}
	
	protected VertexFade fade;
	protected Color32 highlightColour;
	protected TileAction action;
	
	protected VertexCycleFade cycleFade;
	
	public override void Highlight (DIRECTION dir) {
		cycleFade.StopFade ();
		
		float time = Constants.FADE_OUT_TIME();
		if (dir == DIRECTION.UpLeft || dir == DIRECTION.UpRight || dir == DIRECTION.DownLeft || dir == DIRECTION.DownRight) {
			// Diagonal directions use four times the fade time value.
			time *= 4;
		}
		// The action raises the lit count before this runs, so a count of 1 is the first lighting:
		// it fades from the default tile colour; a tile lit before fades from its highlight colour.
		fade.StartFade (action.GetLitCount() > 1 ? highlightColour : BlipColours.defaultTile, highlightColour, time);
	}
	
	public override void Cleanup () {
		StopFade ();
	}
	
	public override void StopFade () {
		fade.StopFade ();
		
		if (cycleFade != null && cycleFade.IsFading ()) {
			cycleFade.StopFade ();
		}
	}
	
	public override void SetColour (BlipColour colour) {
		// Indexes flatColours by the enum's integer value.
		highlightColour = BlipColours.flatColours[(int) colour];
	}
	
	public override bool IsHighlighting () {
		return fade.IsFading ();
	}
	
	public override void PreHighlightFill (float strength) {
		bool maxReached = action.HasReachedMaxTaps ();
		Color defaultColour = maxReached ? highlightColour : BlipColours.defaultTile;
		// White with zero alpha brightens RGB by strength without changing alpha; with strength
		// 0.5, each channel rises by 0.5.
		Color highlightCol = Color.white;
		highlightCol.a = 0;
		
		cycleFade.StartFade (defaultColour, defaultColour + (highlightCol) * strength);
	}
	
	public override void ResetPreHighlight () {
		if (cycleFade.IsFading ()) {
			cycleFade.StopFade ();

			// After stopping the cycle, restores the resting colour at once: the highlight colour
			// once max taps is reached, otherwise the default tile colour.
			bool maxReached = action.HasReachedMaxTaps ();
			Color32 defaultColour = maxReached ? highlightColour : BlipColours.defaultTile;
			
			TileRenderer.ApplyColour (gameObject, defaultColour);
		}
	}
}
