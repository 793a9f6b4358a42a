// Stands in for the UIToolkit UI library: texture atlases read from TexturePacker JSON, and the sprites, buttons and
// text laid out on them. UI coordinates: x right from the left edge, y negative down from the top, in pixels.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public enum UIxAnchor { Left, Right, Center }
public enum UIyAnchor { Top, Bottom, Center }
public enum UITextAlignMode { Left, Center, Right }
public enum UITextVerticalAlignMode { Top, Middle, Bottom }

public struct UITextureInfo
{
	public Rect frame;
	public UIUVRect uvRect;
	public Rect spriteSourceSize;
	public Vector2 sourceSize;
	public bool trimmed;
	public bool rotated;
}

/// <summary>A frame in pixels from the atlas' top-left, as UVs from its bottom-left.</summary>
public struct UIUVRect
{
	public Vector2 lowerLeftUV;
	public Vector2 uvDimensions;

	public UIUVRect(int x, int y, int width, int height, Vector2 textureSize)
	{
		lowerLeftUV = new Vector2(x / textureSize.x, 1f - (y + height) / textureSize.y);
		uvDimensions = new Vector2(width / textureSize.x, height / textureSize.y);
	}
}

/// <summary>One texture atlas and the elements made from it.</summary>
public class UIToolkit : MonoBehaviour
{
	static readonly List<UIToolkit> _all = new List<UIToolkit>();

	public Material material;
	public string texturePackerConfigName;
	public Vector2 textureSize;
	public Dictionary<string, UITextureInfo> textureDetails;
	public readonly List<UIObject> elements = new List<UIObject>();

	/// <summary>The toolkits in the scene, for the UI's touches and the host's screen.</summary>
	public static UIToolkit[] all { get { return _all.ToArray(); } }

	/// <summary>
	/// Nothing is drawn. No mesh is built for the elements, unlike UIToolkit, whose manager renders
	/// its sprites as one mesh with this material.
	/// </summary>
	protected void Awake()
	{
		material = new Material(name);
		loadTextureAndPrepareForUse();
		_all.Add(this);
	}

	void OnDisable()
	{
		_all.Remove(this);
	}

	/// <summary>Reads Resources/&lt;config&gt;.json, a TexturePacker "frames" hash, and its &lt;config&gt;.png.</summary>
	public virtual void loadTextureAndPrepareForUse()
	{
		// Only the atlas with the plain config name is loaded. UIToolkit also picks a 2x atlas on
		// HD screens, which this stub never does.
		material.mainTexture = (Texture)Resources.Load(texturePackerConfigName, typeof(Texture));
		textureSize = new Vector2(material.mainTexture.width, material.mainTexture.height);
		textureDetails = new Dictionary<string, UITextureInfo>();
		TextAsset config = (TextAsset)Resources.Load(texturePackerConfigName, typeof(TextAsset));
		using (JsonDocument json = JsonDocument.Parse(config.text)) {
			foreach (JsonProperty frame in json.RootElement.GetProperty("frames").EnumerateObject()) {
				JsonElement f = frame.Value.GetProperty("frame");
				int x = f.GetProperty("x").GetInt32(), y = f.GetProperty("y").GetInt32();
				int w = f.GetProperty("w").GetInt32(), h = f.GetProperty("h").GetInt32();
				// Trim and rotation in the JSON are ignored: trimmed and rotated stay false and
				// the source size is the frame itself. UIToolkit reads these from the file.
				UITextureInfo info = default(UITextureInfo);
				info.frame = new Rect(x, y, w, h);
				info.uvRect = new UIUVRect(x, y, w, h, textureSize);
				info.spriteSourceSize = new Rect(0, 0, w, h);
				info.sourceSize = new Vector2(w, h);
				textureDetails[frame.Name] = info;
			}
		}
	}

	public UITextureInfo textureInfoForFilename(string filename)
	{
		return textureDetails[filename];
	}

	public Rect frameForFilename(string filename)
	{
		return textureDetails[filename].frame;
	}

	public UISprite addSprite(string filename, int xPos, int yPos, int depth)
	{
		return new UISprite(this, filename, xPos, yPos, depth);
	}
}

/// <summary>What sprites, text and containers share: a frame whose position is its top-left corner.</summary>
public class UIObject
{
	bool _hidden;

	public readonly UIToolkit manager;
	public int depth;
	public Color color = Color.white;
	public Vector3 position;
	public Vector3 localScale = new Vector3(1, 1, 1);
	public UIAbstractContainer parent;

	public UIObject(UIToolkit manager, int depth)
	{
		this.manager = manager;
		this.depth = depth;
		if (manager != null) manager.elements.Add(this);
	}

	public virtual float width { get; protected set; }
	public virtual float height { get; protected set; }

	public virtual bool hidden { get { return _hidden; } set { _hidden = value; } }

	public void setSize(float width, float height)
	{
		this.width = width;
		this.height = height;
	}

	/// <summary>Places the anchor point of this element at fractions of the screen from its top and left.</summary>
	public void positionFromTopLeft(float percentFromTop, float percentFromLeft, UIyAnchor yAnchor, UIxAnchor xAnchor)
	{
		Place(percentFromLeft * Screen.width, -percentFromTop * Screen.height, yAnchor, xAnchor);
	}

	public void positionFromTopRight(float percentFromTop, float percentFromRight, UIyAnchor yAnchor, UIxAnchor xAnchor)
	{
		Place((1f - percentFromRight) * Screen.width, -percentFromTop * Screen.height, yAnchor, xAnchor);
	}

