// Stand-in for the push notification plug-ins (the Android plug-in's cloud message service and settings, OneSignal): records what it is asked.
using System.Collections.Generic;

public class GoogleCloudMessageService : SA_Singleton<GoogleCloudMessageService>
{
	/// <summary>How many times InitOneSignalNotifications was called.</summary>
	public static int OneSignalInits { get; private set; }

	public void InitOneSignalNotifications()
	{
		OneSignalInits++;
	}

	internal static void Reset()
	{
		Forget();
		OneSignalInits = 0;
	}
}

public class AndroidNativeSettings
{
	public static AndroidNativeSettings Instance { get; private set; } = new AndroidNativeSettings();

	public string GameThriveAppID = string.Empty;
	public string GCM_SenderId = string.Empty;

	internal static void Reset()
	{
		Instance = new AndroidNativeSettings();
	}
}

public static class OneSignal
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	/// <summary>(appId, senderId) given to Init, in order.</summary>
	public static readonly List<(string appId, string senderId)> Inits = new List<(string appId, string senderId)>();

	public static void Init(string appId, string googleProjectNumber, NotificationReceived inNotificationDelegate)
	{
		Inits.Add((appId, googleProjectNumber));
	}

	internal static void Reset()
	{
		Inits.Clear();
	}
}
