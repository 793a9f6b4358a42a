/*
 * Renderer for the one-way switch-on tile. It adds a lock icon. On the first highlight it plays
 * the down animation and closes the lock, and on later highlights it holds the animated body at
 * the under colour. Both extra fades are added after base.Awake has created animBody.
 */
using UnityEngine;

public class TileSingleDownRenderer : TileToggleRenderer {
	bool toggled;
	
	GameObject lockIcon;
	
	VertexFade lockFade;
	VertexFade animFade;
	
	public override void Awake()
	{
		base.Awake();
		
		toggled = false;
		
		string iconFrame = "icn_lock_open.png";
		float iconSize = TextureManager.fullTilesToolkit.frameForFilename(iconFrame).width;
		lockIcon = CreateTexturedPlane("lock", -25f, iconFrame, iconSize);
		
		lockFade = lockIcon.AddComponent<VertexFade>();
		animFade = animBody.AddComponent<VertexFade>();
	}
	
	public override void Highlight(DIRECTION dir) {
		cycleFade.StopFade();
		fade.StartFade(BlipColours.defaultTile, highlightColour, 1.5f);
		// toggled limits the animation and the lock swap to the first highlight.
		if (!toggled) {
			toggled = true;
			
			UpdateTileImage();
			_currAnim = _downAnim;
            animStartTime = UnityEngine.Time.time;
            
            TextureObject(lockIcon, TextureManager.fullTilesToolkit, "icn_lock_closed.png");
		} else {
			animFade.StartFade(toggleUnderColour, toggleUnderColour, 1.5f);
		}
        
        // The lock is held at the highlight colour on every hit.
        lockFade.StartFade(highlightColour, highlightColour, 1.5f);
	}
	
	public override void Cleanup()
	{
		base.Cleanup();
        
        if (lockIcon) {
            MeshUtils.DestroyImmediateGameObject(lockIcon);
        }
	}
	
	public override void SetColour(BlipColour colour)
	{
		base.SetColour(colour);
		
		ApplyColour(lockIcon, highlightColour);
	}
}
