/*
 * Drives a shared static 0–1 sine value while a cycle runs, and starts or stops the attached audio
 * with it.
 */
using UnityEngine;

public class SineCycle : MonoBehaviour {

	public static float progress;

	public static float timeMultiplier = 5.0f;
	public static float time;
	public static bool cycleActive;
	
	void Awake () {
		cycleActive = false;
	}
	
	void Update () {
		if (cycleActive) {
			// Range is 0 to 1; at time 0 it is 0.5.
			progress = Mathf.Sin(time * timeMultiplier) * 0.5f + 0.5f;
			time += Time.deltaTime;
		}
	}
	
	public void StartCycle () {
		time = 0;
		progress = Mathf.Sin(time * timeMultiplier) * 0.5f + 0.5f;
		cycleActive = true;
		if (!AudioManager.muteAudio) {
			audio.Play();
		}
	}
	
	public void StopCycle () {
		cycleActive = false;
		audio.Stop();
		time = 0;
	}
}
