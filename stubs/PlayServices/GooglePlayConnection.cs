// Stand-in for the Android native plug-in's Google Play sign-in. Nothing is signed in: Connect is
// recorded and answered through ActionConnectionResultReceived on a later frame (never inside the call).
// The answer is a success when, at that frame, the host is online
// (Application.internetReachability != NetworkReachability.NotReachable), else NETWORK_ERROR.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GooglePlayConnectionCode
{
	SUCCESS = 0,
	NETWORK_ERROR = 1
}

public class GooglePlayConnectionResult
{
	public readonly GooglePlayConnectionCode code;

	public GooglePlayConnectionResult(GooglePlayConnectionCode code)
	{
		this.code = code;
	}

	public bool IsSuccess { get { return code == GooglePlayConnectionCode.SUCCESS; } }
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	/// <summary>True once a Connect was answered with success, false again after a failed answer.</summary>
	public static bool IsConnected { get; private set; }

	private readonly List<int> pending = new List<int>();

	public void Connect()
	{
		pending.Add(Time.frameCount);
	}

	private void Update()
	{
		foreach (var frame in pending.ToArray())
		{
			if (frame >= Time.frameCount) continue;
			pending.Remove(frame);
			bool online = Application.internetReachability != NetworkReachability.NotReachable;
			IsConnected = online;
			var handler = ActionConnectionResultReceived;
			if (handler != null)
				handler(new GooglePlayConnectionResult(online ? GooglePlayConnectionCode.SUCCESS : GooglePlayConnectionCode.NETWORK_ERROR));
		}
	}

	internal static void Reset()
	{
		Forget();
		ActionConnectionResultReceived = null;
		IsConnected = false;
	}
}
