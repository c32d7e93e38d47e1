/*
 * Sets the intro's AudioSource volume from the saved MusicVolume preference at start; ExecuteMenu
 * tells the menu controller the intro has finished.
 */
using UnityEngine;

public class IntroHelper : MonoBehaviour {

    public MainMenuController menuController;

    // Use this for initialization
    void Start () {
        // PlayerPrefs.GetFloat returns 0 when MusicVolume was never saved, so the intro plays
        // muted in that case.
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
	}
	
	public void ExecuteMenu()
    {
        menuController.IntroFinished();
    }
    
    private void RetrieveAudio()
    {
        //Retrieve Audio
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
    }
}
