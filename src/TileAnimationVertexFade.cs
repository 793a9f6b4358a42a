/*
 * Fades a mesh's vertex colour from a start colour towards a destination each frame while active,
 * using a cosine ease: progress is 0 at time 0, reaches 1 when time times the multiplier is pi,
 * then swings back.
 */
using UnityEngine;

public class TileAnimationVertexFade : MonoBehaviour {
	
	public float progress;
	public float time;
	public float timeMultiplier = 5.0f;
	
	private Color startColor;
	private Color destColor;
	private MeshFilter filter;
	
	public void StartFade (Color start, Color dest, float multiplier) {
		startColor = start;
		destColor = dest;
		timeMultiplier = multiplier;
		
		fade = true;
		time = 0;
		
		// Runs one update at once so the start colour is applied this frame.
		Update ();
	}
	
	public void StopFade () {
		fade = false;
	}
	
	public bool IsFading () {
		return fade;
	}
	
	bool fade = false;
	Color mix;
	
	void Update () {
		if (fade) {
			mix = Color.clear;
			
			progress = (1.0f - (Mathf.Cos(time * timeMultiplier) * 0.5f + 0.5f));
			
			time += Time.deltaTime;
						
			mix = Color32.Lerp (startColor, destColor, progress);
			
			// Skips the mesh write only when the blend is exactly transparent black.
			if (mix != Color.clear) {
			
				if (!filter) {
					filter = this.GetComponent<MeshFilter>();
				}
				
				filter.mesh = MeshUtils.ApplySolidVertexColour(filter.mesh, mix);
			}
		}
	}
}
