// Stands in for the DeltaDNA analytics SDK and its collect server: each recorded event is kept with its parameters
// and printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DeltaDNA
{
	public class EventBuilder
	{
		public readonly List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();

		public EventBuilder AddParam(string key, object value)
		{
			parameters.Add(new KeyValuePair<string, object>(key, value));
			return this;
		}

		public override string ToString()
		{
			return string.Join(" ", parameters.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class DDNA
	{
		public static readonly DDNA Instance = new DDNA();

		/// <summary>Every event recorded: its name and parameters.</summary>
		public readonly List<KeyValuePair<string, EventBuilder>> events = new List<KeyValuePair<string, EventBuilder>>();

		public void RecordEvent(string eventName)
		{
			RecordEvent(eventName, new EventBuilder());
		}

		public void RecordEvent(string eventName, EventBuilder eventParams)
		{
			events.Add(new KeyValuePair<string, EventBuilder>(eventName, eventParams));
			Console.WriteLine(("analytics " + eventName + " " + eventParams).Trim());
		}
	}
}
