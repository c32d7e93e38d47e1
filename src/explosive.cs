/*
 * Explode starts the explode animation and enables destroyer, whose Start then schedules the
 * object's removal.
 */
using UnityEngine;

public class explosive : MonoBehaviour {

	public DestroyAfterAnim destroyer;
	public Animator animador;

	// Use this for initialization
	void Start () {
	
	}
	
    public void Explode()
    {
		animador.SetBool ("explode", true);
		destroyer.enabled = true;
    }
}
