/*
 * Runs the player's single equipped skill. The skill name comes from CharSetup.SkillOnUse, and
 * UseSkill dispatches on it, whether triggered by the X key or the skill button. Each skill
 * disables skillbutton and sets isSkillActive. Timed skills run a duration coroutine that undoes
 * the effect and then calls CoolDownSkill, whose countdown in cdText turns the button back on.
 * Energy Is Life starts its cooldown directly, and Human Resources is undone through
 * DisablePoints.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

public class SHOF_Skills : MonoBehaviour
{

    public string SkillEquipped;
    public GameObject rainGO;
    public bool isSkillActive;
    public Button skillbutton;
    public CharSetup characterSetup;
    public float cdTime;
    public Text cdText;
    public Text savedLabelx2;

    void Start()
    {
        characterSetup = transform.GetComponent<CharSetup>();
        // SetSkill runs two seconds after Start and reads the skill from the CharSetup on the same
        // object.
        Invoke("SetSkill", 2f);
    }

    public void Update()
    {
    
        // Human Resources cannot be fired with X; it stays off the key. X waits for the button
        // to come back after the skill and its cooldown.
        if(Input.GetKeyUp(KeyCode.X) && SkillEquipped != "Human Resources" && skillbutton.interactable)
        {
            UseSkill();
            return;
        }


    }

    public void SetSkill()
    {

        SkillEquipped = characterSetup.SkillOnUse;

        // For Human Resources the button is switched off, so neither the button nor X can trigger
        // it from here.
        if(SkillEquipped == "Human Resources")
        {
            skillbutton.interactable = false;
        }
      

    }
    public void UseSkill()
    {

        // Reading SkillOnUse again means a skill changed in CharSetup applies on the next use. A
        // name matching no case does nothing.
        SkillEquipped = characterSetup.SkillOnUse;
      
      if(SkillEquipped == "Make it Rain")
       {
           RainSkill();
       }
       if(SkillEquipped == "Infinite Energy")
       {
           UnlimitedEnergy();
       }
       if(SkillEquipped == "Energy Is Life")
       {
           HealthSkill();
       }
       if(SkillEquipped == "Human Resources")
       {
           DoublePoints();
       }

    }


    void RainSkill()
    {
       skillbutton.interactable = false;
       isSkillActive = true;
       rainGO.SetActive (true);

       // Levels 1 to 5 each take their duration from CharSetup. The button stays off for that
       // duration plus the 20-second cooldown started by RainTemporizador.
       if(characterSetup.MakeItRainLvl == 1)
       {
           StartCoroutine(RainTemporizador(characterSetup.MakeItRainLvl1));
       }
       if(characterSetup.MakeItRainLvl == 2)
       {
           StartCoroutine(RainTemporizador(characterSetup.MakeItRainLvl2));
       }
       if(characterSetup.MakeItRainLvl == 3)
       {
           StartCoroutine(RainTemporizador(characterSetup.MakeItRainLvl3));
       }
       if(characterSetup.MakeItRainLvl == 4)
       {
           StartCoroutine(RainTemporizador(characterSetup.MakeItRainLvl4));
       }
        if(characterSetup.MakeItRainLvl == 5)
       {
           StartCoroutine(RainTemporizador(characterSetup.MakeItRainLvl5));
       }
    }

    public void UnlimitedEnergy()
    {
       skillbutton.interactable = false;
       isSkillActive = true;
       SuperHelmetsGameManager.instance.player.UnlimitedEnergy = true;
        // Each level starts its own timer and raises extraJumps to at least 1, 2 or 3 for levels
        // 1, 2 and 3 to 5, without ever lowering it. At level 1 a count of 0 becomes 1, while a
        // count of 2 stays 2.
        if(characterSetup.InfiniteEnergyLvl == 1)
        {
            StartCoroutine(InfiniteEnergyTemporizador(characterSetup.InfiniteEnergyLvl1));
            if(SuperHelmetsGameManager.instance.player.extraJumps <= 1)
            {
                SuperHelmetsGameManager.instance.player.extraJumps = 1;
            }

        }
        if(characterSetup.InfiniteEnergyLvl == 2)
        {
            StartCoroutine(InfiniteEnergyTemporizador(characterSetup.InfiniteEnergyLvl2));
              if(SuperHelmetsGameManager.instance.player.extraJumps <= 2)
            {
                SuperHelmetsGameManager.instance.player.extraJumps = 2;
            }
        }
         if(characterSetup.InfiniteEnergyLvl == 3)
        {
            StartCoroutine(InfiniteEnergyTemporizador(characterSetup.InfiniteEnergyLvl3));
              if(SuperHelmetsGameManager.instance.player.extraJumps <= 3)
            {
                SuperHelmetsGameManager.instance.player.extraJumps = 3;
            }
        }
         if(characterSetup.InfiniteEnergyLvl == 4)
        {
            StartCoroutine(InfiniteEnergyTemporizador(characterSetup.InfiniteEnergyLvl4));
              if(SuperHelmetsGameManager.instance.player.extraJumps <= 3)
            {
                SuperHelmetsGameManager.instance.player.extraJumps = 3;
            }
        }
         if(characterSetup.InfiniteEnergyLvl == 5)
        {
            StartCoroutine(InfiniteEnergyTemporizador(characterSetup.InfiniteEnergyLvl5));
              if(SuperHelmetsGameManager.instance.player.extraJumps <= 3)
            {
                SuperHelmetsGameManager.instance.player.extraJumps = 3;
            }
        }
        

    }

    void HealthSkill()
    {
        // Only a player at 1 health or less can use this skill. Otherwise an error sound plays and
        // nothing else changes.
        if(SuperHelmetsGameManager.instance.player.vidaPlayer <= 1)
        {
            if(characterSetup.EnergyIsLifeLvl == 1)
            {
                // Level 1 needs all 3 jumps and spends them all; level 2 spends 2 of at least 2;
                // level 3 needs 3 and spends 1. If the jump condition fails, the button stays
                // usable.
                if(SuperHelmetsGameManager.instance.player.extraJumps == 3)
                {
                    skillbutton.interactable = false;
                    isSkillActive = true;
                    SuperHelmetsGameManager.instance.player.GiveHealth();
                    SuperHelmetsGameManager.instance.player.extraJumps = 0;
                    CoolDownSkill(15);
                }
                
            }
            else if(characterSetup.EnergyIsLifeLvl == 2)
            {
                if(SuperHelmetsGameManager.instance.player.extraJumps >= 2)
                {
                    skillbutton.interactable = false;
                    isSkillActive = true;
                    SuperHelmetsGameManager.instance.player.GiveHealth();
                    // For example, 3 jumps at level 2 leave 1 jump and start a 20-second cooldown.
                    SuperHelmetsGameManager.instance.player.extraJumps -= 2;
                    CoolDownSkill(20);
                }
                
            }
            else if(characterSetup.EnergyIsLifeLvl == 3)
            {
                if(SuperHelmetsGameManager.instance.player.extraJumps == 3)
                {
                    skillbutton.interactable = false;
                    isSkillActive = true;
                    SuperHelmetsGameManager.instance.player.GiveHealth();
                    SuperHelmetsGameManager.instance.player.extraJumps -= 1;
                    CoolDownSkill(25);
                }
            }
        
        }
        else
        {
            audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.errorSFX,audioFiles.instancia.volumenSFXImportantes);
        }

    }

    public void DoublePoints()
    {

         SuperHelmetsGameManager.instance.doubleWorkerTime = true;
         savedLabelx2.gameObject.SetActive(true);
         skillbutton.interactable = false;
         isSkillActive = true;

         // The label reads x2, x3 or x4 for levels 1 to 3, and any other level leaves its previous
         // text.
         if(characterSetup.HumanResourcesLvl == 1)
         {
             savedLabelx2.text = "x2";
         }
        if (characterSetup.HumanResourcesLvl == 2)
         {
             savedLabelx2.text = "x3";
         }
        if (characterSetup.HumanResourcesLvl == 3)
         {
             savedLabelx2.text = "x4";
         }

    }

    public void DisablePoints()
    {
        // Clears the flag, hides the label and marks the skill inactive, but leaves skillbutton as
        // it is.
        SuperHelmetsGameManager.instance.doubleWorkerTime = false;
        savedLabelx2.gameObject.SetActive(false);
        isSkillActive = false;
    }

    IEnumerator HumanResourcesTemporizador(float time)
    {
        yield return new WaitForSeconds(time);
        savedLabelx2.gameObject.SetActive(false);
        SuperHelmetsGameManager.instance.doubleWorkerTime = false;
        CoolDownSkill(35);
    }

     IEnumerator RainTemporizador(float time)
    {
        yield return new WaitForSeconds(time);
        rainGO.SetActive (false);
        CoolDownSkill(20);
    }

    IEnumerator InfiniteEnergyTemporizador(float time)
    {
        yield return new WaitForSeconds(time);
        // Ending the effect clears UnlimitedEnergy but leaves extraJumps as it was raised.
        SuperHelmetsGameManager.instance.player.UnlimitedEnergy = false;
        CoolDownSkill(30);
    }

    void CoolDownSkill(int time)
    {
        Debug.Log("CoolDown Called");
       // Each call starts a separate countdown. CoolDown is the only place in this class that
       // turns skillbutton back on.
       StartCoroutine(CoolDown(time));
    }

    IEnumerator CoolDown(float time)
    {
        Debug.Log("CoolDown Ienumerator Called " + time);
        
        float timeToWait = time;
        float incrementToRemove = 1f;
        // Counts down in one-second steps, showing the remaining seconds before each wait.
        // CoolDown(20) shows 20, 19 and so on down to 1, then after twenty seconds re-enables the
        // button and clears cdText.
        while(timeToWait > 0)
        {
            
            // A whole-second float prints without decimals, for example "20".
            cdText.text = timeToWait.ToString();
            yield return new WaitForSeconds(incrementToRemove);
            timeToWait -= incrementToRemove;
        }

        if(timeToWait <= 0)
        {
            cdText.text = "0";
            skillbutton.interactable = true;
            cdText.text = string.Empty;
        }
    }

}
