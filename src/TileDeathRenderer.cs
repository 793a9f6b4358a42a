/*
 * Draws the death tile as a vertex-coloured base mesh with three icon planes at one depth, and
 * shows exactly one icon to match the action's state. The colour given to SetColour is kept in
 * highlightColour and reused by the pre-highlight fade and its reset. Highlight stops any fade and
 * paints the tile black. ResetPreHighlight checks the action's state so that an awake tile stays
 * black.
 */
using UnityEngine;

public class TileDeathRenderer : TileRenderer 
{
	GameObject iconBodyNormal;
	GameObject iconBodyAwake;
	GameObject iconBodyBlink;
	TileDeathAction _action;

	// Colors
	protected Color32 highlightColour;
	protected VertexCycleFade cycleFade;

	public TileDeathRenderer()
	{}

	void Awake()
	{
		// Puts the base mesh on this object itself, which is the mesh ApplyColour recolours
		// through gameObject.
		AddFlatPlane( 30, Constants.TILE_WIDTH );

		iconBodyNormal = CreateTexturedPlane("iconBodyNormal", -15, "icn_death.png");
		iconBodyAwake = CreateTexturedPlane("iconBodyAwake", -15, "icn_death_awake.png");
		iconBodyBlink = CreateTexturedPlane("iconBodyBlink", -15, "icn_death_blink.png");

		// Read only by ResetPreHighlight.
		_action = GetComponent<TileDeathAction>();

		// Reuses an existing VertexCycleFade on the object instead of adding a second one.
		cycleFade = GetComponent<VertexCycleFade>();
		if( null == cycleFade )
		{
			cycleFade = gameObject.AddComponent<VertexCycleFade>();
		}
	}

	#region Highlight Stuff
	/// <summary>
	/// The icons share one depth, so the single enabled renderer decides which icon shows. Idle
	/// matches no case and leaves visibility unchanged.
	/// </summary>
	public void SetDeathTileImage(TileDeathAction.DeathTileState _newState)
	{
		switch(_newState)
		{
			case TileDeathAction.DeathTileState.DeathState_Normal:
			{
				iconBodyNormal.renderer.enabled = true;
				iconBodyAwake.renderer.enabled = false;
				iconBodyBlink.renderer.enabled = false;
				break;
			}
			case TileDeathAction.DeathTileState.DeathState_Awake:
			{
				iconBodyNormal.renderer.enabled = false;
				iconBodyAwake.renderer.enabled = true;
				iconBodyBlink.renderer.enabled = false;
				break;
			}
			case TileDeathAction.DeathTileState.DeathState_Blink:
			{
				iconBodyNormal.renderer.enabled = false;
				iconBodyAwake.renderer.enabled = false;
				iconBodyBlink.renderer.enabled = true;
				break;
			}
		}
	}

	public override void Highlight(DIRECTION dir)
	{
		cycleFade.StopFade();
		// The black persists after the highlight, because ResetPreHighlight skips restoring the
		// colour once the action is Awake.
		ApplyColour(gameObject, Color.black);
	}

	public override void Cleanup()
	{
		if( iconBodyAwake )
		{
			MeshUtils.DestroyImmediateGameObject( iconBodyNormal );
		}
		if( iconBodyAwake )
		{
			MeshUtils.DestroyImmediateGameObject( iconBodyAwake );
		}
		if( iconBodyBlink )
		{
			MeshUtils.DestroyImmediateGameObject( iconBodyBlink );
		}
	}

	public override void SetColour(BlipColour colour)
	{
		base.SetColour(colour);
		// The enum value is used as an index, so flatColours needs an entry for every BlipColour
		// used.
		highlightColour = BlipColours.flatColours[(int)colour];
		ApplyColour(gameObject, highlightColour);
	}
	
	public override void PreHighlightFill(float strength)
	{
		// d is white with zero alpha, so the fade target brightens RGB and keeps alpha. Example:
		// c0 (0.2, 0.3, 0.4, 1) with strength 0.5 fades toward (0.7, 0.8, 0.9, 1).
		Color c0 = highlightColour;
		Color d = Color.white;
		d.a = 0;
		cycleFade.StartFade(c0, c0 + d*strength);
	}
	
	public override void ResetPreHighlight()
	{
		// Acts only while a pre-highlight fade is running.
		if(cycleFade.IsFading())
		{
			cycleFade.StopFade();
			// An awake tile was painted black by Highlight, and restoring highlightColour here
			// would undo that.
			if(_action.deathTileState != TileDeathAction.DeathTileState.DeathState_Awake)
			{
				Color c0 = highlightColour;
				ApplyColour(gameObject,c0);
			}
		}
	}
	#endregion
}
