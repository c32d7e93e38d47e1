/*
 * Drives the intro cutscene through public methods that play sounds, open dialogue windows and set
 * Animator flags. The chiefSpeaking, sphinxSpeaking, runnerOnline and risaOn flags make their
 * methods act only once. CloseWindow closes whichever dialogue window is active, checking the
 * captain's first, and closing the sphinx window also sets StartTheKilling. SkipIntro loads build
 * scene 2, and Escape quits the application.
 */
using UnityEngine;

public class introController : MonoBehaviour {

	public Animator animacion;
	public GameObject ventanaCapitan;
	public GameObject ventanaSphinx;
	public GameObject runnerPrefab;
	bool chiefSpeaking;
	bool sphinxSpeaking;
	bool runnerOnline;
	public AudioClip sonidoMartillazo;
	public AudioClip sonidoExplosion;
	public AudioClip sonidoRayoMuerte;
	public AudioClip sonidoJump;
	public AudioClip landingCinematica;
	public GameObject prefabVentanaNegra;
	bool risaOn;

	public void ChiefSpeaking()
	{
		if (chiefSpeaking) {
			return;
		}

		ventanaCapitan.SetActive (true);
		chiefSpeaking = true;
	}

	public void EmpezarAReir()
	{
		if (!risaOn) {
			GetComponent<AudioSource> ().Play ();
			risaOn = true;
		}
	}

	public void SkipIntro()
	{
		
		// Build index 2 is used, so reordering scenes in the build settings changes which scene
		// this opens.
		Application.LoadLevel (2);
	}

	public void SoltarJumpSound()
	{
		GetComponent<AudioSource>().PlayOneShot (sonidoJump, 0.5f);
	}

	public void SoltarLanding()
	{
        GetComponent<AudioSource>().PlayOneShot (landingCinematica, 1f);
	}

	public void Vibrar()
	{

	}

	public void EsphinxSpeaking()
	{
		if (sphinxSpeaking) {
			return;
		}

		ventanaSphinx.SetActive (true);
		sphinxSpeaking = true;
	}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}

	public void GoRunnerGo()
	{
		
		// runnerPrefab is activated here rather than instantiated, and the flag makes later calls
		// return at once.
		if (runnerOnline) {
			return;
		}

		runnerPrefab.SetActive (true);
		runnerOnline = true;
	}
		

	public void EnterSphinx()
	{
		animacion.SetBool ("EsfingeExplosion", true);
       
	}

	public void Martillazo()
	{
		GetComponent<AudioSource>().PlayOneShot (sonidoMartillazo, 0.3f);
	}

	public void DeathRay()
	{
		GetComponent<AudioSource>().PlayOneShot (sonidoRayoMuerte, 0.3f);
	}

	public void Explosion()
	{
		GetComponent<AudioSource>().PlayOneShot (sonidoExplosion, 0.4f);
	}

	public void CloseWindow()
	{
		

		// Only one window is closed per call; if both are active, the sphinx window stays open
		// until the next call.
		if (ventanaCapitan != null && ventanaCapitan.activeInHierarchy) {
			ventanaCapitan.GetComponent<Animator> ().SetBool ("close", true);
			ventanaCapitan.GetComponent<dialogueTrigger> ().CloseLabel ();
		} 
		else if (ventanaSphinx != null && ventanaSphinx.gameObject.activeInHierarchy) {
			ventanaSphinx.GetComponent<Animator> ().SetBool ("close", true);
			ventanaSphinx.GetComponent<dialogueTrigger> ().CloseLabel ();
			animacion.SetBool ("StartTheKilling", true);
		}
	}

	public void EnableFadeIn()
	{
		prefabVentanaNegra.SetActive (true);
	}
}
