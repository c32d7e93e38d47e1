// Stand-in for the Android native plug-in's Google Analytics: records the tracking, views and events it is asked for.
using System.Collections.Generic;

public class AndroidGoogleAnalytics : SA_Singleton<AndroidGoogleAnalytics>
{
	/// <summary>How many times StartTracking was called.</summary>
	public static int TrackingStarts { get; private set; }
	/// <summary>Screen names given to SendView, in order.</summary>
	public static readonly List<string> Views = new List<string>();
	/// <summary>Events given to SendEvent, in order.</summary>
	public static readonly List<(string category, string action, string label, long value)> Events = new List<(string category, string action, string label, long value)>();

	public void StartTracking()
	{
		TrackingStarts++;
	}

	public void SendView(string screenName)
	{
		Views.Add(screenName);
	}

	public void SendEvent(string category, string action, string label, long value)
	{
		Events.Add((category, action, label, value));
	}

	internal static void Reset()
	{
		Forget();
		TrackingStarts = 0;
		Views.Clear();
		Events.Clear();
	}
}
