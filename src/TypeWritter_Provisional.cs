/*
 * Reveals myText in a UI Text label one character every letterPause seconds, using a coroutine
 * started from Start, and plays a clip through the AudioSource on this GameObject every few
 * characters.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
  public class TypeWritter_Provisional : MonoBehaviour{
	public float letterPause = 0.2f;
	public AudioClip sound;
	
	public string myText;
	public Text label;
	public int counter = 2;

	public virtual IEnumerator Start (){
		StartCoroutine(TypeText());
		yield break;
	}
	
	public virtual IEnumerator TypeText (){
		
		for (int i = 0 ; i < myText.ToCharArray().Length; i++){
			label.text +=  myText.ToCharArray()[i];

			// Because counter starts at 2, the clip plays on characters 1, 4, 7 and so on, which
			// is every third character.
			if (sound   && counter == 3){
				GetComponent<AudioSource>().PlayOneShot(sound);
				counter = 0;
			} //eof if
			
			if (counter != 3) counter++;
			yield return new WaitForSeconds (letterPause);
			if (label.text == myText) Debug.Log ("OK TODO DONE");
		} //eof for
	} //eof IEnumerator
} //eof class
