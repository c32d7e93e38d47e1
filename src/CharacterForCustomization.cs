/*
 * Runs one character's slot in the customization menu. It loads the character's record from the
 * GDE data store into ThisCharacter, copies its unlock flag, equipped skill and upgrade levels
 * into public mirror fields, and sets the unlock button, sprite tint and skill/upgrade buttons to
 * match. InitAllStuff or RetrieveAllStuff must pick a record first, because every other method
 * reads ThisCharacter, and both need the Animator cached in Awake. Player actions write to
 * ThisCharacter and then call RefreshStuff, which re-runs the automatic unlock rules and rebuilds
 * the mirrors and UI. Coins and the unlocked-character count live in PlayerPrefs under "Saved" and
 * "CharactersUnlocked".
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

[System.Serializable]
public class CharacterForCustomization : MonoBehaviour
{

    public RuntimeAnimatorController animatorController;
    public MainMenuController controller;
    /// <summary>
    /// Holds the record's real name only while unlocked; the refresh methods set it to "???"
    /// otherwise.
    /// </summary>
    public string Name;
    public string langSkillName;
    public string Description;
    public string SkillOnUse;
    /// <summary>
    /// Mirror of ThisCharacter.Unlocked, re-read on every load and refresh, so setting it alone
    /// does not change the record.
    /// </summary>
    public bool Unlocked;
    public Button pressToUnlockButton;
    public Text descriptionOfUnlock;
    public Text pressToUnlockText;
    /// <summary>
    /// TryToUnlock plays exactly one of errorSound or unlockSound through this source on each call.
    /// </summary>
    public AudioSource sourceAudio;
    public AudioClip errorSound;
    public AudioClip unlockSound;

    public int CharacterGlobalLevel;

    /// <summary>
    /// Copies of the record's upgrade levels, refreshed on each load or refresh; changing them here
    /// does not alter ThisCharacter.
    /// </summary>
    public int AccelLevel;
    public int RecoveryLevel;
    public int JumpStrLvl;
    public int SlideRecoveryLvl;
    public int EnergySpawnLvl;
    public int HelmetSpawnLvl;
    public int HeavyArmorSpawnLvl;
    public int ShroomSpawnLvl;

    public Button MakeItRainBtn, InfiniteEnergyBtn, EnergyIsLifeBtn, HumanResourcesBtn,
        AccelBtn, RecovBtn, JumpStrBtn, SlideRecoveryBtn, EnergySpawnBtn, HelmetSpawnBtn,
        ArmorSpawnBtn, ShroomSpawnBtn;

    /// <summary>
    /// Equip markers for the four skills. EquipSkill and RefreshEquipedSkill activate at most one
    /// of them, and RefreshSkillStatus reads their activeInHierarchy to label the buttons.
    /// </summary>
    public GameObject MakeItRainEquip, InfiniteEnergyEquip, EnergyIsLifeEquip, HumanResourcesEquip;
    public int MakeItRainLvl, InfiniteEnergyLvl, EnergyIsLifeLvl, HumanResourcesLvl;

    /// <summary>
    /// Record for the shown character, filled by TryGetCustom in InitAllStuff or RetrieveAllStuff;
    /// all other methods assume it is already set.
    /// </summary>
    public GDECharacterData ThisCharacter;

    private Animator animator;
    public RuntimeAnimatorController obtainedRuntimeAnim;
    private bool started;

    void Awake()
    {
        // Initializes the data manager so the DataDictionary lookups in the load methods have data
        // to read.
        GDEDataManager.Init("hofdt",false);
        // Cached here because both load methods swap its controller, so they must run after Awake.
        animator = GetComponent<Animator>();
    }

    /// <summary>
    /// Raises one stat of ThisCharacter by one, chosen by a key string. The keys differ from the
    /// field names: "JumpStrLevel" raises JumpStrengthLvl and "EnergySpawnLevel" raises
    /// EnergySpawnRatioLvl. No price or cap is checked here, and an unmatched key changes nothing,
    /// though the refresh still runs.
    /// </summary>
    public void LevelUp(string StuffName)
    {
        if (StuffName == "MakeItRainLevel")
        {
            ThisCharacter.MakeItRainLvl += 1;
        }
        else if (StuffName == "InfiniteEnergyLevel")
        {
            ThisCharacter.InfiniteEnergyLvl += 1;
        }
        else if (StuffName == "EnergyIsLifeLevel")
        {
            ThisCharacter.EnergyIsLifeLvl += 1;
        }
        else if (StuffName == "HumanResourcesLevel")
        {
            ThisCharacter.HumanResourcesLvl += 1;
        }
        else if (StuffName == "AccelerationLevel")
        {
            ThisCharacter.AccelerationLvl += 1;
        }
        else if (StuffName == "RecoveryLevel")
        {
            ThisCharacter.RecoveryLvl += 1;
        }
        else if (StuffName == "JumpStrLevel")
        {
            ThisCharacter.JumpStrengthLvl += 1;
        }
        else if (StuffName == "SlideRecoveryLevel")
        {
            ThisCharacter.SlideRecoveryLvl += 1;
        }
        else if (StuffName == "EnergySpawnLevel")
        {
            ThisCharacter.EnergySpawnRatioLvl += 1;
        }
        else if (StuffName == "HelmetSpawnLevel")
        {
            ThisCharacter.HelmetSpawnRatioLvl += 1;
        }
        else if (StuffName == "HeavyArmorSpawnLevel")
        {
            ThisCharacter.HeavyArmorSpawnRatioLvl += 1;
        }
        else if (StuffName == "ShroomSpawnLevel")
        {
            ThisCharacter.ShroomSpawnRatioLvl += 1;
        }
        // Refresh so the mirrors and buttons show the new level; for example, a skill going from 0
        // to 1 gets its button enabled with a SET label.
        RefreshStuff();
    }

    /// <summary>
    /// Buys the character with saved coins. The two conditions below are exact complements, so each
    /// press plays exactly one sound.
    /// </summary>
    public void TryToUnlock()
    {

        // A zero price, an already unlocked record or too few coins all give the error sound, so
        // zero-price characters are never bought here.
        if (ThisCharacter.Price == 0 || ThisCharacter.Unlocked || ThisCharacter.Price > PlayerPrefs.GetInt("Saved"))
        {
            sourceAudio.PlayOneShot(errorSound, 1);
        }

        if (!ThisCharacter.Unlocked && ThisCharacter.Price <= PlayerPrefs.GetInt("Saved") && ThisCharacter.Price != 0)
        {
            sourceAudio.PlayOneShot(unlockSound, 1);

            // Example: with 500 saved and a price of 300, Saved becomes 200 and CharactersUnlocked
            // rises by one.
            PlayerPrefs.SetInt("Saved", PlayerPrefs.GetInt("Saved") - ThisCharacter.Price);

            ThisCharacter.Unlocked = true;
            PlayerPrefs.SetInt("CharactersUnlocked", PlayerPrefs.GetInt("CharactersUnlocked") + 1);

            Unlocked = true;

            RefreshStuff();

            // Called after RefreshStuff has replaced "???" in Name with the record's real name.
            controller.SetUpName();
        }

    }

    public void ResetCharacterProgression()
    {
        // ResetAll is a GDE record method; the refresh afterwards makes the mirrors and buttons
        // match whatever values it leaves.
        ThisCharacter.ResetAll();
        RefreshStuff();
    }

    /// <summary>
    /// Switches this slot to another record by key. A null anim keeps the current animator
    /// controller instead of clearing it. After the lookup it repeats the same steps as
    /// RefreshStuff.
    /// </summary>
    public void RetrieveAllStuff(string name, RuntimeAnimatorController anim)
    {
        if (anim != null)
        {
            animator.runtimeAnimatorController = anim;
        }

        // Replaces ThisCharacter with the record stored under name.
        GDEDataManager.DataDictionary.TryGetCustom(name, out ThisCharacter);

        Unlocked = ThisCharacter.Unlocked;

        // Runs before the UI branch so a character that meets an automatic unlock rule already
        // shows as unlocked on this load.
        CheckUnlocks();

        if (Unlocked)
        {
            Name = ThisCharacter.Name;
            pressToUnlockButton.interactable = false;
            pressToUnlockText.text = string.Empty;
            descriptionOfUnlock.text = string.Empty;
        } else
        {
            Name = "???";
            // A locked zero-price character gets an enabled button with no prompt text, since
            // TryToUnlock refuses it.
            if (ThisCharacter.Price == 0)
            {
                pressToUnlockText.text = string.Empty;
                pressToUnlockButton.interactable = true;
            } else {
                pressToUnlockButton.interactable = true;
                pressToUnlockText.text = Language.Get("PRESS_TO_UNLOCK", "MainMenu");
            }
            // StoreDescription is used as a translation key into the MainMenu sheet.
            descriptionOfUnlock.text = Language.Get(ThisCharacter.StoreDescription, "MainMenu");
        }

        SkillOnUse = ThisCharacter.SkillOnUse;

        AccelLevel = ThisCharacter.AccelerationLvl;
        RecoveryLevel = ThisCharacter.RecoveryLvl;
        JumpStrLvl = ThisCharacter.JumpStrengthLvl;
        SlideRecoveryLvl = ThisCharacter.SlideRecoveryLvl;
        EnergySpawnLvl = ThisCharacter.EnergySpawnRatioLvl;
        HelmetSpawnLvl = ThisCharacter.HelmetSpawnRatioLvl;
        HeavyArmorSpawnLvl = ThisCharacter.HeavyArmorSpawnRatioLvl;
        ShroomSpawnLvl = ThisCharacter.ShroomSpawnRatioLvl;

        MakeItRainLvl = ThisCharacter.MakeItRainLvl;
        InfiniteEnergyLvl = ThisCharacter.InfiniteEnergyLvl;
        EnergyIsLifeLvl = ThisCharacter.EnergyIsLifeLvl;
        HumanResourcesLvl = ThisCharacter.HumanResourcesLvl;

        // Recomputes the equip markers, sprite tint and button states from the values just copied.
        RefreshSkillStatus();
    }

    /// <summary>
    /// Applies the automatic unlock rules. Each rule matches a different name, so at most one fires
    /// per call. Each also requires the record to still be locked, and it sets the flag on the
    /// record, so CharactersUnlocked rises at most once per character.
    /// </summary>
    private void CheckUnlocks()
    {
        // The first two rules unlock their character once the PlayerPrefs value FinishedStory
        // equals 1.
        if (ThisCharacter.Name == "Romario" && !ThisCharacter.Unlocked && PlayerPrefs.GetInt("FinishedStory") == 1)
        {
            ThisCharacter.Unlocked = true;
            Unlocked = true;
            PlayerPrefs.SetInt("CharactersUnlocked", PlayerPrefs.GetInt("CharactersUnlocked") + 1);
        }

        if (ThisCharacter.Name == "Fluigi" && !ThisCharacter.Unlocked && PlayerPrefs.GetInt("FinishedStory") == 1)
        {
            ThisCharacter.Unlocked = true;
            Unlocked = true;
            PlayerPrefs.SetInt("CharactersUnlocked", PlayerPrefs.GetInt("CharactersUnlocked") + 1);
        }

        // Needs CharactersUnlocked to equal exactly 11 when this record is checked: at 11 the
        // character unlocks and the count becomes 12, but once the count is above 11 this rule no
        // longer fires.
        if (ThisCharacter.Name == "SuperBot" && !ThisCharacter.Unlocked && PlayerPrefs.GetInt("CharactersUnlocked") == 11)
        {
            ThisCharacter.Unlocked = true;
            Unlocked = true;
            PlayerPrefs.SetInt("CharactersUnlocked", PlayerPrefs.GetInt("CharactersUnlocked") + 1);
        }
		
		// Unlocks when the PlayerPrefs value RecordRunTrippy equals 1.
		if (ThisCharacter.Name == "Trippy Runner" && !ThisCharacter.Unlocked && PlayerPrefs.GetInt("RecordRunTrippy") == 1 )
        {
            ThisCharacter.Unlocked = true;
            Unlocked = true;
            PlayerPrefs.SetInt("CharactersUnlocked", PlayerPrefs.GetInt("CharactersUnlocked") + 1);
        }
    }

    /// <summary>
    /// Re-syncs the mirrors and UI from the current ThisCharacter. It is called after every change
    /// this class makes, and runs the same steps as the load methods without the record lookup.
    /// </summary>
    public void RefreshStuff()
    {
        // Re-read first because the caller may have just changed the record.
        Unlocked = ThisCharacter.Unlocked;

        CheckUnlocks();

        if (Unlocked)
        {
            Name = ThisCharacter.Name;
            pressToUnlockButton.interactable = false;
            pressToUnlockText.text = string.Empty;
            descriptionOfUnlock.text = string.Empty;
        }
        else
        {
            Name = "???";
            if (ThisCharacter.Price == 0)
            {
                pressToUnlockButton.interactable = true;
                pressToUnlockText.text = string.Empty;
            }
            else
            {
                pressToUnlockButton.interactable = true;
                pressToUnlockText.text = Language.Get("PRESS_TO_UNLOCK", "MainMenu");
            }
            descriptionOfUnlock.text = Language.Get(ThisCharacter.StoreDescription, "MainMenu");
        }

        // Picks up a skill just chosen by EquipSkill, which writes only to the record.
        SkillOnUse = ThisCharacter.SkillOnUse;

        AccelLevel = ThisCharacter.AccelerationLvl;
        RecoveryLevel = ThisCharacter.RecoveryLvl;
        JumpStrLvl = ThisCharacter.JumpStrengthLvl;
        SlideRecoveryLvl = ThisCharacter.SlideRecoveryLvl;
        EnergySpawnLvl = ThisCharacter.EnergySpawnRatioLvl;
        HelmetSpawnLvl = ThisCharacter.HelmetSpawnRatioLvl;
        HeavyArmorSpawnLvl = ThisCharacter.HeavyArmorSpawnRatioLvl;
        ShroomSpawnLvl = ThisCharacter.ShroomSpawnRatioLvl;

        MakeItRainLvl = ThisCharacter.MakeItRainLvl;
        InfiniteEnergyLvl = ThisCharacter.InfiniteEnergyLvl;
        EnergyIsLifeLvl = ThisCharacter.EnergyIsLifeLvl;
        HumanResourcesLvl = ThisCharacter.HumanResourcesLvl;

        RefreshSkillStatus();
    }

    /// <summary>
    /// Loads a record by key and gives the animator the controller found under Resources at
    /// RuntimeControllers/&lt;character name&gt;, so each record needs an asset at that path.
    /// </summary>
    public void InitAllStuff(string name, int anim)
    {
        GDEDataManager.DataDictionary.TryGetCustom(name, out ThisCharacter);

        obtainedRuntimeAnim = (RuntimeAnimatorController)Resources.Load("RuntimeControllers/" + ThisCharacter.Name, typeof(RuntimeAnimatorController));

        animator.runtimeAnimatorController = obtainedRuntimeAnim;
        // After this assignment only the animator keeps the reference; the field is cleared.
        obtainedRuntimeAnim = null;

		Unlocked = ThisCharacter.Unlocked;
		
		Debug.Log(Unlocked);

        CheckUnlocks();

        if (Unlocked)
        {
            Name = ThisCharacter.Name;
            pressToUnlockButton.interactable = false;
            pressToUnlockText.text = string.Empty;
            descriptionOfUnlock.text = string.Empty;
        }
        else
        {
            Name = "???";
            if (ThisCharacter.Price == 0)
            {
                pressToUnlockButton.interactable = true;
                pressToUnlockText.text = string.Empty;
            }
            else
            {
                pressToUnlockButton.interactable = true;
                pressToUnlockText.text = Language.Get("PRESS_TO_UNLOCK", "MainMenu");
            }
            descriptionOfUnlock.text = Language.Get(ThisCharacter.StoreDescription, "MainMenu");
        }

        SkillOnUse = ThisCharacter.SkillOnUse;

        AccelLevel = ThisCharacter.AccelerationLvl;
        RecoveryLevel = ThisCharacter.RecoveryLvl;
        JumpStrLvl = ThisCharacter.JumpStrengthLvl;
        SlideRecoveryLvl = ThisCharacter.SlideRecoveryLvl;
        EnergySpawnLvl = ThisCharacter.EnergySpawnRatioLvl;
        HelmetSpawnLvl = ThisCharacter.HelmetSpawnRatioLvl;
        HeavyArmorSpawnLvl = ThisCharacter.HeavyArmorSpawnRatioLvl;
        ShroomSpawnLvl = ThisCharacter.ShroomSpawnRatioLvl;

        MakeItRainLvl = ThisCharacter.MakeItRainLvl;
        InfiniteEnergyLvl = ThisCharacter.InfiniteEnergyLvl;
        EnergyIsLifeLvl = ThisCharacter.EnergyIsLifeLvl;
        HumanResourcesLvl = ThisCharacter.HumanResourcesLvl;

        RefreshSkillStatus();
    }

    /// <summary>
    /// Marks one skill as equipped: it shows that skill's marker, hides the other three and stores
    /// the skill's display string in ThisCharacter.SkillOnUse. This needs the character unlocked
    /// and the skill's level above 0; otherwise only the refresh runs. The stored strings must
    /// match the ones RefreshEquipedSkill compares against.
    /// </summary>
    public void EquipSkill(string nameSkill)
    {
        if (Unlocked)
        {
            if (nameSkill == "MakeItRain" && MakeItRainLvl > 0)
            {
                MakeItRainEquip.SetActive(true);
                EnergyIsLifeEquip.SetActive(false);
                HumanResourcesEquip.SetActive(false);
                InfiniteEnergyEquip.SetActive(false);

                // Example: EquipSkill("MakeItRain") with MakeItRainLvl 2 stores "Make it Rain";
                // RefreshStuff copies it into SkillOnUse and RefreshEquipedSkill shows the same
                // marker again.
                ThisCharacter.SkillOnUse = "Make it Rain";
            }
            else if (nameSkill == "InfiniteEnergy" && InfiniteEnergyLvl > 0)
            {
                MakeItRainEquip.SetActive(false);
                EnergyIsLifeEquip.SetActive(false);
                HumanResourcesEquip.SetActive(false);
                InfiniteEnergyEquip.SetActive(true);

                ThisCharacter.SkillOnUse = "Infinite Energy";
            }
            else if (nameSkill == "EnergyIsLife" && EnergyIsLifeLvl > 0)
            {
                MakeItRainEquip.SetActive(false);
                EnergyIsLifeEquip.SetActive(true);
                HumanResourcesEquip.SetActive(false);
                InfiniteEnergyEquip.SetActive(false);
                ThisCharacter.SkillOnUse = "Energy Is Life";
            }
            else if (nameSkill == "HumanResources" && HumanResourcesLvl > 0)
            {
                MakeItRainEquip.SetActive(false);
                EnergyIsLifeEquip.SetActive(false);
                HumanResourcesEquip.SetActive(true);
                InfiniteEnergyEquip.SetActive(false);

                ThisCharacter.SkillOnUse = "Human Resources";
            }
        }

        // Runs even when nothing was equipped, so the mirrors are re-read either way.
        RefreshStuff();

    }

    /// <summary>
    /// Shows the marker that matches the SkillOnUse mirror. A known skill whose level is 0, or any
    /// unrecognized string, matches no branch and leaves the markers as they were; only "None" or
    /// an empty string clears all four.
    /// </summary>
    public void RefreshEquipedSkill()
    {
        if (SkillOnUse == "Make it Rain" && MakeItRainLvl > 0)
        {
            MakeItRainEquip.SetActive(true);
            EnergyIsLifeEquip.SetActive(false);
            HumanResourcesEquip.SetActive(false);
            InfiniteEnergyEquip.SetActive(false);
        }
        else if (SkillOnUse == "Infinite Energy" && InfiniteEnergyLvl > 0)
        {
            MakeItRainEquip.SetActive(false);
            EnergyIsLifeEquip.SetActive(false);
            HumanResourcesEquip.SetActive(false);
            InfiniteEnergyEquip.SetActive(true);
        }
        else if (SkillOnUse == "Energy Is Life" && EnergyIsLifeLvl > 0)
        {
            MakeItRainEquip.SetActive(false);
            EnergyIsLifeEquip.SetActive(true);
            HumanResourcesEquip.SetActive(false);
            InfiniteEnergyEquip.SetActive(false);
        }
        else if (SkillOnUse == "Human Resources" && HumanResourcesLvl > 0)
        {
            MakeItRainEquip.SetActive(false);
            EnergyIsLifeEquip.SetActive(false);
            HumanResourcesEquip.SetActive(true);
            InfiniteEnergyEquip.SetActive(false);
        } else if (SkillOnUse == "None" || SkillOnUse == string.Empty)
        {
            MakeItRainEquip.SetActive(false);
            EnergyIsLifeEquip.SetActive(false);
            HumanResourcesEquip.SetActive(false);
            InfiniteEnergyEquip.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the sprite tint and button interactivity from Unlocked and the four skill levels.
    /// </summary>
    private void RefreshSkillStatus()
    {
        // Must run first, because the SET labels below depend on which marker is active in the
        // hierarchy.
        RefreshEquipedSkill();

         // When unlocked, only the eight upgrade buttons are enabled here; each skill button is
         // decided below and is enabled only if its level is above 0.
         if (Unlocked) {
            GetComponent<SpriteRenderer>().color = Color.white;
            AccelBtn.interactable = true;
            RecovBtn.interactable = true;
            JumpStrBtn.interactable = true;
            SlideRecoveryBtn.interactable = true;
            HelmetSpawnBtn.interactable = true;
            EnergySpawnBtn.interactable = true;
            ArmorSpawnBtn.interactable = true;
            ShroomSpawnBtn.interactable = true;
        } else
        {
            // A locked character is drawn black and every button is disabled.
            GetComponent<SpriteRenderer>().color = Color.black;
            EnergyIsLifeBtn.interactable = false;
            InfiniteEnergyBtn.interactable = false;
            MakeItRainBtn.interactable = false;
            HumanResourcesBtn.interactable = false;
            AccelBtn.interactable = false;
            RecovBtn.interactable = false;
            JumpStrBtn.interactable = false;
            SlideRecoveryBtn.interactable = false;
            HelmetSpawnBtn.interactable = false;
            EnergySpawnBtn.interactable = false;
            ArmorSpawnBtn.interactable = false;
            ShroomSpawnBtn.interactable = false;
        }

        // For an owned skill, the SET label shows while its marker is inactive and is blanked once
        // the skill is equipped. Example: with MakeItRainLvl 1 and Infinite Energy equipped, Make
        // it Rain shows SET and Infinite Energy shows nothing.
        if (MakeItRainLvl > 0 && Unlocked)
        {
            MakeItRainBtn.interactable = true;
            if (!MakeItRainEquip.activeInHierarchy)
            {
                // The object held in ButtonTools.SetButton must carry a Text component, because
                // its label is written through GetComponent<Text>.
                MakeItRainBtn.GetComponent<ButtonTools>().SetButton.GetComponent<Text>().text =
                    Language.Get("SET", "MainMenu");
            }
            else
            {
                MakeItRainBtn.GetComponent<ButtonTools>().SetButton.GetComponent<Text>().text =
                    string.Empty;
            }
        }else
        {
            // A skill that is locked or not yet owned has its label cleared and its button
            // disabled.
            MakeItRainBtn.GetComponent<ButtonTools>().SetButton.GetComponent<Text>().text =
                string.Empty;
            MakeItRainBtn.interactable = false;
        }
            

        if (InfiniteEnergyLvl > 0 && Unlocked)
        {
            InfiniteEnergyBtn.interactable = true;
            if (!InfiniteEnergyEquip.activeInHierarchy)
            {
                InfiniteEnergyBtn.GetComponent<ButtonTools>().SetButton.GetComponent<Text>().text =
                    Language.Get("SET", "MainMenu");
            }
            else
            {
                InfiniteEnergyBtn.GetComponent<ButtonTools>().SetButton.GetComponent<Text>().text =
                    string.Empty;
            }
        } else
        {
            InfiniteEnergyBtn.GetComponent<ButtonTools>().SetButton.GetComponent<Text>().text =
                string.Empty;
            InfiniteEnergyBtn.interactable = false;
        }
            

        if (EnergyIsLifeLvl > 0 && Unlocked)
        {
            EnergyIsLifeBtn.interactable = true;
            if (!EnergyIsLifeEquip.activeInHierarchy)
            {
                EnergyIsLifeBtn.GetComponent<ButtonTools>().SetButton.GetComponent<Text>().text =
                    Language.Get("SET", "MainMenu");
            }
            else
            {
                EnergyIsLifeBtn.GetComponent<ButtonTools>().SetButton.GetComponent<Text>().text =
                    string.Empty;
            }
        } else
        {
            EnergyIsLifeBtn.GetComponent<ButtonTools>().SetButton.GetComponent<Text>().text =
                string.Empty;
            EnergyIsLifeBtn.interactable = false;
        }

        // Follows the same pattern as the three skills above.
        if (HumanResourcesLvl > 0 && Unlocked)
        {
            HumanResourcesBtn.interactable = true;
            if (!HumanResourcesEquip.activeInHierarchy)
            {
                HumanResourcesBtn.GetComponent<ButtonTools>().SetButton.GetComponent<Text>().text =
                    Language.Get("SET", "MainMenu");
            } else
            {
                HumanResourcesBtn.GetComponent<ButtonTools>().SetButton.GetComponent<Text>().text =
                    string.Empty;
            }
        } else
        {
            HumanResourcesBtn.GetComponent<ButtonTools>().SetButton.GetComponent<Text>().text =
                string.Empty;
            HumanResourcesBtn.interactable = false;
        }
            
    }
}
