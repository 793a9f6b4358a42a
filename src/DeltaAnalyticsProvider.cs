/*
 * Forwards analytics calls to the DeltaDNA singleton as recorded events. Names containing an
 * underscore split into an event name plus a "v" variation parameter, and variables arrive as flat
 * value-then-key pairs.
 */
using System;
using UnityEngine;
using DeltaDNA;

public class DeltaAnalyticsProvider : AnalyticsProvider
{
	public DeltaAnalyticsProvider()
	{

	}

	public override void StartSession ()
	{
	}
	
	public override void LogEvent (string name)
	{
		// Underscore names take the splitting path with no variables.
		if (name.Contains("_"))
			LogEventWithVars(name,null);
		else
			DDNA.Instance.RecordEvent(name);
	}

	public override void LogEventWithVars (string name, string[] vars)
	{	
		if (name == null)
			return;
		
		int seperatorIndex = name.IndexOf('_');
		// Splits only when the underscore is neither first nor last: "Shop_Open" records "Shop"
		// with v = "Open", while "_Shop" stays whole.
		if (seperatorIndex > 0 && seperatorIndex != name.Length-1)
		{
			string _name = name.Substring(0,seperatorIndex);
			string _variation = name.Substring(seperatorIndex+1);
			LogPivotEventWithVars(_name, "v", _variation, vars);
		}
		else
		{
			var dict = new EventBuilder();
			if (vars != null)
			{
				// Each pair is read value first, key second.
				for(int i=0; i<vars.Length; i+=2)
					dict.AddParam(vars[i+1],vars[i]);
			}
			DDNA.Instance.RecordEvent(name,dict);
		}
	}

	public override void LogPivotEventWithVars(string name, string paramName, string paramValue, string[] vars)
	{
		var dict = new EventBuilder().AddParam(paramName, paramValue);
		if (vars != null)
		{
			for(int i=0; i<vars.Length; i+=2)
				dict.AddParam(vars[i+1],vars[i]);
		}
		DDNA.Instance.RecordEvent(name,dict);
	}
	
	public void LogLevel(int levelIdx)
	{
		var dict = new EventBuilder().AddParam("Idx",levelIdx);
		DDNA.Instance.RecordEvent("Level", dict);
	}
}
