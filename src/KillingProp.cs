using UnityEngine;

/// <summary>
/// Empty component with no state or logic.
/// </summary>
public class KillingProp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
