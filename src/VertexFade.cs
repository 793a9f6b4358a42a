/*
 * Animates a mesh's solid vertex colour in two eased phases. StartFade goes from the start colour
 * up to white over the fade-in time, then from white to the end colour over the fade-out time.
 * StartFadeOut skips straight to the second phase, using its start colour in place of white.
 * Update advances whichever phase is active with SmoothDamp and writes the blended colour into the
 * MeshFilter's mesh, and it stops fading once the end colour has been applied.
 */
using UnityEngine;

// Fading Mesh Renderer scipt for Porter4D

public class VertexFade : MonoBehaviour
{

	Color startColor;
	Color destColor;
	Color highlightColor;
	MeshFilter filter;
	
	float progress = 0;
	float velocity = 0;
	
	bool fadeOut = false;
	float fadeOutTime = 0;
	
	bool isFading = false;
	
	void Awake()
	{
		if ( !filter )
			filter = GetComponent<MeshFilter>();
	}
	
	// Fades from start to white, then from white to end
	public void StartFade( Color start, Color end, float fadeOutTime = 0)
	{
		// A zero argument falls back to the default fade-out time from Constants.
		if (fadeOutTime == 0)
			fadeOutTime = Constants.FADE_OUT_TIME();
		startColor = start; 
		destColor = end;
		highlightColor = Color.white;
		isFading = true;
		fadeOut = false;
		progress = 0;
		// Seeding the velocity at one unit per fade time makes SmoothDamp start already moving
		// instead of easing in from rest.
		velocity = 1 / Constants.FADE_IN_TIME();
		this.fadeOutTime = fadeOutTime;
		Update();
	}
	
	public void StartFadeOut( Color start, Color end, float fadeOutTime)
	{
		highlightColor = start;
		destColor = end;
		isFading = true;
		fadeOut = true;
		progress = 0;
		velocity = 1 / fadeOutTime;
		this.fadeOutTime = fadeOutTime;
		Update();
	}
	
	public void StopFade()
	{
		isFading = false;
	}
	
	public bool IsFading()
	{
		return isFading;
	}
	
	void Update()
	{
			Color mix = Color.clear;
			bool needsApplyMesh = false;
			
			if ( isFading ) {
				if (!fadeOut) {
					// SmoothDamp only approaches 1, so 0.99 is the cut-off that ends a phase. The
					// frame that switches phases writes no colour.
					if ( progress < 0.99f ) {
						progress = Mathf.SmoothDamp(progress, 1f, ref velocity, Constants.FADE_IN_TIME());
						mix = Color.Lerp(startColor, highlightColor, progress);
						needsApplyMesh = true;
					} else {
						fadeOut = true;
						progress = 0;
						velocity = 1f / fadeOutTime;
					}
				} else {
					if ( progress < 0.99f ) {
						progress = Mathf.SmoothDamp(progress, 1f, ref velocity, fadeOutTime);
						mix = Color.Lerp(highlightColor, destColor, progress);
					} else {
						// The final frame snaps to the exact end colour so no residue of the 0.99
						// blend remains.
						mix = destColor;
						StopFade();
					}
					needsApplyMesh = true;
				}
			}
			
			if (needsApplyMesh) {
				filter.mesh = MeshUtils.ApplySolidVertexColour( filter.mesh, mix );
			}
	}
}
