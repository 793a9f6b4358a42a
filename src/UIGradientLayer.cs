using UnityEngine;

/// <summary>
/// A sprite stretched over a frame, shaded from a top colour to a bottom colour.
/// </summary>
public class UIGradientLayer : UISprite {
	public Color topColour;
	public Color bottomColour;
	
	UIGradientLayer (UIToolkit toolkit, string filename, Rect frame, int depth) : base(toolkit, filename, (int)frame.x, (int)frame.y, depth) {
		setSize(frame.width, frame.height);
	}
	
	public static UIGradientLayer Create (UIToolkit toolkit, string filename, Rect frame, int depth, Color topColour, Color bottomColour) {
		UIGradientLayer layer = new UIGradientLayer(toolkit, filename, frame, depth);
		layer.topColour = topColour;
		layer.bottomColour = bottomColour;
		layer.color = topColour;
		return layer;
	}
	
	/// <summary>
	/// A white line 1 dp thick, as wide as the screen less the side margins.
	/// </summary>
	public static UIGradientLayer CreateLineDivider (UIToolkit toolkit) {
		Rect frame = new Rect(0, 0, UIScreen.width - 2 * Constants.SIDE_BUTTON_MARGIN, UIScreen.dptouiY(1));
		return Create(toolkit, "whiteBox.png", frame, AppViewController.depthUI, Color.white, Color.white);
	}
}
