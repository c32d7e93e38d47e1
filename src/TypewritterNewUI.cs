/*
 * Types txtLabel into label from a coroutine started in Start, one character every letterPause
 * seconds, and plays sound for each character if it is set. An asterisk adds a line break, and a
 * hash stops the typing and tells receptorDialogo to wait for a press.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;



public class TypewritterNewUI : MonoBehaviour {

	public float letterPause = 0.2f;

	public AudioClip sound;

	public string stringTraduccion;
   public string txtLabel;
   public Text label;
   public dialogueTrigger receptorDialogo;
   bool finished;

   int counter = 3;

    void Awake ()
   {

   }

   void Start ()
   {
		StartCoroutine (TypeText ());
   }


    

	IEnumerator TypeText(){
		

		foreach (char letter in txtLabel.ToCharArray()) {

			if (letter.ToString()!="*" && letter.ToString()!="#") {
				label.text += letter;
			} 

			else if (letter.ToString()=="*") {
				label.text = label.text + "\n";
			} 

			else if (letter.ToString()=="#") {
				finished = true;
			}

			if (sound) {
			   GetComponent<AudioSource> ().PlayOneShot (sound);
			}

			yield return new WaitForSeconds (letterPause);


			// This check comes after the pause, so the hash also waits one letterPause before the
			// dialogue is notified.
			if (finished) {
				Debug.Log ("OK TODO DONE");
				receptorDialogo.WaitingForPress ();
				yield break;
			}

		}

	}
}
