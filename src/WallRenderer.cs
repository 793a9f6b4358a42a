/*
 * Builds outline meshes along the open sides of tile regions in the grid. RenderEdges outlines
 * tiles of one type as wall edge pieces, and RenderShadows outlines every non-wall tile as shadow
 * pieces. Each pass resets the per-cell edges table and records each chosen tile's sides whose
 * neighbour is off the board or cannot join it. TraverseEdges then starts a GameObject at each
 * side not yet drawn, and HandleEdge walks the outline clockwise from there, marking sides
 * handled. Wall and shadow pieces live in separate lists so one kind can be rebuilt without
 * touching the other.
 */
using System.Collections.Generic;
using UnityEngine;

public class WallRenderer
{
	private TileManager tileManager;
	/// <summary>
	/// Open sides per cell, indexed [y][x]. A null cell has no open side or was not chosen by the
	/// current pass.
	/// </summary>
	private EdgeDescription[][] edges;
	private List<GameObject> wallPieces;
	
	private List<GameObject> shadowPieces;
	
	/// <summary>
	/// Mesh-space step to the next tile for each direction index, one tile width plus one unit, in
	/// the order up, right, down, left. HandleEdge adds these to place quads for tiles further
	/// along the outline.
	/// </summary>
	Vector2[] offsetVectors = {
		new Vector2(0, Constants.TILE_WIDTH + 1),
		new Vector2(Constants.TILE_WIDTH + 1, 0),
		new Vector2(0, -Constants.TILE_WIDTH - 1),
		new Vector2(-Constants.TILE_WIDTH - 1, 0)
	};
	/// <summary>
	/// Grid steps indexed by EDGE_DIRECTION in GetNeighbour, just as offsetVectors is indexed in
	/// HandleEdge.
	/// </summary>
	Position[] positionDirs; 
	
	/// <summary>
	/// Groups of joined wall tiles built by StartWallGroup; ClearWalls empties them together with
	/// the wall pieces.
	/// </summary>
	List<List<WallDescription>> wallGroups;
	int currentGroupIndex;
	
	/// <summary>
	/// One tile in a wall group. handled turns true once every direction from it has been traced.
	/// </summary>
	class WallDescription
	{
		public TileBehaviour tile;
		public bool handled;

		public WallDescription ( TileBehaviour tile, bool handled )
		{
			this.tile = tile;
			this.handled = handled;
		}
		
		public override string ToString ()
		{
			return "WallDescription" +
				": tile=" + tile +
				", handled=" + handled;
		}
	}
	
	/// <summary>
	/// One open side of a tile, and whether an outline walk has already drawn it.
	/// </summary>
	class DirectionPair
	{
		public EDGE_DIRECTION direction;
		public bool handled;
		
		public DirectionPair( EDGE_DIRECTION direction, bool handled = false )
		{
			this.direction = direction;
			this.handled = handled;
		}
	}
	
	class EdgeDescription
	{	
		public List<DirectionPair> directions;

		public EdgeDescription()
		{
			directions = new List<DirectionPair>();
		}
		

		
		public bool HasEdge( EDGE_DIRECTION direction )
		{
			foreach (DirectionPair p in directions) {
				if ( p.direction == direction )
					return true;
			}
			return false;
		}
		
