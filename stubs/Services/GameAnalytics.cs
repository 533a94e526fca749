// Stand-in for the game analytics service (GA.API.Design.NewEvent): sends nothing, keeps each event's name for a test to read.
using System.Collections.Generic;
using UnityEngine;

public static class GA
{
	public static class API
	{
		public static class Design
		{
			public static List<string> Events = new List<string>();

			public static void NewEvent(string eventName) {
				Events.Add(eventName);
			}

			public static void NewEvent(string eventName, float value, Vector3 position) {
				Events.Add(eventName);
			}

			public static void NewEvent(string eventName, float x, float y, float z) {
				Events.Add(eventName);
			}
		}
	}
}
