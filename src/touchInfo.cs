/*
 * On each left click or touch, casts a zero-length ray at the cursor's world position and reacts
 * to the name of the object hit. VentanaCapitan sets EsfingeExplosion on titleAnimator.
 * VentanaEsfinge sets StartTheKilling when its dialogueTrigger has one label left, and otherwise
 * advances it to the next label.
 */
using UnityEngine;

public class touchInfo : MonoBehaviour {

	public Animator titleAnimator;

	void Update()
	{
		if (Input.GetMouseButtonDown (0)) {
			Debug.Log ("Clicked");
			Vector2 mousePosition = new Vector2 (Input.mousePosition.x,Input.mousePosition.y);
			RaycastHit2D targetObject = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (mousePosition), Vector2.zero);
			if (targetObject) {

				if (targetObject.transform.gameObject.name == "VentanaCapitan") {
					titleAnimator.SetBool ("EsfingeExplosion", true);
				}

				if (targetObject.transform.gameObject.name == "VentanaEsfinge") {
					if (targetObject.transform.GetComponent<dialogueTrigger> ().numeroDeLabels == 1) {
						titleAnimator.SetBool ("StartTheKilling", true);
					}
					else{
						targetObject.transform.GetComponent<dialogueTrigger> ().NextLabel ();
					}
				}
				Debug.Log (targetObject.transform.gameObject.name);
			}
		}

	}

}
