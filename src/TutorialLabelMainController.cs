/*
 * Shows tutorial text: each call replaces the label's text, but the Appear animation fires only on
 * the first call.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialLabelMainController : MonoBehaviour {

	public Animator anim;
	public bool isEnabled = false;

	public void ExecuteTransition (string texto)
	{
		GetComponent<Text>().text = texto;
		if(!isEnabled)
		{
			anim.SetTrigger ("Appear");
			isEnabled = true;
		}
	}
}
