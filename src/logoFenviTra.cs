/*
 * DispararTrueno plays trueno at volume 0.2. LoadMenu fills in missing PlayerPrefs defaults, then
 * loads the main menu if TutorialDone is 1 and VR_HelmetsLevel otherwise.
 */
using UnityEngine;

public class logoFenviTra : MonoBehaviour {

	public AudioClip trueno;

	public void DispararTrueno()
	{
		GetComponent<AudioSource> ().PlayOneShot (trueno, 0.2f);
	}

	public void LoadMenu()
	{

		PlayerPrefs.SetString ("MainMenuPlace", "Intro");

        // A missing GameVersion, or a value of 0, resets both volumes to 1 and stores 1, so this
        // block runs only once. audioFiles reads these volume keys, which would otherwise read as
        // 0.
        if (PlayerPrefs.GetString("GameVersion") == "0" || PlayerPrefs.GetString("GameVersion")== string.Empty)
        {
			Debug.Log ("Setting Music On again");
			PlayerPrefs.SetFloat ("MusicVolume", 1f);
			PlayerPrefs.SetFloat ("SFXVolume", 1f);
            PlayerPrefs.SetString("GameVersion", "1");
        }

        if (PlayerPrefs.GetString("Difficulty") == string.Empty)
        {
            PlayerPrefs.SetString("Difficulty", "Easy");
        }

        if (PlayerPrefs.GetString("PlayerEquiped") == string.Empty)
        {
            PlayerPrefs.SetString("PlayerEquiped", "The Hero");
        }

        if (PlayerPrefs.GetString("TutorialDone") == "1")
        {
            Application.LoadLevel("SuperHOF Main Menu");
        }
       
        else
        {
            Application.LoadLevel("VR_HelmetsLevel");
        }
	}
}
