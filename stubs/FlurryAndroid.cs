// Stand-in for the Flurry analytics Android plugin: no analytics service here, each call only
// writes a line.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey)
	{
		Debug.Log("[Flurry] session started");
	}

	public static void onEndSession()
	{
		Debug.Log("[Flurry] session ended");
	}

	public static void logEvent(string eventName)
	{
		Debug.Log("[Flurry] " + eventName);
	}

	public static void logEvent(string eventName, bool isTimed)
	{
		Debug.Log("[Flurry] " + eventName);
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		List<string> pairs = new List<string>();
		foreach( KeyValuePair<string, string> p in parameters )
			pairs.Add(p.Key + "=" + p.Value);
		Debug.Log("[Flurry] " + eventName + " " + string.Join(" ", pairs.ToArray()));
	}
}
