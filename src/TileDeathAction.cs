/*
 * Runs a tile that ends the game when a highlight reaches it during play, and otherwise blinks its
 * icon at random intervals. SetUp leaves the tile Idle and untappable. CreateTileRenderer attaches
 * a TileDeathRenderer and moves to Normal. Update then alternates between Normal, which lasts a
 * random 3 to 13 seconds, and Blink, which lasts 0.1 seconds, but only while the game state is
 * Play. Highlight switches to Awake, which Update does not handle, so blinking stops for good.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileDeathAction : TileAction 
{
	public enum DeathTileState
	{
		DeathState_Idle,
		DeathState_Normal,
		DeathState_Blink,
		DeathState_Awake
	}
	
	/// <summary>
	/// Idle until the renderer exists. Awake is final, because none of the callers here ever switch
	/// away from it.
	/// </summary>
	private DeathTileState _deathTileState;
	public DeathTileState deathTileState{
		get{ return _deathTileState; }
	}
	
	public override void SetUp()
	{
		isTappable = false;
		
		_deathTileState = DeathTileState.DeathState_Idle;
	}

	#region Tile Functions
	
	public override List<HighlightAction> Highlight(DIRECTION dir) 
	{
		Debug.Log("Death Tile");
		tileManager.IncrementTileTypeHit(tileBehaviour.tileType);

		//going into highlight just means waking up
		SetDeathTileState(DeathTileState.DeathState_Awake);

		// Game over is raised only in the Play state; in any other state the tile still wakes and
		// renders the highlight.
		if(tileManager.inGameViewController.gameState == GAME_STATE.GameState_Play)
		{
			tileManager.inGameViewController.SetGameOver(true);
		}

		tileRenderer.Highlight(dir);
		return GetHighlightActionList();
	}
	
	public override void CreateTileRenderer()
	{
		tileRenderer = gameObject.AddComponent<TileDeathRenderer>();
		// tileRenderer must be set first, because SetDeathTileState casts it to TileDeathRenderer.
		SetDeathTileState(DeathTileState.DeathState_Normal);
	}

	public override void Cleanup()
	{
		tileRenderer.Cleanup();
	}

	#endregion

	#region Update and Death Tile Specifics


	/// <summary>
	/// randomBlinkTimer is the length of the current Normal or Blink phase, and currentTimer is the
	/// time spent in it. Both are reset on each entry to Normal or Blink.
	/// </summary>
	float randomBlinkTimer;
	float currentTimer;

	private void Update()
	{
		if(tileManager.inGameViewController.gameState == GAME_STATE.GameState_Play)
		{
			switch (_deathTileState) 
			{
				case DeathTileState.DeathState_Normal:
				{
					currentTimer += Time.deltaTime;

					// Example: if Normal drew 7.2 s, the icon blinks after 7.2 s of Play frames,
					// then returns to Normal with a new random length.
					if(currentTimer >= randomBlinkTimer)
					{
						SetDeathTileState(DeathTileState.DeathState_Blink);
					}
					break;
				}
				case DeathTileState.DeathState_Blink:
				{
					currentTimer += Time.deltaTime;
					
					if(currentTimer >= randomBlinkTimer)
					{
						SetDeathTileState(DeathTileState.DeathState_Normal);
					}
					break;
				}

			}
		}	
	}

	/// <summary>
	/// The Idle case matches nothing, so only the stored state changes.
	/// </summary>
	private void SetDeathTileState(DeathTileState _newState)
	{
		_deathTileState = _newState;
		TileDeathRenderer tileDeathRenderer = (TileDeathRenderer)tileRenderer;

		switch (_deathTileState) 
		{
			case DeathTileState.DeathState_Normal:
			{
				// Unity's float Random.Range gives a value from 3 to 13 seconds.
				randomBlinkTimer = Random.Range(3f, 13f);
				currentTimer = 0;
				tileDeathRenderer.SetDeathTileImage(DeathTileState.DeathState_Normal);
				break;
			}
			case DeathTileState.DeathState_Awake:
			{
				tileDeathRenderer.SetDeathTileImage(DeathTileState.DeathState_Awake);
				break;
			}
			case DeathTileState.DeathState_Blink:
			{
				tileDeathRenderer.SetDeathTileImage(DeathTileState.DeathState_Blink);
				randomBlinkTimer = .1f;
				currentTimer = 0;
				break;
			}		
		}
		
	}
	#endregion


	public override bool IsPrevizDirectionValid(DIRECTION dir)
	{
		// A death tile accepts a preview from every direction.
		return true;
	}

}
