/*
 * Destroys its own GameObject destructionTime seconds after Start runs, 0.5 by default.
 */
using UnityEngine;

public class DestroyAfterAnim : MonoBehaviour {

	public float destructionTime = 0.5f;
	// Use this for initialization
	void Start () {
		Invoke ("Destruir", destructionTime);
	}

	void Destruir()
	{
		Destroy (this.gameObject);
	}
}
