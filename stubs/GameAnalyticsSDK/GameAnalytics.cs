// Stand-in for the analytics SDK (GameAnalyticsSDK): no service here, each design event is printed.
using System;

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventName)
		{
			Console.WriteLine("[analytics] " + eventName);
		}

		public static void NewDesignEvent(string eventName, float eventValue)
		{
			Console.WriteLine("[analytics] " + eventName + " " + eventValue);
		}
	}
}
