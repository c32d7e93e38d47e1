/*
 * Runs a dialogue window of one or two labels. TypewritterNewUI calls WaitingForPress when typing
 * ends, which enables the BoxCollider2D, and only then does pressing C act. While more than one
 * label remains, C advances to label2 through NextLabel; when one is left, C closes the window
 * through intrC.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class dialogueTrigger : MonoBehaviour {

	public Text labelToStart;
	public Text label2;
	/// <summary>
	/// Counts the labels still to show; NextLabel lowers it by one, so a value of 2 gives one
	/// advance and then a close on the next press.
	/// </summary>
	public int numeroDeLabels = 1;
	public string funcionOnClick;
    public AudioClip sonidoVentanaAbrir;
    public AudioClip sonidoVentanaCerrar;
    public introController intrC;
	bool helpWait = true;

	public void StartDialogue()
	{
	   labelToStart.gameObject.SetActive (true);
	}

	public void Update()
	{

		if (Input.GetKeyDown (KeyCode.C)) { // When you press something.

			// NextLabel disables the collider, so repeated C presses do nothing until the next
			// WaitingForPress.
			if(numeroDeLabels>1 && gameObject.GetComponent<BoxCollider2D>().enabled)
			{
				NextLabel ();
				StartCoroutine (Espera ());
			}
			else if (numeroDeLabels == 1 && gameObject.GetComponent<BoxCollider2D>().enabled)
			{
				intrC.CloseWindow ();
				CloseLabel ();
			}

		}
	}

	public void CallSphinx()
	{
		intrC.EnterSphinx ();

	}

   
	IEnumerator Espera()
	{
		helpWait = true;
		yield return new WaitForSeconds (0.3f);
		helpWait = false;
	}

	public void WaitingForPress()
	{
		gameObject.GetComponent<Animator> ().SetBool ("waitingForNextLabel", false);
		gameObject.GetComponent<Animator> ().SetBool ("waitingForPress", true);
		gameObject.GetComponent<BoxCollider2D> ().enabled = true;
	}

	public void NextLabel()
	{
		gameObject.GetComponent<Animator> ().SetBool ("waitingForPress", false);
		gameObject.GetComponent<Animator> ().SetBool ("waitingForNextLabel", true);
		numeroDeLabels--;
		gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		labelToStart.gameObject.SetActive (false);
		label2.gameObject.SetActive (true);
	}

	public void CloseLabel()
	{
		labelToStart.gameObject.SetActive (false);
		label2.gameObject.SetActive (false);
	}

    public void PlaySoundCerrar()
    {
        GetComponent<AudioSource>().PlayOneShot(sonidoVentanaCerrar);
    }

    public void PlaySonidoAbrir()
    {
        GetComponent<AudioSource>().PlayOneShot(sonidoVentanaAbrir);
    }
}
