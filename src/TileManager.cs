/*
 * Runs a tap-to-spread puzzle grid: it builds a rows-by-columns grid of tile objects, turns screen
 * taps into grid cells, and drives how each tap spreads to neighbouring tiles. Input calls
 * StartTap while a touch is held (showing a crosshair and a preview fill), then TapAt or
 * HandleTileTap to commit a tap. Each frame, Update works through the timed highlights queued on
 * each tile and calls pressed to spread them onward. It collects the tile types hit that frame to
 * pick one sound, and decides level complete, game over and achievements from the count of lit
 * must-be-lit tiles. Awake must run before CreateTiles, and CreateTiles before LoadLevel or Reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TileManager : MonoBehaviour {
	
	/// <summary>
	/// Indexed row first, then column, as tiles[y][x]; y = 0 is the bottom row because tileY grows
	/// with y.
	/// </summary>
	public TileBehaviour[][] tiles;
	private WallRenderer wallRenderer;
	/// <summary>
	/// Reused output of WorldToGridPosition, overwritten by each call.
	/// </summary>
	private Position gridTapPosition = new Position( 0, 0 );
	private Position newPressPosition = new Position( 0, 0 );
	/// <summary>
	/// -99,-99 lies outside the grid, so the first StartTap after a clear always counts as a new
	/// press.
	/// </summary>
	private Position currentPosition = new Position( -99, -99 );

	[HideInInspector] public InGameViewController inGameViewController;
	/// <summary>
	/// Number of tiles whose action must be lit; counted in LoadLevel and compared in Update to
	/// decide completion.
	/// </summary>
	private int normalTileCount;
	private GameObject tileContainer;
	private Vector2 screenCentreOffset;
	private float halfGridWidth;
	private float halfGridHeight;
	private Crosshair crosshair;
	private LastTap lastTap;
	/// <summary>
	/// Set each Play frame when any tile still has queued highlights; while true, new taps and the
	/// end-of-level checks are held back.
	/// </summary>
	private bool fadingInProgress;
	private GameObject outlines;

	/// <summary>
	/// Row index must equal the DIRECTION value: rows 0 to 7 follow the directions clockwise from
	/// Up, and row 8 is the All entry. A straight direction spreads only onward, and a diagonal
	/// spreads to itself and its two flanking straight directions.
	/// </summary>
	private DIRECTION[][] highlightReactions = new DIRECTION[][] {
		new DIRECTION[] { DIRECTION.Up },
		new DIRECTION[] { DIRECTION.Up, DIRECTION.UpRight, DIRECTION.Right },
		new DIRECTION[] { DIRECTION.Right },
		new DIRECTION[] { DIRECTION.Right, DIRECTION.DownRight, DIRECTION.Down },
		new DIRECTION[] { DIRECTION.Down },
		new DIRECTION[] { DIRECTION.Down, DIRECTION.DownLeft, DIRECTION.Left },
		new DIRECTION[] { DIRECTION.Left },
		new DIRECTION[] { DIRECTION.Left, DIRECTION.UpLeft, DIRECTION.Up },
		new DIRECTION[] { DIRECTION.Up, DIRECTION.UpRight, DIRECTION.Right, DIRECTION.DownRight, DIRECTION.Down, DIRECTION.DownLeft, DIRECTION.Left, DIRECTION.UpLeft } // All
	};

	private bool showPreHighlight;
	private SineCycle sineCycle;
	private bool tapDown;
	private List<TILE_TYPE> hitTiles;
	private Color32 levelColour;
	
	void Awake() {
		if ( tileContainer == null ) {
			tileContainer = new GameObject("TileContainer");
			tileContainer.transform.parent = transform;
		}
		// Maps a screen-space tap into the container's centred frame; UpdateScreenCentreOffset
		// repeats this formula when the container moves.
		screenCentreOffset = new Vector2( Screen.width * -0.5f, Screen.height * 0.5f - tileContainer.transform.localPosition.y );
		TileAction.InitPools();
		crosshair = gameObject.AddComponent<Crosshair>();
		lastTap = gameObject.AddComponent<LastTap>();
		sineCycle = gameObject.AddComponent<SineCycle>();
		hitTiles = new List<TILE_TYPE>();
	}

	public void CreateTiles() {
		float spacing = 1f;
		// Left edge that centres the grid, counting one unit of spacing between tiles. For
		// example, with 5 columns of width 40, the grid spans 5*40+4 = 204, so startingX =
		// Screen.width/2 - 102.
		int startingX = (int)( Screen.width * 0.5f - ( 0.5f * ( ( Constants.GRID_COLUMNS * Constants.TILE_WIDTH ) + ( ( Constants.GRID_COLUMNS - 1 ) * spacing ) ) ) );
		int startingY = (int)( -Screen.height * 0.5f - ( 0.5f * ( ( Constants.GRID_ROWS * Constants.TILE_WIDTH ) + ( ( Constants.GRID_ROWS - 1 ) * spacing ) ) ) );
		// The grid is built only once; later calls keep the same tile objects and only rebuild the
		// wall renderer.
		if ( tiles == null ) {
			tiles = new TileBehaviour[ Constants.GRID_ROWS ][];
			for ( int y = 0; y < Constants.GRID_ROWS; y++ ) {
				tiles[ y ] = new TileBehaviour[ Constants.GRID_COLUMNS ];
				for ( int x = 0; x < Constants.GRID_COLUMNS; x++ ) {
					float tileX = startingX + ( Constants.TILE_WIDTH * x ) + ( spacing * x ) + ( 0.5f * Constants.TILE_WIDTH );
					// Adding half a tile moves from the tile's corner to its centre, since the
					// tile is placed by its centre.
					float tileY = startingY + ( Constants.TILE_WIDTH * y ) + ( spacing * y ) + ( 0.5f * Constants.TILE_WIDTH );
					GameObject tileObject = new GameObject( "Tile" );
					tileObject.layer = Layers.TILES;
					tileObject.transform.parent = tileContainer.transform;
					tileObject.transform.localPosition = new Vector3( tileX, tileY, 0 );
					TileBehaviour tile = tileObject.AddComponent<TileBehaviour>();
					tile.position = new Position( x, y );
					tile.tileManager = this;
					tile.SetType( TILE_TYPE.Tile, false );
					tiles[ y ][ x ] = tile;
				}
			}
			// These half sizes leave out spacing, while WorldToGridPosition divides by TILE_WIDTH
			// + 1.
			halfGridWidth = Constants.TILE_WIDTH * Constants.GRID_COLUMNS * 0.5f;
			halfGridHeight = Constants.TILE_WIDTH * Constants.GRID_ROWS * 0.5f;
		}
		if ( outlines == null ) {
			// A backing plane a few units larger than the grid, drawn at z 90 behind the tiles,
			// forming the outline border.
			outlines = MeshUtils.CreatePlane( "outlines", 100, ( Constants.TILE_WIDTH * Constants.GRID_COLUMNS ) + 7, ( Constants.TILE_WIDTH * Constants.GRID_ROWS ) + 11, transform);
			outlines.renderer.material = TextureManager.GetVertexColourMaterial();
			MeshFilter meshFilter = outlines.GetComponent<MeshFilter>();
			meshFilter.mesh = MeshUtils.ApplySolidVertexColour( meshFilter.mesh, BlipColours.tileOutlineColour );
			float x = Screen.width * 0.5f;
			float y = -Screen.height * 0.5f;
			outlines.transform.parent = tileContainer.transform;
			outlines.transform.localPosition = new Vector3( x, y, 90 );
			outlines.layer = Layers.TILES;
		}
		wallRenderer = new WallRenderer( this );
	}
	
	void OnDisable() {
		if ( wallRenderer != null ) {
			wallRenderer.Cleanup();
		}
	}

	/// <summary>
	/// Puts the current level back to its start state: clears the press and last-tap marker, resets
	/// every tile, redraws shadows and zeroes the achievement trackers.
	/// </summary>
	public void Reset() {
		ClearCurrentPosition();
		if ( lastTap && lastTap.tile ) {
			lastTap.tile.renderer.enabled = false;
		}
		for ( int y = 0; y < Constants.GRID_ROWS; y++ ) {
			for ( int x = 0; x < Constants.GRID_COLUMNS; x++ ) {
				tiles[ y ][ x ].Reset();
			}
		}
		wallRenderer.RenderShadows();
		preHighlightTime = 0;
		numberOfPreviousLitTilesCount = 0;
	}

	public void LoadLevel( int packNumber, int levelNumber ) {
		// The preview reaches along whole lines only in packs 0 and 1.
		showPreHighlight = packNumber < 2;
		ClearCurrentPosition();
		if ( lastTap && lastTap.tile ) {
			lastTap.tile.renderer.enabled = false;
		}
		inGameViewController.gameState = GAME_STATE.GameState_LevelIntro;
		BlipColour colour = GetComponent<LevelManager>().GetColour( packNumber );
		levelColour = BlipColours.flatColours[(int)colour];

		for ( int y = 0; y < Constants.GRID_ROWS; y++ ) {
			for ( int x = 0; x < Constants.GRID_COLUMNS; x++ ) {
				TileBehaviour tile = tiles[ y ][ x ];
				// Colour is applied before LevelManager fills the grid, so the level load acts on
				// already coloured tiles.
				tile.SetColour( colour );
			}
		}

		GetComponent<LevelManager>().LoadLevel( packNumber, levelNumber, tiles );
		// Counted after the load, because tile actions and their must-be-lit flags come from the
		// level data.
		normalTileCount = 0;
		for ( int y = 0; y < Constants.GRID_ROWS; y++ ) {
			for ( int x = 0; x < Constants.GRID_COLUMNS; x++ ) {
				TileBehaviour tile = tiles[ y ][ x ];
				if ( tile.tileAction.GetMustBeLit() ) {
					normalTileCount++;
				}
			}
		}
		wallRenderer.RenderShadows();
	}

	private float preHighlightTime;
	private int numberOfPreviousLitTilesCount;
	private bool completedAHighlight;
	void Update() {
		switch ( inGameViewController.gameState ) {
			case GAME_STATE.GameState_Play: {
				fadingInProgress = false;
				int normalLitTilesCount = 0;
				hitTiles.Clear();
				for ( int y = 0; y < Constants.GRID_ROWS; y++ ) {
					for ( int x = 0; x < Constants.GRID_COLUMNS; x++ ) {
						TileBehaviour tile = tiles[ y ][ x ];
						if ( tile.tileAction.GetMustBeLit() && tile.tileAction.HasReachedMaxTaps() ) {
							normalLitTilesCount++;
						}
						// Iterates backwards so RemoveAt(i) does not shift highlights that are
						// still to be visited.
						for ( int i = tile.highlights.Count - 1; i >= 0; i-- ) {
							fadingInProgress = true;
							HighlightAction highlight = tile.highlights[ i ];
							// A highlight waits until its scheduled time; once it fires, pressed
							// spreads it and it is returned to the pool.
							if ( Time.time > highlight.time ) {
								pressed( tile, highlight.direction );
								TileAction.RepoolHighlightAction( highlight );
								tile.highlights.RemoveAt( i );
							}
						}
					}
				}

				// Plays only one sound per frame by priority: death, then gate, toggle up, toggle
				// down, split, reflect, and plain or unpressable last.
				if ( hitTiles.Count > 0 ) {
					if ( hitTiles.Contains( TILE_TYPE.Death ) ) {
						UI.instance.playSound( AudioManager.GetTileDeath() );
					} else if ( hitTiles.Contains( TILE_TYPE.GateUp ) ) {
						UI.instance.playSound( AudioManager.GetTileGate() );
					} else if ( hitTiles.Contains( TILE_TYPE.SingleUp ) ) {
						UI.instance.playSound( AudioManager.GetTileToggleUp() );
					} else if ( hitTiles.Contains( TILE_TYPE.SingleDown ) ) {
						UI.instance.playSound( AudioManager.GetTileToggleDown() );
					} else if ( hitTiles.Contains( TILE_TYPE.SplitVertical ) ) {
						UI.instance.playSound( AudioManager.GetTileReflect() );
					} else if ( hitTiles.Contains( TILE_TYPE.ReflectUp ) ) {
						UI.instance.playSound( AudioManager.GetTileReflect() );
					} else if ( hitTiles.Contains( TILE_TYPE.Tile ) || hitTiles.Contains( TILE_TYPE.Unpressable ) ) {
						UI.instance.playSound( AudioManager.GetTileSpread() );
					}
				}
                
				// Completion needs both all must-be-lit tiles lit and no pending highlights, so a
				// spread that is still running is not cut short.
				if ( normalLitTilesCount == normalTileCount && !fadingInProgress ) {
					inGameViewController.SetLevelComplete();
				} else {
					// Runs once after each tap's spread settles, because HandleTileTap clears
					// completedAHighlight. The Wasteful achievement is granted when the lit count
					// is unchanged from the previous settled tap, for example 4 lit both before
					// and after.
					if ( !fadingInProgress && normalLitTilesCount > 0 && !completedAHighlight ) {
						if ( !GameCommunity.IsAchievementComplete( AchievementId.AchievementID_Wasteful ) ) {
							completedAHighlight = true;
							if ( numberOfPreviousLitTilesCount == normalLitTilesCount ) {
								GameCommunity.SetAchievementComplete( AchievementId.AchievementID_Wasteful );
							}
							numberOfPreviousLitTilesCount = normalLitTilesCount;
						}
					}
					// With no taps left and nothing fading, the game is over; lit =
					// normalTileCount - 1 also grants SoClose.
					if ( !fadingInProgress && inGameViewController.tapsRemaining == 0 ) {
						if ( !GameCommunity.IsAchievementComplete( AchievementId.AchievementID_SoClose ) && normalLitTilesCount == normalTileCount - 1) {
							GameCommunity.SetAchievementComplete( AchievementId.AchievementID_SoClose );
						}
						inGameViewController.SetGameOver( false );
					}

					if ( showPreHighlight ) {
						if ( tapDown ) {
							if ( !GameCommunity.IsAchievementComplete( AchievementId.AchievementID_CalculatedMove ) ) {
								// Time held down builds up only in preview-line packs; 3 seconds
								// of holding grants CalculatedMove, and EndTap zeroes the timer.
								preHighlightTime += Time.deltaTime;
								if ( preHighlightTime >= 3f ) {
									preHighlightTime = 0;
									GameCommunity.SetAchievementComplete( AchievementId.AchievementID_CalculatedMove );
								}
							}
						}
					}
				}
				break;
			}
			case GAME_STATE.GameState_GameOver:
				if( inGameViewController.hitDeathTile ) {
					StopTilesFading();
				}
				break;
		}
	}

	/// <summary>
	/// Returns true when the touch lands on a tappable tile or an unpressable one. An unpressable
	/// tile only hides the crosshair and preview and plays no sound.
	/// </summary>
	public bool StartTap( Vector2 worldPosition ) {
		if ( inGameViewController.gameState == GAME_STATE.GameState_Play ) {
			if( !Constants.SHOW_PERSISTENT_IN_GAME_BANNER ) {
				AdService.Instance().HideAd( AdService.Slot.PostAdUpsell );
			}
			Position position = WorldToGridPosition( worldPosition );
			if ( position.WithinGameBounds() ) {
				TileBehaviour tile = tiles[ position.y ][ position.x ];
				bool showIdleOnUnpressableTile = !tile.IsTileTappable() && tile.tileType == TILE_TYPE.Unpressable;
				if ( tile.IsTileTappable() || showIdleOnUnpressableTile ) {
					bool newPress = false;
					// Dragging within the same cell does nothing new; only a change of cell plays
					// a sound and redraws the preview.
					if ( currentPosition != position ) {
						newPress = true;
						currentPosition.x = position.x;
						currentPosition.y = position.y;

						// tapDown tells whether the finger is dragging from another cell or has
						// just touched down, and picks the sound to match.
						if (tapDown) {
							if ( !showIdleOnUnpressableTile ) {
								UI.instance.playSound( AudioManager.GetTilePressDrag() );
							}
						} else {
							if ( !showIdleOnUnpressableTile ) {
								UI.instance.playSound( AudioManager.GetTilePressDown() );
							}
						}
					}
					tapDown = true;
					if ( showIdleOnUnpressableTile ) {
						crosshair.tile.renderer.enabled = false;
						sineCycle.StopCycle();
						ClearPreviz();
					} else {
						crosshair.tile.renderer.enabled = true;
						if ( crosshair.tile.transform.localPosition.x != tile.transform.localPosition.x || crosshair.tile.transform.localPosition.y != tile.transform.localPosition.y ) {
							crosshair.tile.transform.localPosition = new Vector3( tile.transform.localPosition.x, tile.transform.localPosition.y, crosshair.transform.localPosition.z );
						}
						if ( !fadingInProgress ) {
							if ( newPress ) {
								if ( !SineCycle.cycleActive ) {
									sineCycle.StartCycle();
								}
								ClearPreviz();
								// The preview is weaker in preview-line packs (.15 versus .3)
								// because it spreads over many tiles there, with diagonals
								// doubled.
								PreHighlightFill( tile, DIRECTION.All, showPreHighlight ? .15f : .3f );
							}
						}
					}
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Ends a touch, and removes the preview only when no spread is running, since during a spread
	/// the tiles show real highlights.
	/// </summary>
	public void EndTap() {
		tapDown = false;
		ClearCurrentPosition();
		sineCycle.StopCycle();
		EndPrevisSound();
		if ( !fadingInProgress ) {
			ClearPreviz();
		}
		preHighlightTime = 0;
		crosshair.tile.renderer.enabled = false;
	}

	/// <summary>
	/// Like EndTap, but the preview is left in place.
	/// </summary>
	public void EndTapBeforeHighlight() {
		tapDown = false;
		preHighlightTime = 0;
		ClearCurrentPosition();
		sineCycle.StopCycle();
		EndPrevisSound();
		crosshair.tile.renderer.enabled = false;
	}

	public void TapAt( Vector2 worldPosition ) {
		if ( inGameViewController.gameState == GAME_STATE.GameState_Play ) {
			Position position = WorldToGridPosition( worldPosition );
			if ( position.WithinGameBounds() ) {
				TileBehaviour tile = tiles[ position.y ][ position.x ];
				HandleTileTap( tile );
			} else {
				ClearPreviz();
			}
		}
	}

	private void ClearPreviz() {
		for ( int y = 0; y < Constants.GRID_ROWS; y++ ) {
			for ( int x = 0; x < Constants.GRID_COLUMNS; x++ ) {
				tiles[ y ][ x ].ResetPreHighlight();
			}
		}
	}
	
	/// <summary>
	/// A committed tap counts toward the tap limit and starts an All highlight from the tile. An
	/// unpressable tile records a hit for user stats instead. Both are ignored while a spread is
	/// fading.
	/// </summary>
	public void HandleTileTap( TileBehaviour tile ) {
		if ( inGameViewController.gameState == GAME_STATE.GameState_Play ) {
			if ( tile.IsTileTappable() && !fadingInProgress ) {
				UI.instance.playSound( AudioManager.GetTilePressUp() );
				UI.instance.playSound( AudioManager.GetTileSpread() );
				lastTap.tile.renderer.enabled = true;
				if ( lastTap.tile.transform.localPosition.x != tile.transform.localPosition.x || lastTap.tile.transform.localPosition.y != tile.transform.localPosition.y ) {
					lastTap.tile.transform.localPosition = new Vector3( tile.transform.localPosition.x, tile.transform.localPosition.y, lastTap.transform.localPosition.z );
				}
				inGameViewController.IncrementTapCount();
				// Lets Update run the Wasteful check again once this tap's spread settles.
				completedAHighlight = false;
				tile.Highlight(DIRECTION.All);
			}
			if( !tile.IsTileTappable() && tile.tileType == TILE_TYPE.Unpressable && !fadingInProgress ) {
				IncrementTileTypeHit( TILE_TYPE.Unpressable );
			}
		}
	}

	/// <summary>
	/// Lights the neighbours in the directions for the given direction. When showPreHighlight is
	/// set, it recurses along each facing, so the preview runs in a straight line until it leaves
	/// the grid or reaches a tile whose action rejects the direction.
	/// </summary>
	public void PreHighlightFill(TileBehaviour tile, DIRECTION direction, float strength) {
		foreach ( DIRECTION facing in highlightReactions[ (int)direction ] ) {
			if ( tile.tileAction.IsPrevizDirectionValid( facing ) ) {
				Position newPosition = new Position( tile.position.x, tile.position.y );
				newPosition.Add(Position.directions[(int)facing]);
				if ( newPosition.WithinGameBounds() ) {
					TileBehaviour newTile = tiles[ newPosition.y ][ newPosition.x ];
					if ( newTile.tileAction.IsPrevizDirectionValid( DIRECTION.None ) ) {
						float newStrength = strength;
						if(showPreHighlight) {
							switch(facing) {
								case DIRECTION.UpRight:
								case DIRECTION.DownRight:
								case DIRECTION.DownLeft:
								case DIRECTION.UpLeft:
									// Diagonal neighbours get double strength; the recursive call
									// is passed the undoubled strength, so the doubling does not
									// compound along the line.
									newStrength *= 2;
									break;
							}
						}
						newTile.PreHighlightFill(newStrength);
						if (showPreHighlight) {
							PreHighlightFill(newTile, facing, strength);
						}
					}
				}
			}
		}
	}

	private void PlayPrevisSound() {
		if ( !audio.isPlaying ) {
			audio.Play();
		}
	}

	private void EndPrevisSound() {
		if ( audio.isPlaying ) {
			audio.Stop();
		}
	}

	/// <summary>
	/// Spreads a fired highlight one step in each reacting direction. It highlights each neighbour
	/// inside the grid with the facing it arrived from, and records the neighbour's type for the
	/// frame's sound.
	/// </summary>
	public void pressed( TileBehaviour tile, DIRECTION direction ) {
		foreach ( DIRECTION facing in highlightReactions[ (int)direction ] ) {
			newPressPosition.x = tile.position.x;
			newPressPosition.y = tile.position.y;
			newPressPosition.Add( Position.directions[ (int)facing ] );
			if ( newPressPosition.WithinGameBounds() ) {
				TileBehaviour newTile = tiles[ newPressPosition.y ][ newPressPosition.x ];
				newTile.Highlight( facing );
				TILE_TYPE type = newTile.tileType;
				// Gate, reflect and split orientations are folded into one type each, so the sound
				// check tests a single value. A toggle is recorded by its current state.
				switch ( type ) {
					case TILE_TYPE.GateUp:
					case TILE_TYPE.GateRight:
					case TILE_TYPE.GateDown:
					case TILE_TYPE.GateLeft:
						type = TILE_TYPE.GateUp;
						break;
					case TILE_TYPE.ReflectUp:
					case TILE_TYPE.ReflectRight:
					case TILE_TYPE.ReflectDown:
					case TILE_TYPE.ReflectLeft:
						type = TILE_TYPE.ReflectUp;
						break;
					case TILE_TYPE.SplitVertical:
					case TILE_TYPE.SplitHorizontal:
						type = TILE_TYPE.SplitVertical;
						break;
					case TILE_TYPE.Toggle:
						TileToggleAction action = (TileToggleAction)newTile.tileAction;
						type = action.currentTileState ? TILE_TYPE.SingleUp : TILE_TYPE.SingleDown;
						break;
				}
				if ( !hitTiles.Contains( type ) ) {
					hitTiles.Add( type );
				}
			}
		}
	}

	/// <summary>
	/// Example with TILE_WIDTH 40 and 5 columns: halfGridWidth = 100, so an offset point at x = 0
	/// gives floor(100 / 41) = 2, the middle column. Results outside the grid are caught by
	/// WithinGameBounds.
	/// </summary>
	private Position WorldToGridPosition( Vector2 worldPosition ) {
		worldPosition += screenCentreOffset;
		gridTapPosition.x = Mathf.FloorToInt( ( worldPosition.x + halfGridWidth ) / ( Constants.TILE_WIDTH + 1 ) );
		gridTapPosition.y = Mathf.FloorToInt( ( worldPosition.y + halfGridHeight ) / ( Constants.TILE_WIDTH + 1 ) );
		return gridTapPosition;
	}
	
	public GameObject GetTileContainer() {
		return tileContainer;
	}

	/// <summary>
	/// Call this after the container's local y changes or the screen size changes, or taps will map
	/// to the wrong cells.
	/// </summary>
	public void UpdateScreenCentreOffset() {
		screenCentreOffset = new Vector2( Screen.width * -0.5f, Screen.height * 0.5f - tileContainer.transform.localPosition.y );
	}

	private void ClearCurrentPosition() {
		currentPosition.x = -99;
		currentPosition.y = -99;
	}

	/// <summary>
	/// Called every GameOver frame after a death tile, so tile fades stay stopped.
	/// </summary>
	public void StopTilesFading() {
		for ( int y = 0; y < Constants.GRID_ROWS; y++ ) {
			for ( int x = 0; x < Constants.GRID_COLUMNS; x++ ) {
				TileBehaviour tile = tiles[ y ][ x ];
				tile.tileAction.StopFade();
			}
		}
	}

	public void IncrementTileTypeHit( TILE_TYPE type ) {
		inGameViewController.GetComponent<UserDataController>().IncrementTileTypeHit( type );
	}

	public void IncrementBlockedByGateTile() {
		inGameViewController.GetComponent<UserDataController>().IncrementBlockedByGateTile();
	}
}
