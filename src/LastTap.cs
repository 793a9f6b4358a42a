using UnityEngine;

/// <summary>
/// Marks the last tile tapped.
/// </summary>
public class LastTap : MonoBehaviour {
	public GameObject tile;
	
	void Awake () {
		tile = Crosshair.CreateMarker(this, "lastTap", -35f, "last_tap.png");
	}
}
