/*
 * Plain renderer that only builds the base highlight bodies when the component wakes.
 */
using UnityEngine;

public class TileNormalRenderer : TileHighlightRenderer {
    void Awake()
    {
		CreateBodies();
    }
}
