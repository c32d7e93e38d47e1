using UnityEngine;

public class HelperMainHolder : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{	

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Keeps this holder locked to the camera except while the world is being swapped.
		if (!ControladorRunner.instancia.swappingWorld)
		{
			this.transform.position = Camera.main.transform.position;
		}	
	}
}
