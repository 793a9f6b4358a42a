using UnityEngine;

/// <summary>
/// The screen's size in UI pixels, and conversions between dp (1 dp = dpi / 160 pixels), UI pixels and
/// normalised fractions of the screen.
/// </summary>
public class UIScreen {
	public static float width {
		get { return Screen.width; }
	}
	
	public static float height {
		get { return Screen.height; }
	}
	
	public static float dptouiY (float dp) {
		return dp * Screen.dpi / 160f;
	}
	
	public static float dptoNX (float dp) {
		return dptouiY(dp) / width;
	}
	
	public static float dptoNY (float dp) {
		return dptouiY(dp) / height;
	}
	
	public static float uitoNX (float ui) {
		return ui / width;
	}
	
	public static float uitoNY (float ui) {
		return ui / height;
	}
	
	public static float NtouiX (float n) {
		return n * width;
	}
}
