using UnityEngine;

/// <summary>
/// The upgrade purchase on one platform: each platform's controller shows its own store.
/// </summary>
public abstract class PurchaseControllerProvider : MonoBehaviour {
	public abstract void ShowStore ();
	public abstract void UpgradeStatusResponse (string result);
	public abstract void PurchaseUpgradeResponse (string result);
}
