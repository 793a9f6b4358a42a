/*
 * Shows a two-hit tile as two dots either side of centre. On each highlight it reads the action's
 * lit count to choose which dot fades to the dot colour and whether the tile body lights. The dot
 * colour is taken from the tile colour in SetColour.
 */
using UnityEngine;

public class TileMultiX2Renderer : TileHighlightRenderer {
	Color dotColour;
	GameObject[] dots;
	VertexFade[] fades;
	
	void Awake() {
		CreateBodies();
		
		dots = new GameObject[2];
		fades = new VertexFade[2];
		
		string file = "multi_white.png";
		float size = TextureManager.fullTilesToolkit.frameForFilename(file).width;
		
		dots[0] = CreateTexturedPlane("dot", -25f, file, size);
		// The dots sit 0.15 tile widths left and right of centre.
		dots[0].transform.Translate(Constants.TILE_WIDTH * -0.15f, 0f, 0f);
		fades[0] = dots[0].AddComponent<VertexFade>();
		
		ApplyColour(dots[0], BlipColours.multiDotDefault);
		
		
		dots[1] = CreateTexturedPlane("dot", -25f, file, size);
		dots[1].transform.Translate(Constants.TILE_WIDTH * 0.15f, 0f, 0f);
		fades[1] = dots[1].AddComponent<VertexFade>();
		
		ApplyColour(dots[1], BlipColours.multiDotDefault);
		
	}
	
	public override void Highlight(DIRECTION dir)
	{
		cycleFade.StopFade();
		
		float fadeOutTime = Constants.FADE_OUT_TIME();
		// Diagonal moves get twice the fade time.
		if ((dir == DIRECTION.UpLeft) || (dir == DIRECTION.UpRight) || (dir == DIRECTION.DownLeft) || (dir == DIRECTION.DownRight)) {
			fadeOutTime *= 2f;
		}
		
		int count = action.GetLitCount();
		
		Color startColour = BlipColours.defaultTile;
		Color endColour = highlightColour;
		
		// Count 1: the left dot fades in and the body goes from defaultTile to defaultTile, so it
		// stays unlit. Count 2: the left dot is held, the right dot fades in and the body is held
		// at highlightColour. Any other count holds both dots and the body at their lit colours.
		switch (count) {
		default:
			foreach (VertexFade f in fades) {
                f.StartFade(dotColour, dotColour, fadeOutTime);
            }
            
            startColour = highlightColour;
            break;
        case 1:
            fades[0].StartFade(BlipColours.multiDotDefault, dotColour, fadeOutTime);
            endColour = startColour;
            break;
        case 2:
            fades[0].StartFade(dotColour, dotColour, fadeOutTime);
            fades[1].StartFade(BlipColours.multiDotDefault, dotColour, fadeOutTime);
            startColour = highlightColour;
            break;
		}
	
		fade.StartFade(startColour, endColour, fadeOutTime);
	}
	
	
	
	public override void Cleanup()
	{
		base.Cleanup();
        
        foreach (VertexFade f in fades) {
            f.StopFade();
        }
        foreach (GameObject o in dots) {
            MeshUtils.DestroyImmediateGameObject(o);
        }
	}
	
	public override void SetColour(BlipColour colour)
	{
		base.SetColour(colour);
		
		// The dots use 90% of the highlight colour; the multiply scales alpha too, so alpha is
		// reset to 1.
		dotColour = highlightColour * 0.9f;
		dotColour.a = 1f;
	}
}
