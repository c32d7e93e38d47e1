/*
 * Pause screen that shows the stored high score and saved count, hides or shows the in-game HUD,
 * toggles a music setting, opens the platform leaderboard and achievements UI, and quits the app.
 * The labels are refreshed in Awake and again on each OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class pauseMenu : MonoBehaviour
{


	private bool musicStatus = true;

	public GameObject hud;
	public GameObject metros;
	public GameObject saved;
	public GameObject pause;
	public GameObject musicOn;
	public GameObject musicOff;

	public Text labelHIScore;
	public Text salvados;

	public void Awake ()
	{
		labelHIScore.text = "HI SCORE: " + PlayerPrefs.GetInt ("HiScore");
		salvados.text = PlayerPrefs.GetInt ("Saved").ToString ();
		SwapMusicSpriteAtStart ();

	}

	public void OnEnable ()
	{
		labelHIScore.text = "HI SCORE: " + PlayerPrefs.GetInt ("HiScore");
		salvados.text = PlayerPrefs.GetInt ("Saved").ToString ();
	}

	public void DisableUI ()
	{
		hud.SetActive (false);
		metros.SetActive (false);
		saved.SetActive (false);
		pause.SetActive (false);
	}

	public void EnableUI ()
	{
		hud.SetActive (true);
		metros.SetActive (true);
		saved.SetActive (true);
		pause.SetActive (true);
	}

	public void SwapMusicSprite ()
	{

		// MusicStatus is stored as 1 when music is switched off and 0 when it is switched on,
		// matching the icons shown.
		if (musicStatus == true) {

			PlayerPrefs.SetInt ("MusicStatus", 1);

			musicOn.SetActive (false);
			musicOff.SetActive (true);
			
			musicStatus = false;
		} else if (musicStatus == false) {

			PlayerPrefs.SetInt ("MusicStatus", 0);

			musicOn.SetActive (true);
			musicOff.SetActive (false);
			
			musicStatus = true;
		}

	}

	public void SwapMusicSpriteAtStart ()
	{

		// A missing key reads as 0 and shows music on; any value other than 0 or 1 leaves the
		// icons and musicStatus unchanged.
		if (PlayerPrefs.GetInt ("MusicStatus") == 1) {
			musicOn.SetActive (false);
			musicOff.SetActive (true);
			
			musicStatus = false;
		}

		if (PlayerPrefs.GetInt("MusicStatus")==0) {
			musicOn.SetActive (true);
			musicOff.SetActive (false);
			
			musicStatus = true;
		}
	}

	public void ViewHiScore ()
	{
		Social.ShowLeaderboardUI ();
		Debug.Log ("Abriendo HiScores");
	}
	public void AbrirLogros() {

		Social.ShowAchievementsUI ();
		Debug.Log("Abriendo Logros");
	}

	public void CloseGame ()
	{
		Application.Quit ();
	}
} 
