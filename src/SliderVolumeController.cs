using UnityEngine;
using UnityEngine.UI;

public class SliderVolumeController : MonoBehaviour {

    //variables para títulos de cada slider (etiqueta) que será actualizado.
    public Text VolumenMusicaLabel;
    public Text VolumenSFXLabel;
    //Variables para sliders, lo que nos permitirá utilizar las funciones del slider.
    public Slider MusicSlider;
    public Slider SFXSlider;
    public bool inGameOpts;
    public AudioSource audioSource;

	// Use this for initialization
	void Start () {
        //Inicializar dos variables con los valores guardados.
        float volumenSFX = PlayerPrefs.GetFloat("SFXVolume");
        float volumenMUSIC = PlayerPrefs.GetFloat("MusicVolume");
        MusicSlider.value = volumenMUSIC;
        SFXSlider.value = volumenSFX;
        // Slider values are taken as 0 to 1 and shown as whole percentages, e.g. 0.756 gives
        // "76%".
        VolumenMusicaLabel.text = (((MusicSlider.value)*100).ToString("F0") + "%");
        VolumenSFXLabel.text = ((SFXSlider.value*100).ToString("F0")+ "%");
    }	

    /// <summary>
    /// type must be exactly "Music" or "SFX"; any other string is ignored.
    /// </summary>
    public void ChangeVolume(string type)
    {
        //Cambiar Volumen de música o SFX

        if (type == "Music")
        {
            PlayerPrefs.SetFloat("MusicVolume", MusicSlider.value);
            VolumenMusicaLabel.text = (((MusicSlider.value) * 100).ToString("F0") + "%");
            if(inGameOpts)
            {
               // In game the shared music source is set; in menus the local audioSource is used.
               audioFiles.instancia.musicSource.volume = MusicSlider.value;
            }
            else
            {
                audioSource.volume = MusicSlider.value;
            }
        }
        else if(type == "SFX")
        {
            PlayerPrefs.SetFloat("SFXVolume", SFXSlider.value);
            VolumenSFXLabel.text = ((SFXSlider.value*100).ToString("F0") + "%");
            if(inGameOpts)
            {
                // Outside the game options the SFX value is only saved, not applied to any source.
                audioFiles.instancia.runnerSource.volume = SFXSlider.value;
            }
            


        }

    }
}
