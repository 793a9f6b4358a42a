/// <summary>
/// An analytics service. vars are pairs, each value before its parameter name.
/// </summary>
public abstract class AnalyticsProvider {
	public abstract void StartSession ();
	public abstract void LogEvent (string name);
	public abstract void LogEventWithVars (string name, string[] vars);
	public abstract void LogPivotEventWithVars (string name, string paramName, string paramValue, string[] vars);
}
