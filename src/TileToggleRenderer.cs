/*
 * Draws a toggle tile whose animated body plays a ten-frame switch animation at each state change.
 * The up and down animations and the under colour are static, so every toggle tile shares them.
 * The first Awake creates the animations, and each SetColour call overwrites the shared colour.
 * Update steps the current animation by the time since animStartTime. State is read from a
 * TileToggleAction on the same GameObject.
 */
using UnityEngine;

public class TileToggleRenderer : TileHighlightRenderer {
	/// <summary>
	/// Static: the last SetColour call on any toggle tile sets this colour for all of them.
	/// </summary>
	static protected Color toggleUnderColour;
	
	protected GameObject animBody;
	
	protected float animStartTime;
	
	protected static TileUVAnimation _upAnim;
	protected static TileUVAnimation _downAnim;
	protected TileUVAnimation _currAnim;
	
	public virtual void Awake () {
		// Generate the animation objects
		if (_upAnim == null) {
			_upAnim = new TileUVAnimation();
			_upAnim.Init("ToggleUp_0000", ".png", 10); 
			
			_downAnim = new TileUVAnimation();
			_downAnim.Init("ToggleDown_0000", ".png", 10);
		}
		
		_currAnim = null;
		
		animBody = CreateTexturedPlane("animBody", -1f, null);
		// Needs _upAnim to exist already, which is why the animations are created first.
		TextureObject(animBody, TextureManager.toggleUpToolkit, _upAnim.GetNameForFrame(0));
		
		animStartTime = 0f;
		
		CreateBodies();
		UpdateTileImage();
	}

	public override void Highlight(DIRECTION dir) {
		cycleFade.StopFade();
		fade.StartFade(BlipColours.defaultTile, highlightColour, 1.5f);
		
		UpdateTileImage();
        
        // The action flips its state before calling here, so an active tile plays the down
        // animation and an inactive one plays the up animation.
        bool isToggleActive = GetComponent<TileToggleAction>().currentTileState;
        _currAnim = isToggleActive ? _downAnim : _upAnim;
        animStartTime = Time.time;
	}
	
	protected void UpdateTileImage() {
		bool isToggleActive = GetComponent<TileToggleAction>().currentTileState;
		
		// Written on each call so a colour change reaches both shared animations: down ends at the
		// under colour and up starts from it.
		_downAnim.endColor = toggleUnderColour;
		_upAnim.startColor = toggleUnderColour;
		
		if (isToggleActive) {
            TextureObject(animBody, TextureManager.toggleUpToolkit, _upAnim.GetNameForFrame(0));
            ApplyColour(animBody, _upAnim.GetColorForFrame(0));
		} else {
            TextureObject(animBody, TextureManager.toggleUpToolkit, _downAnim.GetNameForFrame(0));
            ApplyColour(animBody, _downAnim.GetColorForFrame(0));
		}
	}
	
	public override void Cleanup()
	{
		base.Cleanup();
        
        if (animBody) {
            MeshUtils.DestroyImmediateGameObject(animBody);
        }
	}
	
	public override void SetColour(BlipColour colour) {
		base.SetColour(colour);
		
		// The multiply also scales alpha, so alpha is reset to 1.
		toggleUnderColour = highlightColour * 0.85f;
		toggleUnderColour.a = 1f;
		
		// The flat colour table is indexed by the enum's integer value.
		ApplyColour(gameObject, BlipColours.flatColours[(int)colour]);
		
		UpdateTileImage();
	}
	
	public virtual void Update() {
		if (_currAnim != null) {
			// At 20 frames per second, 0.3 seconds gives frame 6; with ten frames the clamp holds
			// frame 9 from 0.45 seconds on.
			float time = UnityEngine.Time.time - animStartTime;
			float framesPerSecond = 20f;
			float frame = time * framesPerSecond;
			frame = Mathf.Clamp(frame, 0, _currAnim.frameCount-1);
			
			TextureObject(animBody, TextureManager.toggleUpToolkit, _currAnim.GetNameForFrame((int)frame));
			ApplyColour(animBody, _currAnim.GetColorForFrame((int)frame));
			
			if (frame > _currAnim.frameCount) {
				_currAnim = null;
			}
		}
	}
}

/// <summary>
/// Frame-name list and colour ramp for an animation that swaps textures frame by frame.
/// </summary>
public class TileUVAnimation {
	private string[] _textureNames;
	Color _startColour;
	Color _endColour;
	int _colorHoldFrames;
	/// <summary>
	/// Valid only after Init has filled the name array.
	/// </summary>
	public int frameCount {
		get {
			return _textureNames.Length;
		}
	}
	
	public Color startColor {
		get {
			return _startColour;
		}
		set {
			_startColour = value;
		}
	}
	
	public Color endColor {
		get {
			return _endColour;
		}
		set {
			_endColour = value;
		}
	}
	
	public int colorHoldFrames {
		get {
			return _colorHoldFrames;
		}
		set {
			_colorHoldFrames = value;
		}
	}
	
	/// <summary>
	/// Each name is stem, index, extension, so stem ToggleUp_0000 with index 3 gives
	/// ToggleUp_00003.png. Both colours reset to white and the hold to 5 frames.
	/// </summary>
	public void Init(string nameStem, string nameExtension, int count) {
		_textureNames = new string[count];
		for (int i = 0; i < count; ++i) {
			_textureNames[i]=string.Format("{0}{1}{2}",nameStem, i, nameExtension);
		}
		
		_startColour = Color.white;
		_endColour = Color.white;
		_colorHoldFrames = 5;
	}
	
	public string GetNameForFrame(int frame) {
		return _textureNames[frame];
	}
	
	public Color GetColorForFrame(int frame) {
		// The colour holds at the start for the first frames and then blends to the end;
		// Color.Lerp clamps t to 0..1. With 10 frames and a hold of 5 the divisor is 4: frames 0
		// to 5 give the start colour, frame 7 is halfway and frame 9 is the end colour.
		return Color.Lerp(_startColour, _endColour, ((frame-_colorHoldFrames) / (((float)frameCount) - _colorHoldFrames - 1)));
 	}
}
