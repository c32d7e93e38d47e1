/*
 * Runs the title screen. Start begins downloading urlTXT and fills the high score and saved
 * counters from PlayerPrefs. Update copies the downloaded text into news once the request
 * finishes, and mWeb makes this happen only once; Update also quits on Escape. StartGame hides the
 * menu elements and sets the animator's StartGame flag, and other buttons open the Google Play
 * leaderboard or achievements UI or load build scene 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class titulo : MonoBehaviour {

	public string urlTXT = "http://news.example/hof/news.txt";

	public AudioClip powerOn;

	public Image labelTouch;
	public Animator animator;
	public GameObject skipLabel;
	public GameObject btnWorkDepot;
	public GameObject btnMissions;
	public Text labelHIScore;
	public GameObject logros;

	public Text salvados; 

	public Text news;
	public GameObject latestNewsGO;

	public GameObject savedGO;

	public GameObject botonLeaderboard;


	public WWW web;
	public AudioClip bleepSound;
	bool mWeb;
	public AudioSource source;


	// Use this for initialization
	void Start () {

		web = new WWW (urlTXT);
		// Missing keys read as 0, so a new install shows HI SCORE: 0 and 0 saved.
		labelHIScore.text = "HI SCORE: " + PlayerPrefs.GetInt ("HiScore");
		salvados.text = PlayerPrefs.GetInt ("Saved").ToString ();


	}

	public void TriggerSoundTitle()
	{
		GetComponent<AudioSource> ().PlayOneShot (powerOn);
	}

	public void PlayBleep()
	{
		source.PlayOneShot(bleepSound);
	}

	public void EnableLabelTouch()
	{
		labelTouch.enabled = true;
		labelTouch.GetComponent<Animator> ().enabled = true;
	}


	public void AbrirPuntuacion()
	{
		SA_Singleton<GooglePlayManager>.Instance.ShowLeaderBoardById ("YOUR_LEADERBOARD_ID");
		Debug.Log ("Abriendo HiScores");
	}

	public void AbrirLogros()
	{
		SA_Singleton<GooglePlayManager>.Instance.ShowAchievementsUI ();
		Debug.Log ("Abriendo Logros");
	}

	public void StartGame()
	{
		GetComponent<Renderer> ().enabled = false;
		skipLabel.gameObject.SetActive (true);
		animator.SetBool ("StartGame", true);
		labelTouch.gameObject.SetActive (false);
		btnMissions.gameObject.SetActive (false);
		btnWorkDepot.gameObject.SetActive (false);
		botonLeaderboard.gameObject.SetActive (false);
		labelHIScore.gameObject.SetActive (false);
		logros.gameObject.SetActive (false);
		savedGO.gameObject.SetActive (false);
		latestNewsGO.gameObject.SetActive (false);

	}

	public void WorkDepot()
	{
		Application.LoadLevel (3);
	}

	public void Update()
	{

		// The download is polled here each frame because no coroutine waits for it, and mWeb stops
		// the text from being rewritten on every later frame.
		if (web.isDone && !mWeb) {
			news.text = web.text;
			mWeb = true;
		}

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}

	}
}
