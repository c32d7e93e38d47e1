using UnityEngine;

/// <summary>
/// Every lifecycle method here is empty, so attaching this component changes nothing.
/// </summary>
public class CharacterSelection : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
