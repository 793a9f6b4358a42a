using UnityEngine;

/// <summary>
/// A button drawn with one sprite for both states, tinted with SetButtonColour.
/// </summary>
public class GuiButton : UIButton {
	GuiButton (UIToolkit toolkit, string filename, int x, int y, int depth) : base(toolkit, filename, x, y, depth) {
	}
	
	public static GuiButton create (UIToolkit toolkit, string filename, int x, int y, int depth) {
		return new GuiButton(toolkit, filename, x, y, depth);
	}
	
	public void SetButtonColour (Color colour) {
		color = colour;
	}
}
