using UnityEngine;

public class CreditsHelper : MonoBehaviour {

	public Animator anim;
	
	// Update is called once per frame
	void Update () {
		// && binds tighter than ||, so any key, or a first touch held still, makes playback 3x
		// faster.
		if(Input.anyKey||Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Stationary)
		{
			anim.speed = 3;
		}else
		{
			anim.speed = 1;
		}
		
	}
}
