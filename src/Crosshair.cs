using UnityEngine;

/// <summary>
/// Marks the tile under the finger.
/// </summary>
public class Crosshair : MonoBehaviour {
	public GameObject tile;
	
	void Awake () {
		tile = CreateMarker(this, "crosshair", -40f, "crosshair.png");
	}
	
	/// <summary>
	/// A textured plane in the tile container of the owner's TileManager, hidden until TileManager
	/// shows it over a tile.
	/// </summary>
	public static GameObject CreateMarker (Component owner, string name, float depth, string texture) {
		GameObject marker = MeshUtils.CreatePlane(name, depth, Constants.TILE_WIDTH, Constants.TILE_WIDTH, owner.GetComponent<TileManager>().GetTileContainer().transform);
		marker.GetComponent<MeshFilter>().mesh.uv = TextureManager.getUVForTexture(texture);
		marker.renderer.material = TextureManager.fullTilesToolkit.material;
		marker.renderer.enabled = false;
		return marker;
	}
}
