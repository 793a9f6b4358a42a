/*
 * Holds five static text styles, each built from a toolkit, font file and texture file, and makes
 * text instances from them. Each Initialise method must run before its matching Create methods,
 * because those read the static style that Initialise fills and would otherwise hit null. Every
 * style is centred both ways; the multi-line body style and H2 also set line spacing. Create calls
 * place text at the origin with a fixed 0.51 argument and the given depth, and the longer
 * overloads also pass colour and alignment for that one instance.
 */
using UnityEngine;

public class TextManager {
	
	public static UIText bodyTextPlain;
	public static UIText bodyTextPlainMultiLine;
	public static UIText bodyTextBold;
	public static UIText headerTextH1;
	public static UIText headerTextH2;
	
	/// <summary>
	/// Builds two styles from the same font and texture, which differ only in the multi-line one's
	/// 1.5 line spacing. Calling it again replaces both static styles.
	/// </summary>
	public static void InitialiseBodyTextPlain(UIToolkit toolkit, string fontFilename, string textureFilename) {
		bodyTextPlain = new UIText(toolkit, fontFilename, textureFilename);
		bodyTextPlain.alignMode = UITextAlignMode.Center;
		bodyTextPlain.verticalAlignMode = UITextVerticalAlignMode.Middle;
		
		bodyTextPlainMultiLine = new UIText(toolkit, fontFilename, textureFilename);
		bodyTextPlainMultiLine.alignMode = UITextAlignMode.Center;
		bodyTextPlainMultiLine.verticalAlignMode = UITextVerticalAlignMode.Middle;
		bodyTextPlainMultiLine.lineSpacing = 1.5f;
	}
	
	public static void InitialiseBodyTextBold(UIToolkit toolkit, string fontFilename, string textureFilename) {
		bodyTextBold = new UIText(toolkit, fontFilename, textureFilename);
		bodyTextBold.alignMode = UITextAlignMode.Center;
		bodyTextBold.verticalAlignMode = UITextVerticalAlignMode.Middle;
	}
	
	public static void InitialiseHeaderTextH1(UIToolkit toolkit, string fontFilename, string textureFilename) {
		headerTextH1 = new UIText(toolkit, fontFilename, textureFilename);
		headerTextH1.alignMode = UITextAlignMode.Center;
		headerTextH1.verticalAlignMode = UITextVerticalAlignMode.Middle;
	}
	
	public static void InitialiseHeaderTextH2(UIToolkit toolkit, string fontFilename, string textureFilename) {
		headerTextH2 = new UIText(toolkit, fontFilename, textureFilename);
		headerTextH2.alignMode = UITextAlignMode.Center;
		headerTextH2.verticalAlignMode = UITextVerticalAlignMode.Middle;
		// The only header style with line spacing set.
		headerTextH2.lineSpacing = 1.25f;
	}
	
	
	/// <summary>
	/// Throws if InitialiseBodyTextPlain has not run, since bodyTextPlain is still null.
	/// </summary>
	public static UITextInstance CreateBodyTextPlain(string text, int depth) {
		return bodyTextPlain.addTextInstance(text, 0f, 0f, 0.51f, depth);
	}
	
	/// <summary>
	/// Like the short overload, but also passes colour and both alignment modes for this instance.
	/// </summary>
	public static UITextInstance CreateBodyTextPlain(string text, int depth, Color textColour, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode) {
		return bodyTextPlain.addTextInstance(text, 0f, 0f, 0.51f, depth, textColour, alignMode, verticalAlignMode);
	}
	
	/// <summary>
	/// Depends on InitialiseBodyTextPlain, which also creates this multi-line style.
	/// </summary>
	public static UITextInstance CreateBodyTextPlainMultiLine(string text, int depth) {
		return bodyTextPlainMultiLine.addTextInstance(text, 0f, 0f, 0.51f, depth);
	}
	
	public static UITextInstance CreateBodyTextPlainMultiLine(string text, int depth, Color textColour, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode) {
		return bodyTextPlainMultiLine.addTextInstance(text, 0f, 0f, 0.51f, depth, textColour, alignMode, verticalAlignMode);
	}
	
	/// <summary>
	/// Needs InitialiseBodyTextBold first.
	/// </summary>
	public static UITextInstance CreateBodyTextBold(string text, int depth) {
		return bodyTextBold.addTextInstance(text, 0f, 0f, 0.51f, depth);
	}
	
	public static UITextInstance CreateBodyTextBold(string text, int depth, Color textColour, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode) {
		return bodyTextBold.addTextInstance(text, 0f, 0f, 0.51f, depth, textColour, alignMode, verticalAlignMode);
	}
	
	/// <summary>
	/// Needs InitialiseHeaderTextH1 first.
	/// </summary>
	public static UITextInstance CreateHeaderTextH1(string text, int depth) {
		return headerTextH1.addTextInstance(text, 0f, 0f, 0.51f, depth);
	}
	
	public static UITextInstance CreateHeaderTextH1(string text, int depth, Color textColour, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode) {
		return headerTextH1.addTextInstance(text, 0f, 0f, 0.51f, depth, textColour, alignMode, verticalAlignMode);
	}
	
	/// <summary>
	/// Needs InitialiseHeaderTextH2 first.
	/// </summary>
	public static UITextInstance CreateHeaderTextH2(string text, int depth) {
		return headerTextH2.addTextInstance(text, 0f, 0f, 0.51f, depth);
	}
	
	public static UITextInstance CreateHeaderTextH2(string text, int depth, Color textColour, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode) {
		return headerTextH2.addTextInstance(text, 0f, 0f, 0.51f, depth, textColour, alignMode, verticalAlignMode);
	}
}
