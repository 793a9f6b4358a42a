using UnityEngine;

public class MeshUtils {
	/// <summary>
	/// Edge pieces as rectangles (left, bottom, right, top) on the top side of a tile whose lower-left
	/// corner is the origin; the other sides turn these clockwise about the tile's centre.
	/// </summary>
	static readonly float[][] edgePieces = new float[][] {
		new float[] { 0, 66, 72, 72 },   // FlatEdge
		new float[] { 72, 66, 73, 72 },  // FlatConnector, across the gap to the next tile
		new float[] { 72, 66, 73, 73 },  // ConcaveCornerAdjacentFlat
		new float[] { 73, 66, 79, 73 },  // ConcaveCorner
		new float[] { 73, 72, 79, 73 },  // ConcaveCornerNextFlat
		new float[] { 66, 66, 72, 72 }   // ConvexCorner
	};
	
	/// <summary>
	/// A child object of parent holding a plane centred on it.
	/// </summary>
	public static GameObject CreatePlane (string name, float depth, float width, float height, Transform parent) {
		GameObject plane = new GameObject(name);
		plane.transform.parent = parent;
		plane.transform.localPosition = new Vector3(0, 0, 0);
		AddPlane(plane, depth, width, height);
		return plane;
	}
	
	/// <summary>
	/// Gives obj a mesh filter and renderer (reusing any it has) holding a white plane centred on it at
	/// the given depth. Its corners run lower-left, upper-left, upper-right, lower-right.
	/// </summary>
	public static void AddPlane (GameObject obj, float depth, float width, float height) {
		MeshFilter filter = obj.GetComponent<MeshFilter>();
		if (!filter) {
			filter = obj.AddComponent<MeshFilter>();
		}
		if (!obj.GetComponent<MeshRenderer>()) {
			obj.AddComponent<MeshRenderer>();
		}
		
		Mesh mesh = new Mesh();
		float w = width * 0.5f;
		float h = height * 0.5f;
		mesh.vertices = new Vector3[] { new Vector3(-w, -h, depth), new Vector3(-w, h, depth), new Vector3(w, h, depth), new Vector3(w, -h, depth) };
		mesh.uv = new Vector2[4];
		mesh.triangles = new int[] { 0, 1, 2, 0, 2, 3 };
		filter.mesh = ApplySolidVertexColour(mesh, Color.white);
	}
	
	public static Mesh ApplySolidVertexColour (Mesh mesh, Color colour) {
		Color[] colours = new Color[mesh.vertices.Length];
		for (int i = 0; i < colours.Length; i++) {
			colours[i] = colour;
		}
		mesh.colors = colours;
		return mesh;
	}
	
	/// <summary>
	/// Adds one quad for an edge piece to the mesh itself and returns that same mesh. A piece affected by
	/// light is a shadow, drawn half-transparent black.
	/// </summary>
	public static Mesh AddTexturedQuadToMesh (Mesh mesh, EDGE_DIRECTION direction, EDGE_PIECE piece, Vector2 offset, bool affectedByLight) {
		float[] r = edgePieces[(int)piece];
		Vector2[] corners = { new Vector2(r[0], r[1]), new Vector2(r[0], r[3]), new Vector2(r[2], r[3]), new Vector2(r[2], r[1]) };
		
		int first = mesh.vertices.Length;
		Vector3[] vertices = new Vector3[first + 4];
		Vector2[] uv = new Vector2[first + 4];
		Color[] colours = new Color[first + 4];
		mesh.vertices.CopyTo(vertices, 0);
		mesh.uv.CopyTo(uv, 0);
		mesh.colors.CopyTo(colours, 0);
		
		Vector2[] pieceUV = TextureManager.getUVForTexture("edge_" + piece + ".png");
		float centre = Constants.TILE_WIDTH * 0.5f;
		for (int i = 0; i < 4; i++) {
			// Turn clockwise a quarter for each step from Top.
			Vector2 p = corners[i] - new Vector2(centre, centre);
			for (int turn = 0; turn < (int)direction; turn++) {
				p = new Vector2(p.y, -p.x);
			}
			vertices[first + i] = new Vector3(p.x + centre + offset.x, p.y + centre + offset.y, 0);
			uv[first + i] = pieceUV[i];
			colours[first + i] = affectedByLight ? new Color(0, 0, 0, 0.5f) : Color.white;
		}
		
		int[] triangles = new int[mesh.triangles.Length + 6];
		mesh.triangles.CopyTo(triangles, 0);
		int[] quad = { 0, 1, 2, 0, 2, 3 };
		for (int i = 0; i < 6; i++) {
			triangles[mesh.triangles.Length + i] = first + quad[i];
		}
		
		mesh.vertices = vertices;
		mesh.uv = uv;
		mesh.colors = colours;
		mesh.triangles = triangles;
		return mesh;
	}
	
	public static void DestroyImmediateGameObject (GameObject obj) {
		GameObject.DestroyImmediate(obj);
	}
	
	public static void DestroyGameObject (GameObject obj) {
		GameObject.Destroy(obj);
	}
}
