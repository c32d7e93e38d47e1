using UnityEngine;

public class audioFiles : MonoBehaviour {

	public AudioSource musicSource; // todo lo que no es efecto.
	public AudioSource runnerSource; // todo lo que es efecto de sonido.

	public AudioClip gameOverMusic;
	public AudioClip thankYouClip; // Gracias por jugar.

	// Sonidos de saltos y salto doble.
	public AudioClip sonidoSalto;
	public AudioClip sonidoSaltoDoble;
	public AudioClip sonidoVida;
	public AudioClip sonidoMuerte;
	public AudioClip[] sonidosColision;  // incluye bot y persons.
	public AudioClip sonidoGrounding;
	public AudioClip energySound;
    public AudioClip heavyArmorSound;
    public AudioClip powerUpEnding;

	public AudioClip explosionBomba;
	public AudioClip teleport;

	public AudioClip nyan;
	public AudioClip closeSound;
	public AudioClip buttonBlip;
	public AudioClip pato;
	public AudioClip cash;
	public AudioClip sonidoMummy;
	public AudioClip wellDoneSFX;
	public AudioClip BossDamage;
	public AudioClip sphinxSnakeAh;
	public AudioClip throHammer;
	public AudioClip sphinxNoDamage;
	public AudioClip risaSphinx3;
	public AudioClip risaSphinx4;
	public AudioClip risaSphinx5;
	public AudioClip whereAreYouGoing;
	public AudioClip warningSound;
	public AudioClip spitEnemy;
	public AudioClip toBossBattle;
	public AudioClip explosionGO;
	public AudioClip ObtainedVessel;
	public AudioClip errorSFX;


    public AudioClip endingMusic;

    [Range(0, 1)]
	public float volumenSFX;
	[Range(0, 1)]
	public float volumenSFXImportantes;
	[Range(0, 1)]
	public float volumenMusica;

    /// <summary>
    /// Set in Awake, so the last audioFiles to wake becomes the shared instance.
    /// </summary>
    public static audioFiles instancia;

    // Use this for initialization
    void Awake ()
    {
		instancia = this;
		// Missing keys read as 0 and leave both sources silent. logoFenviTra.LoadMenu writes 1 for
		// each on a first run.
		musicSource.volume = PlayerPrefs.GetFloat ("MusicVolume");
		runnerSource.volume = PlayerPrefs.GetFloat ("SFXVolume");
    }
	
	/// <summary>
	/// Button blips go through the effects source, so they follow SFXVolume.
	/// </summary>
	public void  PlayButtonBlip()
	{
		runnerSource.PlayOneShot (buttonBlip);
	}

	public void PlayCash()
	{
		runnerSource.PlayOneShot(cash,1f);
	}

	/// <summary>
	/// Toggles mute. When the first test fails, the else-if always matches.
	/// </summary>
	public void MuteMusic()
	{
		if (!musicSource.mute) {
			musicSource.mute = true;
		} 
		else if (musicSource.mute) {
			musicSource.mute = false;
		}
	}
}
