/*
 * Exposes parameterless methods that destroy, deactivate or activate this GameObject, or call
 * Unblind on the assigned runner.
 */
using UnityEngine;

public class animatorUtilities : MonoBehaviour {

	public ControladorRunner runner;
	
	public void DestroyThis()
	{
		Destroy (this.gameObject);
	}

	public void DisableThis()
	{
		this.gameObject.SetActive (false);
	}

	public void ActivateThis()
	{
		this.gameObject.SetActive (true);
	}

	public void DeActivateBlind()
	{
		runner.Unblind ();
	}
}