		public bool HandledEdge( EDGE_DIRECTION direction )
		{
			foreach (DirectionPair p in directions) {
				// Only a matching side that is marked handled counts. An unrecorded side also
				// reports false, so HandleEdge checks desc for null separately.
				if ( p.direction == direction )	{
					if (p.handled)
						return p.handled;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Marks only the first matching side. A render pass adds at most one pair per direction,
		/// so that is the only one.
		/// </summary>
		public void CompleteEdge( EDGE_DIRECTION direction )
		{
			for (int i = 0; i < directions.Count; i++) {
				if ( directions[ i ].direction == direction ) {
					directions[ i ].handled = true;
					return;
				}
			}
		}
		
		public override string ToString ()
		{
			string description = "EdgeDescription: ";
			foreach (DirectionPair p in directions) {
				description += p.direction + " " + p.handled + ", ";
			}
			return description;
		}
	}
	
	public WallRenderer( TileManager tileManager )
	{
		this.tileManager = tileManager;
		
		// Jagged table indexed [y][x]. Every cell stays null until a render records open sides for
		// it.
		edges = new EdgeDescription[ Constants.GRID_ROWS ][];
			for (int i = 0; i < Constants.GRID_ROWS; i++) {
				edges[ i ] = new EdgeDescription[ Constants.GRID_COLUMNS ];
			}
		wallPieces = new List<GameObject>();
		wallGroups = new List<List<WallDescription>>();
		
		shadowPieces = new List<GameObject>();
		
		positionDirs = new Position[] {
			Position.directions[ 0 ],
			Position.directions[ 2 ],
			Position.directions[ 4 ],
			Position.directions[ 6 ]
		};
	}
	
	/// <summary>
	/// Destroys both kinds of pieces and drops the edge table. Each render rebuilds what it uses,
	/// so the renderer can keep being used afterwards.
	/// </summary>
	public void Cleanup()
	{
		ClearWalls();
		ClearEdges();
		ClearShadows();
	}

	
	private void ClearEdges()
	{
		// A fresh table is needed before each pass, because handled flags left over from an
		// earlier walk would make HandleEdge skip those sides.
		edges = new EdgeDescription[ Constants.GRID_ROWS ][];
			for (int i = 0; i < Constants.GRID_ROWS; i++) {
				edges[ i ] = new EdgeDescription[ Constants.GRID_COLUMNS ];
			}
	}
	
	private void ClearWalls()
	{
		// Each piece is destroyed through MeshUtils before the list is emptied, so no object
		// outlives its reference.
		for ( int i = wallPieces.Count - 1; i >= 0; i-- ) { 
			MeshUtils.DestroyGameObject( wallPieces[i] );
		}
		wallPieces.Clear();
		wallGroups.Clear();
	}
	
	private void ClearShadows()
	{
		for ( int i = shadowPieces.Count - 1; i >= 0; i-- ) { 
			MeshUtils.DestroyGameObject( shadowPieces[i] );
		}
		shadowPieces.Clear();
	}
	
	
	// Wall segment rendering code
	private void StartWallGroup( TileBehaviour tile )
	{
		// The loop below goes through members in insertion order. HandleWallInGroup may append
		// tiles, so it keeps going until each appended tile has been handled too.
		currentGroupIndex++;
		
		wallGroups.Add( new List<WallDescription>() );
		
		WallDescription start = new WallDescription( tile, false );
		
		List<WallDescription> group = GetCurrentGroup();
		group.Add( start );
		
		int wallIndex = 0;
		while ( CurrentGroupUnfinished() ) {
			HandleWallInGroup( wallIndex );
			wallIndex++;
		}
	}
	
	private bool CurrentGroupUnfinished()
	{
		List<WallDescription> group = GetCurrentGroup();
		int handled = 0;
		foreach (WallDescription desc in group ) {
			if (desc.handled)
				handled++;
		}
		// Unfinished while any member, including ones just appended, is still unhandled.
		return handled < group.Count;
		
	}
	
	private int GetCurrentGroupMinIndex()
	{
		List<WallDescription> list = GetCurrentGroup();
		int minIndex = list[ 0 ].tile.position.y;
		foreach ( WallDescription desc in list ) {
			if ( desc.tile.position.y < minIndex )
				minIndex = desc.tile.position.y;
		}
		return minIndex;
	}
	
	private int GetCurrentGroupHeight()
	{
		List<WallDescription> list = GetCurrentGroup();
		int maxIndex = list[ 0 ].tile.position.y;
		foreach ( WallDescription desc in list ) {
			if ( desc.tile.position.y > maxIndex )
				maxIndex = desc.tile.position.y;
		}
		// Height spans the lowest to the highest row in the group. For example, rows 3, 5 and 4
		// give 5 - 3 + 1 = 3.
		return maxIndex - GetCurrentGroupMinIndex() + 1;
	}
	
	List<WallDescription> GetCurrentGroup()
	{
		return wallGroups[ currentGroupIndex ];
	}
	
	/// <summary>
	/// A linear search over every tile of every group. It stops a tile from joining two groups or
	/// being traced twice.
	/// </summary>
	private bool AnyGroupContains( TileBehaviour tile )
	{
		foreach ( List<WallDescription> group in wallGroups ) {
			foreach ( WallDescription desc in group ) {
				if ( desc.tile == tile )
					return true;
			}
		}
		return false;
	}
	
	private void HandleWallInGroup( int wallIndex )
	{
		List<WallDescription> group = GetCurrentGroup();
		WallDescription wallDesc = group[ wallIndex ];
		
		foreach ( EDGE_DIRECTION direction in System.Enum.GetValues( typeof(EDGE_DIRECTION) ) ) {
			TraverseDirection( wallDesc.tile, direction );
		}
		
		wallDesc.handled = true;
	}
	
	/// <summary>
	/// Follows a straight run of joined tiles in one direction, adding each new tile to the current
	/// group. It stops at an edge or at a tile some group already holds.
	/// </summary>
	private void TraverseDirection( TileBehaviour tile, EDGE_DIRECTION direction )
	{
		if ( IsDirectionAWall( tile, direction ) ) {
			TileBehaviour neighbour = GetNeighbour( tile, direction );
			if ( !AnyGroupContains( neighbour ) ) {
				GetCurrentGroup().Add( new WallDescription( neighbour, false ) );
				TraverseDirection( neighbour, direction );
			}
		}
	}
	
	// End wall segment rendering
	
	// Edge drawing code
	public void RenderEdges( TILE_TYPE tileType )
	{
		// Wall pieces are rebuilt from scratch while shadow pieces are left as they are.
		// RenderShadows does the reverse.
		ClearEdges();
		ClearWalls();
		
		for ( int y = 0; y < Constants.GRID_ROWS; y++ ) {
			for ( int x = 0; x < Constants.GRID_COLUMNS; x++) {
				TileBehaviour tile = tileManager.tiles[ y ][ x ];
				// Only tiles of the requested type get sides recorded, but CanJoin decides which
				// sides are open.
				if ( tile.tileType == tileType ) {
					EdgeDescription desc = null;
					foreach ( EDGE_DIRECTION direction in System.Enum.GetValues( typeof(EDGE_DIRECTION) ) ) {
						if ( IsDirectionAnEdge( tile, direction ) ) {
							if ( desc == null )
								desc = new EdgeDescription();
							desc.directions.Add( new DirectionPair( direction, false ) );
						}
					}
					if ( desc != null )
						edges[ y ][ x ] = desc;
				}
			}
		}
		wallPieces = TraverseEdges( "wallEdge" );
	}
	
	public void RenderShadows()
	{
		ClearEdges();
		ClearShadows();
		
		for ( int y = 0; y < Constants.GRID_ROWS; y++ ) {
			for ( int x = 0; x < Constants.GRID_COLUMNS; x++) {
				TileBehaviour tile = tileManager.tiles[ y ][ x ];
				if ( DoesTileRequireShadows( tile ) ) {
					EdgeDescription desc = null;
					foreach ( EDGE_DIRECTION direction in System.Enum.GetValues( typeof(EDGE_DIRECTION) ) ) {
						if ( IsDirectionAnEdge( tile, direction ) ) {
							if ( desc == null )
								desc = new EdgeDescription();
							desc.directions.Add( new DirectionPair( direction, false ) );
						}
					}
					if ( desc != null )
						edges[ y ][ x ] = desc;
				}
			}
		}
		shadowPieces = TraverseEdges( "shadow" );
	}
	
	/// <summary>
	/// Scans in row-major order. Sides already reached by an earlier walk are marked handled and
	/// skipped, so they are not drawn twice.
	/// </summary>
	private List<GameObject> TraverseEdges( string objectLabel )
	{
		List<GameObject> pieces = new List<GameObject>();
		for ( int y = 0; y < Constants.GRID_ROWS; y++ ) {
			for ( int x = 0; x < Constants.GRID_COLUMNS; x++) {
				EdgeDescription desc = edges[ y ][ x ];
				if ( desc != null ) {
					foreach ( DirectionPair pair in desc.directions ) {
						if ( !pair.handled ) {
							GameObject edgeObject = CreateWallObject( objectLabel );
							
							MeshFilter filter = edgeObject.GetComponent<MeshFilter>();
							
							TileBehaviour tile = tileManager.tiles[ y ][ x ];		
							Mesh wallMesh = HandleEdge( tile, filter.mesh, pair.direction, new Vector2( 0, 0 ) );
							filter.mesh = wallMesh;
							

							pieces.Add( edgeObject );
							

							// The object sits half a tile back in x and y and 20 units back in z
							// from the starting tile. The quad offsets that HandleEdge adds are
							// measured from that point.
							edgeObject.transform.position = tile.transform.position - new Vector3( Constants.TILE_WIDTH * 0.5f, Constants.TILE_WIDTH * 0.5f, 20 );
						}
					}
				}
			}
		}
		return pieces;
	}
	// start EDGE_DIRECTION at N and proceed clockwise (compass style)
	private Mesh HandleEdge( TileBehaviour tile, Mesh mesh, EDGE_DIRECTION direction, Vector2 offset )
	{
		// A tile outside the outline's type, or past the board after a concave turn, ends the walk.
		EdgeDescription desc = tile != null ? edges[ tile.position.y ][ tile.position.x ] : null;
		// Stops at a side that was never recorded or was already drawn. Marking the side first
		// also ends a walk that comes back around a closed outline to its start.
		if ( desc == null || desc.HandledEdge( direction ) )
			return mesh;
		desc.CompleteEdge( direction );
		
		// True for every non-wall tile, so shadow and non-wall outlines are lit while wall
		// outlines are not.
		bool affectedByLight = DoesTileRequireShadows( tile );
		
		mesh = MeshUtils.AddTexturedQuadToMesh( mesh, direction, EDGE_PIECE.FlatEdge, offset, affectedByLight );
		
		// Example: for the north side the walk moves east, along the side toward its clockwise
		// end.
		EDGE_DIRECTION convexDirection = GetConvexDirection( direction );
		
		TileBehaviour neighbour = GetNeighbour( tile, convexDirection );
		if ( neighbour != null && CanJoin( tile, neighbour ) ) {
			// The neighbour along the side is open on the same side too, so the outline runs
			// straight on into it, one tile step further along.
			if ( edges[ neighbour.position.y ][ neighbour.position.x ] != null && edges[ neighbour.position.y ][ neighbour.position.x ].HasEdge( direction ) ) {
				mesh = MeshUtils.AddTexturedQuadToMesh( mesh, direction, EDGE_PIECE.FlatConnector, offset, affectedByLight);
				HandleEdge( neighbour, mesh, direction, offset + offsetVectors[ (int) convexDirection ] );
			} else {
				// The neighbour joins but its same side is closed, so the diagonal tile beyond it
				// is joined and the outline bends inward. For a north side, the walk continues on
				// the west side of the north-east tile, shifted one step right and one step up.
				mesh = MeshUtils.AddTexturedQuadToMesh( mesh, direction, EDGE_PIECE.ConcaveCornerAdjacentFlat, offset, affectedByLight );
				mesh = MeshUtils.AddTexturedQuadToMesh( mesh, direction, EDGE_PIECE.ConcaveCorner, offset, affectedByLight );
				mesh = MeshUtils.AddTexturedQuadToMesh( mesh, direction, EDGE_PIECE.ConcaveCornerNextFlat, offset, affectedByLight );
				
				EDGE_DIRECTION concaveDirection = GetConcaveDirection( direction );
				TileBehaviour concaveNeighbour = GetNeighbour( neighbour, direction );
				
				HandleEdge( concaveNeighbour, mesh, concaveDirection, offset + offsetVectors[ (int) convexDirection ] + offsetVectors[ (int) direction ] );
		  
			}
		} else {
			// Nothing joins along the side, so the outline turns clockwise around this tile's own
			// corner. It continues with its next side at the same offset.
			mesh = MeshUtils.AddTexturedQuadToMesh( mesh, direction, EDGE_PIECE.ConvexCorner, offset, affectedByLight );
			HandleEdge( tile, mesh, convexDirection, offset );
		} 

 
		return mesh;
	}
	
	/// <summary>
	/// Each piece is parented under the tile container on the TILES layer and uses the shared tile
	/// toolkit material.
	/// </summary>
	GameObject CreateWallObject( string objectLabel)
	{
		GameObject wallObject = new GameObject( objectLabel );
		wallObject.transform.parent = tileManager.GetTileContainer().transform;
		wallObject.layer = Layers.TILES;
		wallObject.AddComponent<MeshFilter>();
		wallObject.AddComponent<MeshRenderer>();
		wallObject.renderer.material = TextureManager.fullTilesToolkit.material;

		return wallObject;
	}
	
	TileBehaviour GetNeighbour( TileBehaviour tile, EDGE_DIRECTION direction )
	{
		// Returns null off the board, so callers must handle a missing neighbour.
		Position candidate = tile.position + positionDirs[ (int) direction ];
		if ( candidate.WithinGameBounds() )
			return tileManager.tiles[ candidate.y ][ candidate.x ];
		else
			return null;
	}
	
	bool IsDirectionAnEdge( TileBehaviour tile, EDGE_DIRECTION direction )
	{
		TileBehaviour neighbour = GetNeighbour( tile, direction );
		// The board boundary counts as an edge just like a tile that cannot join.
		return ( neighbour == null || !CanJoin( tile, neighbour ) );
	}
	
	bool IsDirectionAWall( TileBehaviour tile, EDGE_DIRECTION direction )
	{
		TileBehaviour neighbour = GetNeighbour( tile, direction );
		return ( neighbour != null && CanJoin( tile, neighbour ) );
	}
	
	/// <summary>
	/// A wall joins only walls. Any two non-wall tiles join whatever their types, so a non-wall
	/// outline follows the boundary of the whole non-wall region.
	/// </summary>
	bool CanJoin( TileBehaviour tile, TileBehaviour neighbour )
	{
		if ( tile.tileType == TILE_TYPE.Wall )
			return neighbour.tileType == TILE_TYPE.Wall;
		else if ( DoesTileRequireShadows( tile ) && DoesTileRequireShadows( neighbour ) )
			return true;
		else
			return false;
	}
	
	// increment on clockwise
	EDGE_DIRECTION GetConvexDirection( EDGE_DIRECTION direction )
	{
		// Wraps the last direction back to the first. With the four directions in clockwise order,
		// west becomes north.
		int directionCount = System.Enum.GetValues( typeof(EDGE_DIRECTION) ).Length;
		
		int directionInt = ( int ) direction + 1;
		
		if ( directionInt >= directionCount )
			directionInt = 0;
		
		return ( EDGE_DIRECTION ) directionInt;
	}
	
	EDGE_DIRECTION GetConcaveDirection( EDGE_DIRECTION direction )
	{
		int directionCount = System.Enum.GetValues( typeof(EDGE_DIRECTION) ).Length;
		
		// Steps counterclockwise, wrapping the first direction back to the last: north becomes
		// west.
		int directionInt = ( int ) direction - 1;
		
		if ( directionInt < 0 )
			directionInt = directionCount - 1;
		
		return ( EDGE_DIRECTION ) directionInt;
	}
	
	/// <summary>
	/// Each of these three checks is true only when the tile has that action component and its
	/// currentTileState is true.
	/// </summary>
	bool IsTileToggleDown( TileBehaviour tile )
	{
		TileToggleAction toggleAction = tile.GetComponent<TileToggleAction>();
		return ( toggleAction != null && toggleAction.currentTileState );
	}
	
	bool IsTileSingleDownDown( TileBehaviour tile )
	{
		TileSingleDownAction toggleAction = tile.GetComponent<TileSingleDownAction>();
		return ( toggleAction != null && toggleAction.currentTileState );
	}
	
	bool IsTileSingleUpDown( TileBehaviour tile )
	{
		TileSingleUpAction toggleAction = tile.GetComponent<TileSingleUpAction>();
		return ( toggleAction != null && toggleAction.currentTileState );
	}
	
	/// <summary>
	/// Any tile that is not a wall gets shadows.
	/// </summary>
	bool DoesTileRequireShadows( TileBehaviour tile )
	{
		return tile.tileType != TILE_TYPE.Wall;
	}

}
