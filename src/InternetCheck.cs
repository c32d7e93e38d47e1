using UnityEngine;

/// <summary>
/// Tells the game whether the device has a network, which gates achievements and analytics.
/// </summary>
public class InternetCheck : MonoBehaviour {

	public bool TestConnectionForGame ()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
