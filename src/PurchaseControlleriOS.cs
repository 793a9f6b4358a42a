using UnityEngine;

// purchasecontroller acts as handler for UI messages and responds by calling PurchaseControllerProvider methods
// so this has to supply abstract method implementations, and delegates to the source of the real purchase

public class PurchaseControlleriOS : PurchaseControllerProvider
{
    public override void ShowStore()
    {
		// no platform apis to call - showing the fallback page is going to conflict with ios app review guidelines
		// directly to the app store instead
		Debug.Log("iOS ShowStore");
		// Sends the player straight to the store link instead of showing the fallback page, which
		// could conflict with iOS review rules.
		AdService.Instance().GotoFallbackLink();
    }
	
    public override void UpgradeStatusResponse(string result)
	{
	}
	
	public override void PurchaseUpgradeResponse(string result)
	{
	}
}
