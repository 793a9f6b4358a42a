/// <summary>
/// A pulse due to leave a tile: the time it leaves and its direction.
/// </summary>
public class HighlightAction {
	public float time;
	public DIRECTION direction;
	
	public HighlightAction (float time, DIRECTION direction) {
		this.time = time;
		this.direction = direction;
	}
}
