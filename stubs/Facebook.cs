// Stand-in for the Facebook SDK: Init initializes at once and calls back, and an app event is
// printed with its fb_description instead of being sent.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class FB
{
	public static bool IsInitialized { get; private set; }

	public static void Init(Action onInitComplete)
	{
		IsInitialized = true;
		onInitComplete();
	}

	public static void ActivateApp() { }

	public static class AppEvents
	{
		public static void LogEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
			Debug.Log("FB event " + logEvent + ": " + parameters?["fb_description"]);
		}
	}
}

// Only so that the game's usings of these namespaces compile.
namespace Facebook.MiniJSON
{
	public static class Json { }
}
