/*
 * Builds one mesh at start by appending textured quads for several edge pieces at a few offsets,
 * then hands it to a newly added mesh filter whose renderer gets a material loaded by name.
 */
using UnityEngine;

public class MeshTest : MonoBehaviour
{
		void Start()
		{
				MeshFilter meshFilter = gameObject.AddComponent<MeshFilter>();
				gameObject.AddComponent<MeshRenderer>();
				// The as-cast gives null if the named resource is missing or is not a Material.
				renderer.material = Resources.Load("FullTilesMaterial", typeof(Material)) as Material;
				Mesh mesh = new Mesh();
				// Each call takes the current mesh and returns the mesh to keep, so every result
				// is reassigned before the next quad; several pieces share one offset, such as
				// four at (72, 0).
				mesh = MeshUtils.AddTexturedQuadToMesh(mesh, EDGE_DIRECTION.Top, EDGE_PIECE.FlatEdge, new Vector2(0, 0), false);
				mesh = MeshUtils.AddTexturedQuadToMesh(mesh, EDGE_DIRECTION.Top, EDGE_PIECE.FlatConnector, new Vector2(0, 0), false);
				mesh = MeshUtils.AddTexturedQuadToMesh(mesh, EDGE_DIRECTION.Top, EDGE_PIECE.FlatEdge, new Vector2(72, 0), false);
				mesh = MeshUtils.AddTexturedQuadToMesh(mesh, EDGE_DIRECTION.Top, EDGE_PIECE.ConcaveCornerAdjacentFlat, new Vector2(72, 0), false);
				mesh = MeshUtils.AddTexturedQuadToMesh(mesh, EDGE_DIRECTION.Top, EDGE_PIECE.ConcaveCorner, new Vector2(72, 0), false);
				mesh = MeshUtils.AddTexturedQuadToMesh(mesh, EDGE_DIRECTION.Top, EDGE_PIECE.ConcaveCornerNextFlat, new Vector2(72, 0), false);
				mesh = MeshUtils.AddTexturedQuadToMesh(mesh, EDGE_DIRECTION.Left, EDGE_PIECE.FlatEdge, new Vector2(144, 72), false);
				mesh = MeshUtils.AddTexturedQuadToMesh(mesh, EDGE_DIRECTION.Left, EDGE_PIECE.ConvexCorner, new Vector2(144, 72), false);
				// Assigned only after every quad is added, so the filter receives the finished
				// mesh.
				meshFilter.mesh = mesh;
		}
}
