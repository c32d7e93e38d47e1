// Stand-in for the Android native plug-in's connect component: receives ConnectToPlaySertivce, connects
// through GooglePlayConnection and sends PlayerConnectd or PlayerDisconected to its own object when the answer comes.
using UnityEngine;

public class PlayServiceConnector : MonoBehaviour
{
	private int waiting;

	public void ConnectToPlaySertivce()
	{
		if (waiting++ == 0) GooglePlayConnection.ActionConnectionResultReceived += OnConnectionResult;
		GooglePlayConnection.instance.Connect();
	}

	private void OnConnectionResult(GooglePlayConnectionResult result)
	{
		if (--waiting == 0) GooglePlayConnection.ActionConnectionResultReceived -= OnConnectionResult;
		SendMessage(result.IsSuccess ? "PlayerConnectd" : "PlayerDisconected");
	}

	private void OnDestroy()
	{
		if (waiting > 0) GooglePlayConnection.ActionConnectionResultReceived -= OnConnectionResult;
		waiting = 0;
	}
}
