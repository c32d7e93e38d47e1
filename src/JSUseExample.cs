/*
 * Shows a Connect button that sends ConnectToPlaySertivce to the components on this GameObject,
 * and logs the PlayerConnectd and PlayerDisconected messages it receives.
 */
using UnityEngine;


 [System.Serializable]
  public class JSUseExample:MonoBehaviour{
	public virtual void OnGUI () {
		if (GUI.Button (new Rect (10,70, 200, 70), "Connect"))
		{
			gameObject.SendMessage("ConnectToPlaySertivce");
		}
	}
	
	//Events 
	public virtual void PlayerConnectd () {
		Debug.Log("Player Connected Event received");
	}
	public virtual void PlayerDisconected () {
		Debug.Log("Player Disconected Event received");
	}              
} //eof class
