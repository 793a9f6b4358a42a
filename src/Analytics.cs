/// <summary>
/// Sends the game's events to the registered provider; nothing is sent before one is registered.
/// </summary>
public class Analytics {
	static AnalyticsProvider provider;
	
	public static void RegisterProvider (AnalyticsProvider newProvider) {
		provider = newProvider;
		provider.StartSession();
	}
	
	public static void LogEvent (string name) {
		if (provider != null) {
			provider.LogEvent(name);
		}
	}
}
