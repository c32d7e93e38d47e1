/*
 * Runs a boss cutscene. Start sets the animator's bossFightStage from the current world name. The
 * public methods hide the UI, play the vessel and ending sounds, record that the story is
 * finished, and load the credits or the next scene.
 */
using UnityEngine;

public class HelperCinematicaVessel : MonoBehaviour {

    Animator anim;

    void Start()
    {
        anim = transform.GetComponent<Animator>();
        anim.SetInteger("bossFightStage", CheckTheLevel());
    }

    /// <summary>
    /// Maps the boss world names to stages 1 to 5, and any other name falls back to 1, the same as
    /// Boss City.
    /// </summary>
    int CheckTheLevel()
    {
        if (SuperHelmetsGameManager.instance.mundoActual == "Boss City")
        {
            return 1;
        }
        else if (SuperHelmetsGameManager.instance.mundoActual == "Boss Dystopia")
        {
            return 2;
        }
        else if (SuperHelmetsGameManager.instance.mundoActual == "Boss Future")
        {
            return 3;
        }
        else if (SuperHelmetsGameManager.instance.mundoActual == "Boss Past")
        {
            return 4;
        }
        else if (SuperHelmetsGameManager.instance.mundoActual == "Boss Egypt")
        {
            return 5;
        }
        return 1;
    }

    public void DisableUI()
    {
        SuperHelmetsGameManager.instance.DisableCanvases();
    }

    public void ToCredits()
    {
        Application.LoadLevel("Credits");
    }

    public void ToNextLevel()
    {
        // The level name is saved as SavedStage before loading, so the saved progress already
        // points at the scene being entered.
        PlayerPrefs.SetString("SavedStage", SuperHelmetsGameManager.instance.nextLevelName);
        Application.LoadLevel(SuperHelmetsGameManager.instance.nextLevelName);

    }

    public void PlayObtainSound()
    {
        audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.ObtainedVessel, audioFiles.instancia.volumenSFXImportantes);
    }

    public void PlayEndingMusic()
    {
        audioFiles.instancia.GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("FinishedStory", 1);
    }

}
