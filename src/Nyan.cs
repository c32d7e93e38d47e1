/*
 * Moves an object left at 2.5 units per second until StopRunning. StopRunning removes the
 * collider, disables this component, starts the teleport animation and, 0.4 seconds later, sends
 * CallDestroyNow to the object's components.
 */
using UnityEngine;
using System.Collections;

public class Nyan : MonoBehaviour {

	public Animator anim;

	public Transform main;
	public Transform tpSprite;
	

	private bool running=true;

	void Start () {
	


	}
	

	void Update () {
		if(running)
		{
			main.transform.Translate(-Vector2.right * 2.5f * Time.deltaTime);
		}
	}

	public void StopRunning()
	{
		Destroy(GetComponent<Collider2D>());
		this.enabled = false;
		anim.SetBool ("teleport", true);
		running = false;
		StartCoroutine(DestroyAfterAnim(0.2f));
	}



	IEnumerator DestroyAfterAnim(float length)
	{
		yield return new WaitForSeconds(length+0.2f);
		SendMessage("CallDestroyNow",SendMessageOptions.DontRequireReceiver);
	}
}
