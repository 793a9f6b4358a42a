/*
 * Gives tile renderers a base whose virtual hooks do nothing, with IsHighlighting returning false,
 * so subclasses override only what they need. Its helpers build square planes with MeshUtils and
 * TextureManager. Flat planes get blank UVs and the vertex-colour material, so colours from
 * ApplyColour show. Textured planes take UVs for a named texture and the full tiles toolkit
 * material. The Create helpers add child planes under this transform, while AddFlatPlane puts the
 * mesh on this object.
 */
using UnityEngine;

public abstract class TileRenderer : MonoBehaviour
{
	protected TileRenderer()
	{}
	
	virtual public void Highlight(DIRECTION dir)
	{}
	
	virtual public void Cleanup()
	{}

	virtual public void SetColour(BlipColour colour)
	{}
	
	virtual public void PreHighlightFill(float strength)
	{}
	
	virtual public void ResetPreHighlight()
	{}

	virtual public bool IsHighlighting()
	{
		return false;
	}

	virtual public void StopFade()
	{}
	
	/// <summary>
	/// Builds a width by width square as a child of this transform.
	/// </summary>
	protected GameObject CreateFlatPlane( string name, float depth, float width )
	{
		var plane = MeshUtils.CreatePlane(name, depth, width, width, transform);	
		plane.GetComponent<MeshFilter>().mesh.uv = TextureManager.blankUV;
		plane.renderer.material = TextureManager.GetVertexColourMaterial();
		return plane;
	}

	/// <summary>
	/// Unlike CreateFlatPlane, this sets up this object's own MeshFilter and renderer rather than a
	/// child.
	/// </summary>
	protected void AddFlatPlane( float depth, float width )
	{
		MeshUtils.AddPlane( gameObject, depth, width, width );	
		GetComponent<MeshFilter>().mesh.uv = TextureManager.blankUV;
		renderer.material = TextureManager.GetVertexColourMaterial();
	}

	/// <summary>
	/// Defaults to a TILE_WIDTH square.
	/// </summary>
	protected GameObject CreateTexturedPlane( string name, float depth, string texture = null )
	{
		var plane = MeshUtils.CreatePlane(name, depth, Constants.TILE_WIDTH, Constants.TILE_WIDTH, transform);	
		plane.GetComponent<MeshFilter>().mesh.uv = TextureManager.getUVForTexture(texture);
		plane.renderer.material = TextureManager.fullTilesToolkit.material;
		return plane;
	}

	protected GameObject CreateTexturedPlane( string name, float depth, string texture, float width )
	{
		var plane = MeshUtils.CreatePlane(name, depth, width, width, transform);	
		plane.GetComponent<MeshFilter>().mesh.uv = TextureManager.getUVForTexture(texture);
		plane.renderer.material = TextureManager.fullTilesToolkit.material;
		return plane;
	}

	/// <summary>
	/// A null toolkit falls back to the full tiles material, but the UV lookup still receives the
	/// toolkit as given.
	/// </summary>
	protected static void TextureObject( GameObject obj, UIToolkit toolkit, string textureName )
	{
		obj.GetComponent<MeshFilter>().mesh.uv = TextureManager.getUVForTexture(toolkit, textureName);
		if( toolkit ){obj.renderer.material = toolkit.material;}
		else{obj.renderer.material = TextureManager.fullTilesToolkit.material;}
	}

	/// <summary>
	/// Swaps in the mesh returned by ApplySolidVertexColour, so obj must have a MeshFilter.
	/// </summary>
	protected static void ApplyColour( GameObject obj, Color32 color )
	{
		var mf = obj.GetComponent<MeshFilter>();
		mf.mesh = MeshUtils.ApplySolidVertexColour(mf.mesh, color);
	}

}
