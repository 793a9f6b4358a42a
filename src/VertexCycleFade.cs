/*
 * Tints a mesh's vertices with one solid colour that swings between two colours as the shared
 * SineCycle.progress value moves, rewriting the MeshFilter's mesh every frame while fading is on.
 */
using UnityEngine;

// Vertex color fading for rendering the impostors
public class VertexCycleFade : MonoBehaviour
{
	Color startColor;
	Color destColor;
	Color mix;
	MeshFilter filter;
	
	bool fade = false;

	public void StartFade( Color start, Color dest )
	{
		startColor = start;
		destColor = dest;
		fade = true;
		Update(); // fix for triangle flash at render
	}
	
	public void StopFade()
	{
		fade = false;
	}
	
	public bool IsFading()
	{
		return fade;
	}
	
	void Update()
	{
			mix = Color.clear;
			if ( fade )	{
				mix = Color.Lerp( startColor, destColor, SineCycle.progress );
			}
			
			// Color.clear means no fade here, so a blend that lands exactly on clear also skips
			// the mesh write.
			if ( mix != Color.clear ) {
				if ( !filter )
					filter = GetComponent<MeshFilter>();
					
				filter.mesh = MeshUtils.ApplySolidVertexColour( filter.mesh, mix );
			}
	}
	
}
