/*
 * Shows one square tile that starts transparent and fades its vertex colour up to a highlight
 * colour. SetColour must come before BeginAnimation, which waits a random delay before fading;
 * StopAnimation cancels the wait and fade and clears the colour.
 */
using System;
using System.Linq;
using UnityEngine;

public class TileAnimation : MonoBehaviour
{
	private TileAnimationVertexFade fade;
	private Color32 highlightColour;
	
	void Awake()
	{
		MeshUtils.AddPlane(gameObject, 10.0f, Constants.TILE_WIDTH, Constants.TILE_WIDTH);
		
		MeshFilter meshFilter = GetComponent<MeshFilter>();
		meshFilter.mesh.uv = TextureManager.blankUV;
		meshFilter.mesh = MeshUtils.ApplySolidVertexColour(meshFilter.mesh, Color.clear);
		renderer.material = TextureManager.GetVertexColourMaterial();
		
		fade = gameObject.AddComponent<TileAnimationVertexFade>();
	}
	
	public void SetColour(Color32 colour)
	{
		highlightColour = colour;
	}

	public void BeginAnimation()
	{
		// Invoke finds the method by name, so renaming BeginDelayedAnimation breaks this; the
		// delay of 0.1 to 3 seconds staggers tiles.
		Invoke("BeginDelayedAnimation", UnityEngine.Random.Range(0.1f, 3.0f));
	}
	
	public void StopAnimation()
	{
		// Cancels a pending delayed start so a stopped tile does not begin fading later.
		CancelInvoke();
		fade.StopFade();
		
		MeshFilter meshFilter = GetComponent<MeshFilter>();
		meshFilter.mesh = MeshUtils.ApplySolidVertexColour(meshFilter.mesh, Color.clear);
	}
	
	public void BeginDelayedAnimation()
	{
		// Same RGB with zero alpha, so the fade only changes opacity.
		Color32 from = new Color32(highlightColour.r, highlightColour.g, highlightColour.b, 0);
		fade.StartFade(from, highlightColour, UnityEngine.Random.Range(0.33f, 1.5f));
	}
}
