// Stand-in for the analytics service the game reports to: each call is recorded in order and logged.
using System.Collections.Generic;
using UnityEngine;

public static class Analytics
{
	public static readonly List<string> events = new List<string> ();

	static void Record (string entry)
	{
		events.Add (entry);
		Debug.Log ("Analytics: " + entry);
	}

	public static void LogScreen (string screenName) => Record ("Screen " + screenName);
	public static void LogLevelStart (int level) => Record ("LevelStart " + level);
	public static void LogLevelComplete (int level) => Record ("LevelComplete " + level);
	public static void LogLevelFail (int level) => Record ("LevelFail " + level);
	public static void LogEvent (string category, string action, float value) => Record (category + " " + action + " " + value);
}
