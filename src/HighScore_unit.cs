using UnityEngine;

/// <summary>
/// Empty component; Start does nothing.
/// </summary>
public class HighScore_unit : MonoBehaviour {



	// Use this for initialization
	public void Start () {
	
	}
	
	
}
