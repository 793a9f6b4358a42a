/*
 * Shows a three-hit tile as three dots in a row. On each highlight it reads the action's lit
 * count, fades in the next dot and holds the ones already lit. The tile body lights only on the
 * third hit. The dot colour is taken from the tile colour in SetColour.
 */
using UnityEngine;

public class TileMultiX3Renderer : TileHighlightRenderer {
	Color dotColour;
	GameObject[] dots;
	VertexFade[] fades;
	
	void Awake() {
		CreateBodies();
		
		dots = new GameObject[3];
		fades = new VertexFade[3];
		
		string file = "multi_white.png";
		float size = TextureManager.fullTilesToolkit.frameForFilename(file).width;
		
		dots[0] = CreateTexturedPlane("dot", -25f, file, size);
		// Index 0 sits 0.28 tile widths to the left, index 1 the same distance to the right, and
		// index 2 stays at centre.
		dots[0].transform.Translate(-Constants.TILE_WIDTH * 0.28f, 0f, 0f);
		fades[0] = dots[0].AddComponent<VertexFade>();
		
		ApplyColour(dots[0], BlipColours.multiDotDefault);
		
		
		dots[1] = CreateTexturedPlane("dot", -25f, file, size);
		dots[1].transform.Translate(Constants.TILE_WIDTH * 0.28f, 0f, 0f);
		fades[1] = dots[1].AddComponent<VertexFade>();
		
		ApplyColour(dots[1], BlipColours.multiDotDefault);
		
		dots[2] = CreateTexturedPlane("dot", -25f, file, size);
		fades[2] = dots[2].AddComponent<VertexFade>();
		
		ApplyColour(dots[2], BlipColours.multiDotDefault);
	}
	
	public override void Highlight(DIRECTION dir)
	{
		cycleFade.StopFade();
		
		float fadeOutTime = Constants.FADE_OUT_TIME();
		// Diagonal moves get twice the fade time.
		if ((dir == DIRECTION.UpLeft) || (dir == DIRECTION.UpRight) || (dir == DIRECTION.DownLeft) || (dir == DIRECTION.DownRight)) {
			fadeOutTime *= 2f;
		}
		
		Color startColour = BlipColours.defaultTile;
		Color endColour = highlightColour;
		
		int count = action.GetLitCount();
		
		// The dots fill left, centre, right: count 1 lights dots[0], count 2 lights dots[2], count
		// 3 lights dots[1]. The body stays at defaultTile for counts 1 and 2 and fades to
		// highlightColour on count 3. Any other count holds the dots and the body at their lit
		// colours.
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
        	endColour = BlipColours.defaultTile;
            fades[0].StartFade(dotColour, dotColour, fadeOutTime);
            fades[2].StartFade(BlipColours.multiDotDefault, dotColour, fadeOutTime);
            break;
        case 3:
            fades[0].StartFade(dotColour, dotColour, fadeOutTime);
            fades[1].StartFade(BlipColours.multiDotDefault, dotColour, fadeOutTime);
            fades[2].StartFade(dotColour, dotColour, fadeOutTime);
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
		
		// The multiply also scales alpha, so alpha is reset to 1.
		dotColour = highlightColour * 0.9f;
		dotColour.a = 1f;
	}
}
