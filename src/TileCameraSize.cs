/*
 * Sets the orthographic camera so one world unit spans one screen pixel.
 */
using UnityEngine;

public class TileCameraSize : MonoBehaviour {

  void Awake() {
    float halfHeight = Screen.height * 0.5f;
    transform.position = new Vector3(Screen.width * 0.5f, -halfHeight, -100.0f);
    camera.orthographicSize = halfHeight;
  }
}
