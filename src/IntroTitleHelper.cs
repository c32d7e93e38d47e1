/*
 * Ends an intro title. Activate turns on the listed objects, then destroys this helper's
 * GameObject, so it runs once. In arcade mode, Awake counts launches in PlayerPrefs, and the meter
 * slider objects are shown only for the Human Resources skill.
 */
using UnityEngine;

public class IntroTitleHelper : MonoBehaviour {

    public GameObject[] toActivate;

    public bool isArcade;

    public GameObject hintGO;
    public Animator beforeTutorialAnimator;
    public RuntimeAnimatorController afterTutorialAnimator;

    void Awake()
    {
        if (isArcade)
        {
            int timesCompleted = PlayerPrefs.GetInt("ArcadeTutorialFinished");
            // A missing key reads as 0, so stored values 0, 1 and 2 are raised by one and the hint
            // stays for three launches. From a stored 3 on, the after-tutorial controller is used
            // and the hint is destroyed.
            if (timesCompleted <= 2)
            {
                PlayerPrefs.SetInt("ArcadeTutorialFinished", timesCompleted + 1);
            }
            else
            {
                beforeTutorialAnimator.runtimeAnimatorController = afterTutorialAnimator;
                Destroy(hintGO.gameObject);
            }
        }
    }

    public void Activate()
    {
        foreach (GameObject go in toActivate)
        {
            if (isArcade)
            {
                if (go.name != "SliderMetros" && go.name != "BackgroundSlider")
                {
                    
                    go.SetActive(true);
                }
                else
                {
                    if (SuperHelmetsGameManager.instance.player.PlayerData.SkillOnUse == "Human Resources")
                    {
                        go.SetActive(true);
                    }
                    else
                    {
                        go.SetActive(false);
                    }

                }


            }
            else
            {
                go.SetActive(true);
            }
        }

        Destroy(this.gameObject);
    }

    public void ActivatePlayerAndCamera()
    {
        SuperHelmetsGameManager.instance.player.IgnoreEverything = false;
    }
}
