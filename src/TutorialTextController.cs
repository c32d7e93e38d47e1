/*
 * Tutorial trigger zone. When a collider tagged TutorialHelper enters, it hides the listed
 * objects, shows the translated text through labelMain, optionally plays a sound, shows other
 * objects and, if toMenu is set, starts the return through TutorialToMenu.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialTextController : MonoBehaviour
{
	public AudioSource source;
	public Text LabelForTutorial;

	public string TranslationString;
	public AudioClip welldoneSound;
	public bool doesSound;

	public GameObject[] elementsToEnable;
	public TutorialLabelMainController labelMain;

	public GameObject[] elementsToDisable;
	public Animator anim;
	public bool toMenu;

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.CompareTag ("TutorialHelper")) {
			Debug.Log ("Entered Trigger");
			if (elementsToDisable.Length != 0) {
				foreach (GameObject go in elementsToDisable) {
					go.SetActive (false);
				}

			}
			
			labelMain.ExecuteTransition(Language.Get(TranslationString, "Tutorial"));

			if (doesSound) {
				// The sound's volume comes from the saved MusicVolume preference.
				source.PlayOneShot (welldoneSound, PlayerPrefs.GetFloat ("MusicVolume"));
			}
			if (elementsToEnable.Length != 0) {
				foreach (GameObject go in elementsToEnable) {
					go.SetActive (true);
				}
			} 
			if (toMenu) {
				SuperHelmetsGameManager.instance.TutorialToMenu ();
			}
		}
	}
}
