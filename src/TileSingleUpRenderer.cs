/*
 * Renderer for the one-way switch-off tile. A white open lock shows from the start. The first
 * highlight plays the up animation and recolours the lock at once, and Update swaps in the
 * closed-lock texture 0.4 seconds later.
 */
using UnityEngine;

public class TileSingleUpRenderer : TileToggleRenderer {
	bool toggled;
	
	GameObject lockIcon;
	
	bool changeLock;
	float changeLockTime = 0f;
	
	public override void Awake()
	{
		base.Awake();
		
		// Add the lock icon in immediately
		
		string iconFrame = "icn_lock_open.png";
		float iconSize = TextureManager.fullTilesToolkit.frameForFilename(iconFrame).width;
		lockIcon = CreateTexturedPlane("lock", -25f, iconFrame, iconSize);
		
		lockIcon.AddComponent<VertexFade>();
		ApplyColour(lockIcon, Color.white);
	}
	
	public override void Highlight(DIRECTION dir) {
		cycleFade.StopFade();
		fade.StartFade(BlipColours.defaultTile, highlightColour, 1.5f);
		
		// toggled starts false, so only the first highlight runs this block.
		if (!toggled) {
			toggled = true;
			
			UpdateTileImage();
			_currAnim = _upAnim;
            animStartTime = UnityEngine.Time.time;
            
            changeLock = true;
            changeLockTime = 0.4f;
            // Zero duration, so the colour change is immediate while the texture change waits for
            // the countdown in Update.
            lockIcon.GetComponent<VertexFade>().StartFade(Color.white, BlipColours.toggleLockColour, 0f);
		}
	}
	
	public override void Cleanup()
	{
		base.Cleanup();
        
        if (lockIcon) {
            MeshUtils.DestroyImmediateGameObject(lockIcon);
        }
	}
	
	public override void Update() {
		// Keeps the shared frame animation running.
		base.Update();
		
		if (changeLock) {
			// Counts down by frame time; at 60 frames per second about 24 frames pass before the
			// texture changes.
			changeLockTime -= UnityEngine.Time.deltaTime;
			if (changeLockTime <= 0f) {
				changeLock = false;
				TextureObject(lockIcon, TextureManager.fullTilesToolkit, "icn_lock_closed.png");
			}
		}
	}
}
