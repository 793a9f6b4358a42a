using UnityEngine;

// purchasecontroller acts as handler for UI messages and responds by calling PurchaseControllerProvider methods
// so this has to supply abstract method implementations, and delegates to the source of the real purchase

public class PurchaseControllerEditor : PurchaseControllerProvider
{
	void Start () 
	{
	}
	
	void Update () 
	{
	}
	
    /// <summary>
    /// Skips any store and sets the upgrade flag directly, then restarts so the app reloads in its
    /// upgraded state.
    /// </summary>
    public override void ShowStore()
    {
		// we're in the sim, unlock directly!
		bool unlock = true;

		// update user prefs
		UserDataController uc = GameObject.Find("AppViewController").GetComponent<UserDataController>();
		// Relies on an object named AppViewController existing in the scene; the lookup fails
		// otherwise.
		uc.SetUpgradeStatus(unlock);

		// A near-as-possible equivalent to the upgrade action
		GameObject.Find("AppViewController").GetComponent<AppViewController>().RestartApp();
    }
	
    public override void UpgradeStatusResponse(string result)
	{
	}
	
	public override void PurchaseUpgradeResponse(string result)
	{
	}
}
