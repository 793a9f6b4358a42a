/*
 * Turns touches into tap calls on the TileManager of the same object. While a touch is held, a tap
 * is started at its world point each frame; on release after a started tap, the point is checked
 * again and the tap is completed there.
 */
using UnityEngine;

public class TouchController : MonoBehaviour {
  public Camera inputCamera;
  private TileManager tileManager;
  private bool touchStarted = false;

  void Awake() {
    if(!tileManager) {
      tileManager = GetComponent<TileManager>();
    }

    Input.multiTouchEnabled = false;
  }

  void Update() {
    // Only the first touch is handled, because the loop breaks after one pass.
    foreach(Touch t in Input.touches) {
      if(t.phase == TouchPhase.Began
         || t.phase == TouchPhase.Moved
         || t.phase == TouchPhase.Stationary) {
        Ray r = inputCamera.ScreenPointToRay(t.position);
        touchStarted = tileManager.StartTap(r.origin);

        if(!touchStarted) {
          tileManager.EndTap();
        }
      }
      else {
        if(touchStarted) {
          // The release point comes from Input.mousePosition rather than the touch itself.
          Ray r = inputCamera.ScreenPointToRay(Input.mousePosition);
          touchStarted = tileManager.StartTap(r.origin);
          if(!touchStarted) {
            tileManager.EndTap();
          } else {
            tileManager.EndTapBeforeHighlight();
            tileManager.TapAt(r.origin);
          }
        }
        // Cleared so the next touch begins without a pending tap.
        touchStarted = false;
      }

      break;
    }
  }
}