	/// <summary>Centred across the screen, its top edge at a fraction of the screen from the top.</summary>
	public void positionFromTop(float percentFromTop)
	{
		positionFromTopLeft(percentFromTop, 0.5f, UIyAnchor.Top, UIxAnchor.Center);
	}

	/// <summary>At a fraction of the parent container's width from its left edge.</summary>
	public void positionFromLeft(float percentFromLeft)
	{
		position.x = percentFromLeft * (parent != null ? parent.width : Screen.width);
	}

	public void positionFromRight(float percentFromRight)
	{
		position.x = (1f - percentFromRight) * (parent != null ? parent.width : Screen.width) - width;
	}

	void Place(float x, float y, UIyAnchor yAnchor, UIxAnchor xAnchor)
	{
		float xFraction = xAnchor == UIxAnchor.Left ? 0f : xAnchor == UIxAnchor.Center ? 0.5f : 1f;
		float yFraction = yAnchor == UIyAnchor.Top ? 0f : yAnchor == UIyAnchor.Center ? 0.5f : 1f;
		position = new Vector3(x - xFraction * width, y + yFraction * height, position.z);
	}

	public UIAnimation alphaFromTo(float duration, float start, float target, Func<float, float> ease)
	{
		return new UIAnimation(duration, ease, t => { color.a = start + (target - start) * t; });
	}

	public UIAnimation scaleFromTo(float duration, Vector3 start, Vector3 target, Func<float, float> ease)
	{
		return new UIAnimation(duration, ease, t => { localScale = start + (target - start) * t; });
	}
}

public class UISprite : UIObject
{
	public readonly string filename;

	public UISprite(UIToolkit manager, string filename, int xPos, int yPos, int depth) : base(manager, depth)
	{
		this.filename = filename;
		Rect frame = manager.frameForFilename(filename);
		setSize(frame.width, frame.height);
		position = new Vector3(xPos, -yPos, depth);
	}
}

/// <summary>A sprite that raises onTouchUpInside when a touch that began on it ends on it.</summary>
public class UIButton : UISprite
{
	public event Action<UIButton> onTouchUpInside;
	public bool disabled;

	public UIButton(UIToolkit manager, string filename, int xPos, int yPos, int depth) : base(manager, filename, xPos, yPos, depth) {}

	public static UIButton create(UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos, int depth)
	{
		// highlightedFilename is ignored, so a pressed button keeps its normal frame. UIToolkit
		// shows the highlighted frame while the button is touched.
		return new UIButton(manager, filename, xPos, yPos, depth);
	}

	public bool Contains(Vector2 point)
	{
		return point.x >= position.x && point.x <= position.x + width * localScale.x
			&& point.y <= position.y && point.y >= position.y - height * localScale.y;
	}

	internal void TouchUpInside()
	{
		if (onTouchUpInside != null) onTouchUpInside(this);
	}
}

/// <summary>A font: glyph advances and line height from a BMFont text file in Resources.</summary>
public class UIText
{
	readonly UIToolkit manager;
	readonly Dictionary<int, float> advances = new Dictionary<int, float>();
	readonly float lineHeight;

	public UITextAlignMode alignMode;
	public UITextVerticalAlignMode verticalAlignMode;
	public float lineSpacing = 1f;

	public UIText(UIToolkit manager, string fontFilename, string textureFilename)
	{
		this.manager = manager;
		TextAsset font = (TextAsset)Resources.Load(fontFilename, typeof(TextAsset));
		foreach (string line in font.text.Split('\n')) {
			Dictionary<string, string> values = new Dictionary<string, string>();
			foreach (string pair in line.Trim().Split(' ')) {
				string[] kv = pair.Split('=');
				if (kv.Length == 2) values[kv[0]] = kv[1];
			}
			if (line.StartsWith("common ")) lineHeight = float.Parse(values["lineHeight"]);
			if (line.StartsWith("char ")) advances[int.Parse(values["id"])] = float.Parse(values["xadvance"]);
		}
	}

	public Vector2 sizeForText(string text)
	{
		string[] lines = text.Split('\n');
		float width = 0;
		foreach (string line in lines) {
			float lineWidth = 0;
			foreach (char c in line) {
				float advance;
				if (advances.TryGetValue(c, out advance)) lineWidth += advance;
			}
			width = Math.Max(width, lineWidth);
		}
		return new Vector2(width, lineHeight + (lines.Length - 1) * lineHeight * lineSpacing);
	}

	public UITextInstance addTextInstance(string text, float xPos, float yPos, float scale, int depth)
	{
		return addTextInstance(text, xPos, yPos, scale, depth, Color.white, alignMode, verticalAlignMode);
	}

	public UITextInstance addTextInstance(string text, float xPos, float yPos, float scale, int depth, Color color, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode)
	{
		UITextInstance instance = new UITextInstance(this, manager, scale, depth);
		instance.text = text;
		instance.position = new Vector3(xPos, -yPos, depth);
		instance.color = color;
		instance.alignMode = alignMode;
		instance.verticalAlignMode = verticalAlignMode;
		return instance;
	}
}

public class UITextInstance : UIObject
{
	readonly UIText font;
	readonly float scale;

	public string text;
	public UITextAlignMode alignMode;
	public UITextVerticalAlignMode verticalAlignMode;

	public UITextInstance(UIText font, UIToolkit manager, float scale, int depth) : base(manager, depth)
	{
		this.font = font;
		this.scale = scale;
	}

	public override float width { get { return font.sizeForText(text).x * scale; } }
	public override float height { get { return font.sizeForText(text).y * scale; } }

	public void destroy()
	{
		hidden = true;
		manager.elements.Remove(this);
	}
}
