/*
 * Create must run first: it makes two whiteBox sprites of one size at one spot, the bar in front
 * of the background. Every later call changes both sprites together or the bar alone, and the fill
 * is shown by scaling the bar, not resizing it.
 */
using UnityEngine;

/// <summary>
/// A bar over a background of the same size, filled from the left to a fraction of its width.
/// </summary>
public class ProgressBar {
	UISprite background;
	UISprite bar;
	
	public static ProgressBar Create (UIToolkit toolkit, float width, float thickness, int depth) {
		ProgressBar progressBar = new ProgressBar();
		// depth + 1 puts the background behind the bar, since a lower depth is drawn in front.
		progressBar.background = toolkit.addSprite("whiteBox.png", 0, 0, depth + 1);
		progressBar.background.setSize(width, thickness);
		progressBar.bar = toolkit.addSprite("whiteBox.png", 0, 0, depth);
		progressBar.bar.setSize(width, thickness);
		return progressBar;
	}
	
	public Color barColour {
		get { return bar.color; }
		set { bar.color = value; }
	}
	
	public Color backgroundColour {
		get { return background.color; }
		set { background.color = value; }
	}
	
	public void SetPositionFromTopLeft (float top, float left) {
		background.positionFromTopLeft(top, left, UIyAnchor.Top, UIxAnchor.Left);
		bar.positionFromTopLeft(top, left, UIyAnchor.Top, UIxAnchor.Left);
	}
	
	public void SetVisible (bool visible) {
		background.hidden = !visible;
		bar.hidden = !visible;
	}
	
	public void SetColours (Color barColour, Color backgroundColour) {
		this.barColour = barColour;
		this.backgroundColour = backgroundColour;
	}
	
	// The fill is the bar's horizontal scale.
	public void SetNormalisedBarPosition (float fraction) {
		bar.localScale = new Vector3(fraction, 1f, 1f);
	}
	
	public void AnimateBarTo (float duration, float fraction) {
		// Eases from the bar's current scale, so a bar at 0.25 sent to 0.75 moves slowest at both
		// ends of the quartic curve.
		bar.scaleFromTo(duration, bar.localScale, new Vector3(fraction, 1f, 1f), Easing.Quartic.easeInOut);
	}
}
