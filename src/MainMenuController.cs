/*
 * Runs a game's main menu scene by switching panels on and off, keeping one active button array
 * (botones) and a cursor index (posActualBoton) that keyboard or gamepad input in Update moves and
 * submits. Menu state is stored in PlayerPrefs: the spendable count under "Saved", the chosen
 * hero, the difficulty, the saved stage and the volumes. On the perk screen, SetUpStats looks up
 * the highlighted button's skill record in GDEDataManager and fills the labels and level bars, and
 * the upgrade methods spend "Saved" to raise a level on characterForCustomization.
 * GDEDataManager.Init in Start must run before any SetUpStats lookup. The launch methods set
 * pressedAction, which stops all Update input, then load a scene after 2.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// Every sound and the music volume go through GetComponent&lt;AudioSource&gt;(), so this component
/// needs an AudioSource on the same GameObject.
/// </summary>
public class MainMenuController : MonoBehaviour {
    #region variables
    /// <summary>
    /// Fader animator whose GameObject is switched on and played from the "transicionMenu" state by
    /// every scene-launch method, just before the delayed load.
    /// </summary>
    public Animator animadorFader;
    public Animator animatorMenu;

    /// <summary>
    /// Top-level panels. Update handles navigation only while MainMenuHolder, OptionsMenuHolder,
    /// CharacterPerksHolder or SelectStageHolder is active in the hierarchy, so input is ignored
    /// during the intro.
    /// </summary>
    public GameObject IntroHolder;
    public GameObject MainMenuHolder;
    public GameObject SelectStageHolder;
    public GameObject CharacterPerksHolder;
    public GameObject OptionsMenuHolder;
    public GameObject CanvasTooltip;

    /// <summary>
    /// Holds the character currently shown on the perk screen. Its level properties, Name and
    /// Unlocked drive SetUpStats, the cost label and every upgrade check.
    /// </summary>
    public CharacterForCustomization characterForCustomization;

    /// <summary>
    /// The button array currently navigated. IntroFinished, SelectCharacter,
    /// SelectStageAndDifficulty and every To... method reassign it. StagesOutlines,
    /// PerksAndSkillsOutlines and SlidersOptions are indexed with the same cursor, so each needs at
    /// least as many entries as the array it is used with.
    /// </summary>
    public Button []botones;

    /// <summary>
    /// Sub-panels inside MainMenuHolder. The To... methods toggle them and point botones at the
    /// matching button array.
    /// </summary>
    public GameObject Intro;
    public GameObject MainMenu;
    public Button []MainMenuButtons;
    public GameObject StoryChilds;
    public Button []StoryMenuButtons;
    public GameObject ArcadeChilds;
    public Button []ArcadeMenuButtons;
    public GameObject OptionsChilds;
    public Button []OptionsMenuButtons;
    public GameObject LanguageChilds;
    public Button []LanguageButtons;
    /// <summary>
    /// Stage buttons used as botones on the stage screen. StartArcadeGame stores the GameObject
    /// name of the highlighted one under "StageSelected".
    /// </summary>
    public Button []Stages;
    public GameObject[] StagesOutlines;
    public GameObject MoreOptions;
    public Button[] moreOptionsButtons;

    /// <summary>
    /// Difficulty labels. SetDifficulty colours the chosen one yellow and the rest white through
    /// their Text component, so each needs a Text on the same GameObject.
    /// </summary>
    public Button EasyButton;
    public Button MediumButton;
    public Button HardButton;
    public Button HellButton;
    /// <summary>
    /// Perk screen buttons, addressed by fixed index. Indices 0, 3, 6 and 9 are the Make it Rain,
    /// Infinite Energy, Energy is Life and Human Resources skills, which SelectCharacter can
    /// disable. The others show perk level bars. SetUpStats reaches index 11, so at least twelve
    /// entries are needed.
    /// </summary>
    public Button[] PerksAndSkills;
    public GameObject[] PerksAndSkillsOutlines;

    /// <summary>
    /// Parallel arrays indexed by characterSelected. TouchForward and TouchPrevious wrap the index
    /// within CharacterNames.Length, so characterAnimations must have at least as many entries.
    /// </summary>
    public string []CharacterNames;
    public RuntimeAnimatorController[] characterAnimations;

    public Text NameLabel;
    public Text PerkTitleLabel;
    public Text DescriptionLabel;
    public Text CostLabel;
    public Text SkillLevelLabel;
    public Text UpgradeUnlockLabel;

    /// <summary>
    /// Volume screen buttons paired by index with SlidersOptions. Moving the cursor on the options
    /// panel selects the slider with the same index.
    /// </summary>
    public Button []VolumeOptions;
    public Slider []SlidersOptions;

    private float  levelUpPercent = 0.2f;
    
    /// <summary>
    /// Cursor into botones. Every navigation path keeps it inside 0..botones.Length-1 by wrapping
    /// or by resetting it to 0 when botones changes.
    /// </summary>
    public int posActualBoton = 0;
    /// <summary>
    /// Scene name read from "SavedStage". When it is empty, ToStoryMenu disables the first story
    /// button. LoadLevel loads this name.
    /// </summary>
    private string continueStage = string.Empty;
    /// <summary>
    /// Read from "MainMenuPlace". Only the exact value "Intro" plays the intro. IntroFinished
    /// overwrites it with "NoIntro", so later visits to the menu skip straight to the main buttons.
    /// </summary>
    private string screenToGo = string.Empty;
    /// <summary>
    /// Index of the character shown on the perk screen. It is persisted to "HeroSelected" only when
    /// that character is unlocked.
    /// </summary>
    public int characterSelected = 0;

    private bool inMenu = false;
    /// <summary>
    /// Set by each launch method. Nothing in this class clears it, so after a launch Update ignores
    /// all input, and guarded launches do nothing until the scene changes.
    /// </summary>
    private bool pressedAction;

    public AudioClip sonidoClick;
    /// <summary>
    /// sonidoEmpezar plays at volume scale 2 when a scene launch starts. sonidoMover plays on every
    /// cursor move, at scale 2 vertically and scale 1 when cycling characters.
    /// </summary>
    public AudioClip sonidoEmpezar;
    public AudioClip sonidoMover;
    public AudioClip upgradeSkillSound;
    public AudioClip unlockSkillSound;
    public AudioClip errorLocked;
    public AudioClip unlockHeroSound;

    /// <summary>
    /// Skill record found by the last SetUpStats call. CalculateCostOfPerks, SetCost,
    /// SetTextForPerkInfo and both upgrade methods read its Name and costs, so SetUpStats must have
    /// run for the highlighted button before an upgrade acts on the right skill.
    /// </summary>
    private GDESkillData skillObtained;

    #endregion

    /// <summary>
    /// Restores the menu from PlayerPrefs: intro or main buttons, stored hero, difficulty, saved
    /// stage and music volume.
    /// </summary>
    void Start () {
        screenToGo = PlayerPrefs.GetString("MainMenuPlace");

        // Any stored value other than "Intro" goes straight to IntroFinished, which shows the main
        // menu and enables the music source.
        if(screenToGo == "Intro") {
            Intro.SetActive(true);
        }else {
            IntroFinished();
        }

        // With no "HeroSelected" key, GetInt returns 0, so the first entry of CharacterNames is
        // used.
        heroSelected = PlayerPrefs.GetInt("HeroSelected");
        heroNameEquiped = PlayerPrefs.GetString("PlayerEquiped");

        // Loads the game data that SetUpStats later queries with TryGetCustom. It has to happen
        // before the perk screen can be opened.
        GDEDataManager.Init("hofdt", false);
        // The field's current value is passed as the fallback, so without a stored "Difficulty" it
        // stays "Easy".
        DifficultySelected = PlayerPrefs.GetString("Difficulty", DifficultySelected);


        continueStage = PlayerPrefs.GetString("SavedStage");

        // Character browsing on the perk screen starts from the stored hero rather than from index
        // 0.
        characterSelected = heroSelected;

        // PlayerPrefs.GetFloat returns 0 when "MusicVolume" has never been stored, so the music
        // starts silent until another screen writes that key.
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("MusicVolume");
    }

    /// <summary>
    /// Ends the intro: hides its panel, shows the main menu, turns the music source on and makes
    /// the main buttons the navigated array.
    /// </summary>
    public void IntroFinished() {
        IntroHolder.SetActive(false);
        MainMenuHolder.SetActive(true);

        gameObject.GetComponent<AudioSource>().enabled = true;

        botones = MainMenuButtons;
        
        PlayerPrefs.SetString("MainMenuPlace", "NoIntro");
    }

    /// <summary>
    /// Continue action. It waits for pressedAction to be false, starts the delayed load of
    /// continueStage, stops the music, plays the start sound and runs the fade. Repeat presses are
    /// ignored because pressedAction becomes true.
    /// </summary>
    public void LoadLevel() {
        if(!pressedAction) {
            StartCoroutine(ContinueGame());
            GetComponent<AudioSource>().Stop();
            GetComponent<AudioSource>().PlayOneShot(sonidoEmpezar, 2f);
            animadorFader.gameObject.SetActive(true);
            animadorFader.Play("transicionMenu", 0);
            pressedAction = true;
        }

    }

    /// <summary>
    /// Waits 2.5 seconds of scaled time so the fade and start sound run, then loads the saved stage
    /// by name with the legacy Application.LoadLevel call.
    /// </summary>
    IEnumerator ContinueGame() {
        yield return new WaitForSeconds(2.5f);
        Application.LoadLevel(continueStage);
    }

    /// <summary>
    /// Loads the "Credits" scene at once, with no fade and without setting pressedAction.
    /// </summary>
    public void LoadCredits() {
        Application.LoadLevel("Credits");
    }

    /// <summary>
    /// Polls input every frame until a launch sets pressedAction. Jump submits the highlighted
    /// button, Vertical moves the cursor with wrap-around, and Horizontal cycles characters on the
    /// perk screen.
    /// </summary>
    void Update ()
    {
        if(!pressedAction) {
            // On the perk screen, R overwrites the "Saved" count with 9999. In the editor only, Z
            // clears every PlayerPrefs key.
            if(Input.GetKeyDown(KeyCode.R) && CharacterPerksHolder.activeInHierarchy)
                PlayerPrefs.SetInt("Saved", 9999);
            if(Input.GetKeyDown(KeyCode.Z) && Application.isEditor)
                PlayerPrefs.DeleteAll();

            if((MainMenuHolder.activeInHierarchy || OptionsMenuHolder.activeInHierarchy
                || CharacterPerksHolder.activeInHierarchy || SelectStageHolder.activeInHierarchy)) {

                // Jump sends a UI submit event to the highlighted button, the same path a click
                // takes. On the perk screen with an unlocked character, UpgradePerkSystem also
                // runs here, in addition to whatever the button's own submit handler does.
                if(Input.GetButtonDown("Jump")) {
                    ExecuteEvents.Execute(botones[posActualBoton].gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.submitHandler);
                    if(CharacterPerksHolder.activeInHierarchy && characterForCustomization.Unlocked) {
                        UpgradePerkSystem();
                    }
                }


                // Up press: GetButtonDown fires once per press, and the sign of GetAxis gives its
                // direction. The old button gets a pointer-exit and loses its outline and pressed
                // state, the cursor moves, then the new button gets its outline, state and a
                // pointer-enter.
                if(Input.GetButtonDown("Vertical") && Input.GetAxis("Vertical") > 0 && posActualBoton >= 0 )
                {
                    ExecuteEvents.Execute(botones[posActualBoton].gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerExitHandler);
                    if(SelectStageHolder.activeInHierarchy) {
                        StagesOutlines[posActualBoton].SetActive(false);
                    }

                    if(CharacterPerksHolder.activeInHierarchy) {
                        PerksAndSkillsOutlines[posActualBoton].SetActive(false);
                        // SetButton is optional on ButtonTools, so it is null-checked before it is
                        // hidden.
                        if(botones[posActualBoton].GetComponent<ButtonTools>().SetButton != null) {
                            botones[posActualBoton].GetComponent<ButtonTools>().SetButton.SetActive(false);
                        }
                        botones[posActualBoton].GetComponent<ButtonTools>().pressed = false;
                        botones[posActualBoton].GetComponent<ButtonTools>().SetButtonImages();
                    }

                    // Moves up with wrap: with four buttons, index 0 becomes 3, and index 2
                    // becomes 1.
                    if(posActualBoton - 1 >= 0) {
                        posActualBoton--;
                    }else {
                        posActualBoton = botones.Length - 1;
                    }

                    if(SelectStageHolder.activeInHierarchy) {
                        StagesOutlines[posActualBoton].SetActive(true);
                    }
                    if(CharacterPerksHolder.activeInHierarchy)
                    {
                        // On arrival, SetButton is shown only if this button's skill is not the
                        // one stored under "EquipedSkill".
                        if(botones[posActualBoton].GetComponent<ButtonTools>().SetButton != null && PlayerPrefs.GetString("EquipedSkill") != botones[posActualBoton].GetComponent<ButtonTools>().Name) {
                            botones[posActualBoton].GetComponent<ButtonTools>().SetButton.SetActive(true);
                        }

                        PerksAndSkillsOutlines[posActualBoton].SetActive(true);
                        botones[posActualBoton].GetComponent<ButtonTools>().pressed = true;
                        botones[posActualBoton].GetComponent<ButtonTools>().SetButtonImages();
                        // Refreshes skillObtained and the labels for the newly highlighted button,
                        // so a following Jump upgrades the skill now under the cursor.
                        SetUpStats();
                    }

                    // The slider with the same index is selected last, so it ends up holding the
                    // EventSystem selection and takes the next input.
                    if(OptionsMenuHolder.activeInHierarchy) {
                        botones[posActualBoton].Select();
                        SlidersOptions[posActualBoton].Select();
                    }



                    GetComponent<AudioSource>().PlayOneShot(sonidoMover, 2);
                    ExecuteEvents.Execute(botones[posActualBoton].gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerEnterHandler);
                }

                // Down press, mirroring the up branch: the same exit and enter steps around an
                // increment that wraps.
                if(Input.GetButtonDown("Vertical") && Input.GetAxis("Vertical") < 0 && posActualBoton <= botones.Length - 1 )
                {
                    ExecuteEvents.Execute(botones[posActualBoton].gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerExitHandler);

                    if(SelectStageHolder.activeInHierarchy) {
                        StagesOutlines[posActualBoton].SetActive(false);
                    }

                    if(CharacterPerksHolder.activeInHierarchy) {
                        PerksAndSkillsOutlines[posActualBoton].SetActive(false);
                        if(botones[posActualBoton].GetComponent<ButtonTools>().SetButton != null) {
                            botones[posActualBoton].GetComponent<ButtonTools>().SetButton.SetActive(false);
                        }
                        botones[posActualBoton].GetComponent<ButtonTools>().pressed = false;
                        botones[posActualBoton].GetComponent<ButtonTools>().SetButtonImages();
                    }


                    // Moves down with wrap: with four buttons, index 3 becomes 0, and index 1
                    // becomes 2.
                    if(posActualBoton + 1 <= botones.Length - 1) {
                        posActualBoton++;
                    }else {
                        posActualBoton = 0;
                    }

                    if(SelectStageHolder.activeInHierarchy) {
                        StagesOutlines[posActualBoton].SetActive(true);
                    }
                    if(CharacterPerksHolder.activeInHierarchy)
                    {
                        if(botones[posActualBoton].GetComponent<ButtonTools>().SetButton != null && PlayerPrefs.GetString("EquipedSkill") != botones[posActualBoton].GetComponent<ButtonTools>().Name) {
                            botones[posActualBoton].GetComponent<ButtonTools>().SetButton.SetActive(true);
                        }

                        PerksAndSkillsOutlines[posActualBoton].SetActive(true);
                        botones[posActualBoton].GetComponent<ButtonTools>().pressed = true;
                        botones[posActualBoton].GetComponent<ButtonTools>().SetButtonImages();
                        SetUpStats();
                    }

                    if(OptionsMenuHolder.activeInHierarchy) {
                        botones[posActualBoton].Select();
                        SlidersOptions[posActualBoton].Select();
                    }

                    GetComponent<AudioSource>().PlayOneShot(sonidoMover, 2);
                    ExecuteEvents.Execute(botones[posActualBoton].gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerEnterHandler);
                }

                // Left and right act only on the perk screen, where they switch the shown
                // character instead of moving the cursor.
                if(Input.GetButtonDown("Horizontal") && Input.GetAxis("Horizontal") > 0 && CharacterPerksHolder.activeInHierarchy)
                {
                    TouchForward();
                    GetComponent<AudioSource>().PlayOneShot(sonidoMover, 1);
                }

                if(Input.GetButtonDown("Horizontal") && Input.GetAxis("Horizontal") < 0 && CharacterPerksHolder.activeInHierarchy)
                {

                    TouchPrevious();
                    GetComponent<AudioSource>().PlayOneShot(sonidoMover, 1);


                }
            }
        }
	}

    /// <summary>
    /// Shows the previous character, wrapping from the first to the last. It clears the current
    /// button's pressed state, loads the new character, resets the cursor to button 0 and refreshes
    /// the stats.
    /// </summary>
    public void TouchPrevious()
    {
        if(CharacterPerksHolder.activeInHierarchy)
        {
            // Setting the index to Length lets the decrement below land on the last entry: with
            // three names, 0 becomes 3 and then 2.
            if(characterSelected == 0)
            {
                characterSelected = CharacterNames.Length;
            }

            // The pressed flag and SetButton are cleared on the old cursor position before
            // ResetToStartSelection moves the cursor, otherwise they would stay lit on a button
            // that is no longer highlighted.
            botones[posActualBoton].GetComponent<ButtonTools>().pressed = false;
            if(botones[posActualBoton].GetComponent<ButtonTools>().SetButton != null) {
                botones[posActualBoton].GetComponent<ButtonTools>().SetButton.SetActive(false);
            }

            botones[posActualBoton].GetComponent<ButtonTools>().SetButtonImages();


            characterSelected--;
            // Loads the chosen character's data and animator. ResetToStartSelection follows, so
            // the stats describe button 0 of the new character.
            characterForCustomization.RetrieveAllStuff(CharacterNames[characterSelected], characterAnimations[characterSelected]);
            ResetToStartSelection();



            SetUpStats();

            // Only unlocked characters are saved as the equipped hero. Browsing onto a locked one
            // leaves "HeroSelected" and "PlayerEquiped" at the last unlocked choice.
            if(characterForCustomization.Unlocked) {
                Debug.Log("Player Equiped is :" + characterForCustomization.Name);
                PlayerPrefs.SetInt("HeroSelected", characterSelected);
                PlayerPrefs.SetString("PlayerEquiped", characterForCustomization.Name);

            }


        }

    }

    /// <summary>
    /// Starts an arcade run on the highlighted stage. A non-interactable stage button only logs.
    /// The stage name is written to "StageSelected" before the pressedAction check, so a later call
    /// can still overwrite it after a launch has begun.
    /// </summary>
    public void StartArcadeGame() {

        if(botones[posActualBoton].IsInteractable()) {
            PlayerPrefs.SetString("StageSelected", botones[posActualBoton].name);

            if(!pressedAction) {
                StartCoroutine(ChallengeMode());
                GetComponent<AudioSource>().Stop();
                GetComponent<AudioSource>().PlayOneShot(sonidoEmpezar, 2f);
                animadorFader.gameObject.SetActive(true);
                animadorFader.Play("transicionMenu", 0);
                pressedAction = true;
            }
        }else {
            Debug.Log("Can't execute the game");
        }



    }

    /// <summary>
    /// Launches the tutorial scene with the same fade and sound as the other launches. It does not
    /// consult pressedAction, but it sets it, so Update input stops afterwards.
    /// </summary>
    public void StartTutorial() {
        StartCoroutine(TutorialMode());
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().PlayOneShot(sonidoEmpezar, 2f);
        animadorFader.gameObject.SetActive(true);
        animadorFader.Play("transicionMenu", 0);
        pressedAction = true;

    }


    /// <summary>
    /// Waits 2.5 seconds, then loads the arcade scene. The chosen stage is passed only through the
    /// "StageSelected" key.
    /// </summary>
    IEnumerator ChallengeMode() {
        yield return new WaitForSeconds(2.5f);
        Application.LoadLevel("SuperHelmetsLevel_Arcade");
    }

    /// <summary>
    /// Waits 2.5 seconds, then loads the tutorial scene.
    /// </summary>
    IEnumerator TutorialMode() {
        yield return new WaitForSeconds(2.5f);
        Application.LoadLevel("VR_HelmetsLevel");
    }

    /// <summary>
    /// Shows the next character, wrapping from the last to the first, with the same clean-up,
    /// reload, cursor reset and unlocked-only save as TouchPrevious.
    /// </summary>
    public void TouchForward()
    {
        if(CharacterPerksHolder.activeInHierarchy)
        {

            botones[posActualBoton].GetComponent<ButtonTools>().pressed = false;
            if(botones[posActualBoton].GetComponent<ButtonTools>().SetButton != null) {
                botones[posActualBoton].GetComponent<ButtonTools>().SetButton.SetActive(false);
            }

            botones[posActualBoton].GetComponent<ButtonTools>().SetButtonImages();

            // Setting the index to -1 lets the increment land on 0: with three names, index 2
            // becomes -1 and then 0.
            if(characterSelected == CharacterNames.Length - 1)
            {
                characterSelected = -1;
            }

            characterSelected++;
            characterForCustomization.RetrieveAllStuff(CharacterNames[characterSelected], characterAnimations[characterSelected]);
            ResetToStartSelection();
            SetUpStats();


            if(characterForCustomization.Unlocked) {
                Debug.Log("Player Equiped is :" + characterForCustomization.Name);
                PlayerPrefs.SetInt("HeroSelected", characterSelected);
                PlayerPrefs.SetString("PlayerEquiped", characterForCustomization.Name);
            }

        }


    }

    /// <summary>
    /// Keyboard upgrade path, called from Update after Jump. Both upgrade methods receive the same
    /// "Saved" count, but their skill names do not overlap and each uses a single else-if chain, so
    /// at most one level is bought per call. SetUpStats then redraws the cost against the new
    /// count.
    /// </summary>
    public void UpgradePerkSystem()
    {
        int workers = PlayerPrefs.GetInt("Saved");//take the amount of workers
        UpgradePerkSystem(workers);
        UpgradeSkillSystem(workers);
        SetUpStats();
    }


    /// <summary>
    /// Touch upgrade path: it buys only when the highlighted button is already marked pressed and
    /// the character is unlocked. A first tap that goes through ActivateBtn only marks the button,
    /// and a second tap buys. The stats refresh either way.
    /// </summary>
    public void TouchUpgradeSystem()
    {

       if(botones[posActualBoton].GetComponent<ButtonTools>().pressed) {
            if(characterForCustomization.Unlocked) {
                int workers = PlayerPrefs.GetInt("Saved");//take the amount of workers
                UpgradePerkSystem(workers);
                UpgradeSkillSystem(workers);
            }
        } 
        SetUpStats();
    }

    /// <summary>
    /// Moves the cursor to a tapped button. On the stage screen it swaps the outline. On the perk
    /// screen it only clears the old button's outline, SetButton and pressed state, leaving
    /// ActivateBtn to light the new one. Tapping the highlighted button changes nothing.
    /// </summary>
    public void TouchSelectionSystem(int index){

       //hacer se apague anterior y se prenda este
        if(index != posActualBoton) {

            if(SelectStageHolder.activeInHierarchy && posActualBoton != index) {
                StagesOutlines[posActualBoton].SetActive(false);
            }
            if(CharacterPerksHolder.activeInHierarchy && posActualBoton != index) {
                PerksAndSkillsOutlines[posActualBoton].SetActive(false);
                if(botones[posActualBoton].GetComponent<ButtonTools>().SetButton != null) {
                    botones[posActualBoton].GetComponent<ButtonTools>().SetButton.SetActive(false);
                }
                botones[posActualBoton].GetComponent<ButtonTools>().pressed = false;
                botones[posActualBoton].GetComponent<ButtonTools>().SetButtonImages();
            }

            posActualBoton = index;

            if(SelectStageHolder.activeInHierarchy && posActualBoton == index) {
                StagesOutlines[posActualBoton].SetActive(true);
            }

        }


    }

    /// <summary>
    /// Marks the highlighted button pressed, shows its SetButton unless that skill is the equipped
    /// one, lights its outline and refreshes the stats. If the button is already pressed it does
    /// nothing, which keeps the first tap from also buying.
    /// </summary>
    public void ActivateBtn(int index) {
        if(!botones[posActualBoton].GetComponent<ButtonTools>().pressed) {

            if(botones[posActualBoton].GetComponent<ButtonTools>().SetButton != null && PlayerPrefs.GetString("EquipedSkill") != botones[posActualBoton].GetComponent<ButtonTools>().Name) {
                botones[posActualBoton].GetComponent<ButtonTools>().SetButton.SetActive(true);
            }

            botones[posActualBoton].GetComponent<ButtonTools>().pressed = true;
            botones[posActualBoton].GetComponent<ButtonTools>().SetButtonImages();
            PerksAndSkillsOutlines[posActualBoton].SetActive(true);
            SetUpStats();
        }

    }


    /// <summary>
    /// Moves the cursor to button 0. On the stage or perk screen it turns off the old outline and
    /// turns on outline 0, and on the perk screen it also refreshes the stats for button 0.
    /// </summary>
    public void ResetToStartSelection() {

        if(SelectStageHolder.activeInHierarchy && posActualBoton != 0) {
            StagesOutlines[posActualBoton].SetActive(false);
        }
        if(CharacterPerksHolder.activeInHierarchy && posActualBoton != 0) {
            PerksAndSkillsOutlines[posActualBoton].SetActive(false);
        }
        posActualBoton = 0;
        if(SelectStageHolder.activeInHierarchy && posActualBoton == 0) {
            StagesOutlines[posActualBoton].SetActive(true);
        }
        if(CharacterPerksHolder.activeInHierarchy && posActualBoton == 0) {
            PerksAndSkillsOutlines[posActualBoton].SetActive(true);
            SetUpStats();
        }





    }

    /// <summary>
    /// Only the "SFX" source is stored, under "SFXVolume". Any other source string is ignored here,
    /// and music volume is only read, in Start.
    /// </summary>
    public void SetVolume(string source,float value){
        if(source == "SFX") {
            PlayerPrefs.SetFloat("SFXVolume", value);
        }
    }

    /// <summary>
    /// Opens the story sub-menu. Button 0 is enabled and focused only when a saved stage exists.
    /// Otherwise it is disabled and the cursor starts on index 1, so StoryMenuButtons needs at
    /// least two entries.
    /// </summary>
    public void ToStoryMenu(){
        ArcadeChilds.SetActive(false);
        StoryChilds.SetActive(true);
        OptionsChilds.SetActive(false);
        MainMenu.SetActive(false);
        botones = StoryMenuButtons;
        if(continueStage != string.Empty) { 
            posActualBoton = 0;
            botones[0].interactable = true;
        }else {
            posActualBoton = 1;
            botones[0].interactable = false;
        }

        Debug.Log("Going To the Story Menu");
    }

    /// <summary>
    /// Starts a new story game with the guarded fade-and-load pattern. It does not clear
    /// "SavedStage".
    /// </summary>
    public void NewGame() {
        if(!pressedAction)
        {
            StartCoroutine(NewGameMode());
            GetComponent<AudioSource>().Stop();
            GetComponent<AudioSource>().PlayOneShot(sonidoEmpezar, 2f);
            animadorFader.gameObject.SetActive(true);
            animadorFader.Play("transicionMenu", 0);
            pressedAction = true;
        }

    }

    /// <summary>
    /// Waits 2.5 seconds, then loads the first story stage scene by name.
    /// </summary>
    IEnumerator NewGameMode()
    {
        yield return new WaitForSeconds(2.5f);
        Application.LoadLevel("SuperHelmetsLevel_Story Stage1");
    }
    /// <summary>
    /// Each sub-menu switch hides the sibling sub-panels and MainMenu, makes the matching button
    /// array current and puts the cursor on index 0.
    /// </summary>
    public void ToArcadeMenu(){
        ArcadeChilds.SetActive(true);
        StoryChilds.SetActive(false);
        OptionsChilds.SetActive(false);
        MainMenu.SetActive(false);
        botones = ArcadeMenuButtons;
        posActualBoton = 0;
        Debug.Log("Going To the Arcade Menu");
    }

    public void ToLanguageMenu(){
        ArcadeChilds.SetActive(false);
        StoryChilds.SetActive(false);
        OptionsChilds.SetActive(false);
        LanguageChilds.SetActive(true);
        MainMenu.SetActive(false);
        botones = LanguageButtons;
        posActualBoton = 0;
        Debug.Log("Going Language Buttons");
    }

    public void ToOptionsMenu(){
        ArcadeChilds.SetActive(false);
        StoryChilds.SetActive(false);
        OptionsChilds.SetActive(true);
        MainMenu.SetActive(false);
        MoreOptions.SetActive(false);
        botones = OptionsMenuButtons;
        posActualBoton = 0;
        Debug.Log("Going To the Options Menu");
    }


    /// <summary>
    /// Shows MoreOptions in place of the options sub-panel. ToOptionsMenu hides MoreOptions again
    /// on the way back.
    /// </summary>
    public void ToMoreOptionsMenu() {
        ArcadeChilds.SetActive(false);
        StoryChilds.SetActive(false);
        OptionsChilds.SetActive(false);
        MoreOptions.SetActive(true);
        MainMenu.SetActive(false);
        botones = moreOptionsButtons;
        posActualBoton = 0;
        Debug.Log("Going To the Options Menu");
    }

    /// <summary>
    /// Switches the top-level panel to the volume screen and selects slider 0 at once, so it takes
    /// input before any cursor move.
    /// </summary>
    public void ToVolumeMenu() {
        MainMenuHolder.SetActive(false);
        CharacterPerksHolder.SetActive(false);
        SelectStageHolder.SetActive(false);
        OptionsMenuHolder.SetActive(true);
        MoreOptions.SetActive(false);
        botones = VolumeOptions;
        posActualBoton = 0;
        SlidersOptions[posActualBoton].Select();
        Debug.Log("Going To the Volume Menu");

    }

    /// <summary>
    /// Returns from any screen: turns off every panel and sub-panel except MainMenuHolder and
    /// MainMenu, then restores the main button array with the cursor on index 0.
    /// </summary>
    public void ToMenu(){
        CharacterPerksHolder.SetActive(false);
        OptionsMenuHolder.SetActive(false);
        SelectStageHolder.SetActive(false);
        MainMenuHolder.SetActive(true);
        ArcadeChilds.SetActive(false);
        StoryChilds.SetActive(false);
        OptionsChilds.SetActive(false);
        LanguageChilds.SetActive(false);
        MoreOptions.SetActive(false);
        MainMenu.SetActive(true);
        botones = MainMenuButtons;
        posActualBoton = 0;
        Debug.Log("Going To the Main Menu");
    }

    /// <summary>
    /// Starts the infinite mode with the same guarded fade-and-load pattern.
    /// </summary>
    public void ToClassicMode(){
        if(!pressedAction) {
            StartCoroutine(ClassicModeInfinite());
            GetComponent<AudioSource>().Stop();
            GetComponent<AudioSource>().PlayOneShot(sonidoEmpezar, 2f);
            animadorFader.gameObject.SetActive(true);
            animadorFader.Play("transicionMenu", 0);
            pressedAction = true;
        }
    }

    /// <summary>
    /// Waits 2.5 seconds, then loads the infinite level scene.
    /// </summary>
    IEnumerator ClassicModeInfinite() {
        yield return new WaitForSeconds(2.5f);
        Application.LoadLevel("SuperHelmetsLevel_Infinite");
    }

    /// <summary>
    /// Opens the stage screen. SetDifficulty re-applies the remembered difficulty, so its label is
    /// highlighted and its PlayerPrefs keys are rewritten before any stage is chosen.
    /// </summary>
    public void SelectStageAndDifficulty() {
        botones = Stages;
        SetDifficulty(DifficultySelected);
        MainMenuHolder.SetActive(false);
        CharacterPerksHolder.SetActive(false);
        SelectStageHolder.SetActive(true);
        posActualBoton = 0;
    }

    /// <summary>
    /// Only "ES" and "EN" switch the language. Afterwards every button in the current array
    /// refreshes its text, so each needs a LangStringObtainer, or GetComponent returns null and the
    /// loop throws.
    /// </summary>
    public void SetLanguage(string lang) {
        if(lang == "ES") {
            Language.SwitchLanguage("ES");
        }else if(lang == "EN") {
            Language.SwitchLanguage("EN");
        }

        foreach(Button btn in botones) {
            btn.GetComponent<LangStringObtainer>().RefreshLanguageNow();
        }

    }

    /// <summary>
    /// The default applies while no "Difficulty" value is stored.
    /// </summary>
    public string DifficultySelected = "Easy";
    /// <summary>
    /// Loaded from "PlayerEquiped" and "HeroSelected" in Start and again in SelectCharacter.
    /// heroSelected indexes CharacterNames when the perk screen opens.
    /// </summary>
    string heroNameEquiped;
    int heroSelected;

    /// <summary>
    /// Opens the perk screen only once "ArcadeTooltipHidden" is 1. Otherwise it shows the tooltip
    /// canvas and stays on the current screen.
    /// </summary>
    public void SelectCharacter(){
        if(PlayerPrefs.GetInt("ArcadeTooltipHidden") == 1) { 
            botones = PerksAndSkills;
            heroSelected = PlayerPrefs.GetInt("HeroSelected");
            characterSelected = heroSelected;
            heroNameEquiped = PlayerPrefs.GetString("PlayerEquiped");

            // With no equipped skill, the four skill buttons start disabled. SetUpStats re-enables
            // each one whose level is above zero for an unlocked character, and it never disables
            // them again.
            if(PlayerPrefs.GetString("EquipedSkill") == "None") {
                botones[0].interactable = false;
                botones[3].interactable = false;
                botones[6].interactable = false;
                botones[9].interactable = false;
            }else if(PlayerPrefs.GetString("EquipedSkill") == botones[posActualBoton].GetComponent<ButtonTools>().Name) {
                botones[0].interactable = true;
                botones[0].GetComponent<ButtonTools>().SetButton.SetActive(false);
            }


            MainMenuHolder.SetActive(false);
            SelectStageHolder.SetActive(false);
            CharacterPerksHolder.SetActive(true);
            // The cursor is reset to 0 before SetUpStats, so the labels describe the first perk
            // button of the stored hero.
            characterForCustomization.InitAllStuff(CharacterNames[heroSelected],heroSelected);
            posActualBoton = 0;
            SetUpStats();
        }else {
            CanvasTooltip.SetActive(true);
        }
    }

    /// <summary>
    /// Highlights the matching label, stores the name under "Difficulty" and mirrors it in
    /// DifficultySelected. An unmatched string changes nothing.
    /// </summary>
    public void SetDifficulty(string dif) {
        if(dif == "Easy") {
            EasyButton.GetComponent<Text>().color = Color.yellow;
            MediumButton.GetComponent<Text>().color = Color.white;
            HardButton.GetComponent<Text>().color = Color.white;
            HellButton.GetComponent<Text>().color = Color.white;
            PlayerPrefs.SetString("Difficulty", "Easy");
            // Only Easy (2000) and Normal (15000) write "MetersToRun". Hard and Hell leave
            // whatever value was stored before.
            PlayerPrefs.SetInt("MetersToRun", 2000);

            DifficultySelected = "Easy";

        }

        if(dif == "Normal") {
            EasyButton.GetComponent<Text>().color = Color.white;
            MediumButton.GetComponent<Text>().color = Color.yellow;
            HardButton.GetComponent<Text>().color = Color.white;
            HellButton.GetComponent<Text>().color = Color.white;
            PlayerPrefs.SetString("Difficulty", "Normal");
            PlayerPrefs.SetInt("MetersToRun", 15000);

            DifficultySelected = "Normal";
        }

        if(dif == "Hard") {
            EasyButton.GetComponent<Text>().color = Color.white;
            MediumButton.GetComponent<Text>().color = Color.white;
            HardButton.GetComponent<Text>().color = Color.yellow;
            HellButton.GetComponent<Text>().color = Color.white;
            PlayerPrefs.SetString("Difficulty", "Hard");
            DifficultySelected = "Hard";
        }
        if(dif == "Hell") {
            EasyButton.GetComponent<Text>().color = Color.white;
            MediumButton.GetComponent<Text>().color = Color.white;
            HardButton.GetComponent<Text>().color = Color.white;
            HellButton.GetComponent<Text>().color = Color.yellow;
            PlayerPrefs.SetString("Difficulty", "Hell");
            DifficultySelected = "Hell";
        }
    }

    public void SetUpName(){

        NameLabel.text = characterForCustomization.Name;
    }

    /// <summary>
    /// Refreshes the perk screen. It finds the skill record by the ButtonTools Name of the
    /// highlighted button, shows its localized title and description, updates the cost and prompt
    /// labels, then redraws all twelve level bars from characterForCustomization. The bars are read
    /// from PerksAndSkills directly, so they update whichever array botones holds.
    /// </summary>
    void SetUpStats(){
        NameLabel.text = characterForCustomization.Name;

        GDEDataManager.DataDictionary.TryGetCustom(botones[posActualBoton].GetComponent<ButtonTools>().Name, out skillObtained);

        // Lang_Name and Description are used as keys into the "MainMenu" section of Language, not
        // as display text.
        PerkTitleLabel.text = Language.Get(skillObtained.Lang_Name, "MainMenu");
        DescriptionLabel.text = Language.Get(skillObtained.Description, "MainMenu");



        CalculateCostOfPerks();

        // Each skill button becomes interactable once its level is above zero and the character is
        // unlocked. The bar fill comes from CalculateLevel.
        PerksAndSkills[0].GetComponent<ButtonTools>().slider.fillAmount = CalculateLevel(characterForCustomization.MakeItRainLvl);
        if(characterForCustomization.MakeItRainLvl > 0 && characterForCustomization.Unlocked) {
            PerksAndSkills[0].interactable = true;
        }
        PerksAndSkills[3].GetComponent<ButtonTools>().slider.fillAmount = CalculateLevel(characterForCustomization.InfiniteEnergyLvl);
        if(characterForCustomization.InfiniteEnergyLvl > 0 && characterForCustomization.Unlocked) {
            PerksAndSkills[3].interactable = true;
        }
        PerksAndSkills[6].GetComponent<ButtonTools>().slider.fillAmount = CalculateLevel(characterForCustomization.EnergyIsLifeLvl);
        if(characterForCustomization.EnergyIsLifeLvl > 0 && characterForCustomization.Unlocked) {
            PerksAndSkills[6].interactable = true;
        }
        PerksAndSkills[9].GetComponent<ButtonTools>().slider.fillAmount = CalculateLevel(characterForCustomization.HumanResourcesLvl);
        if(characterForCustomization.HumanResourcesLvl > 0 && characterForCustomization.Unlocked) {
            PerksAndSkills[9].interactable = true;
        }
        PerksAndSkills[1].GetComponent<ButtonTools>().slider.fillAmount = CalculateLevel( characterForCustomization.AccelLevel);
        PerksAndSkills[2].GetComponent<ButtonTools>().slider.fillAmount = CalculateLevel(characterForCustomization.EnergySpawnLvl);
        PerksAndSkills[4].GetComponent<ButtonTools>().slider.fillAmount = CalculateLevel(characterForCustomization.RecoveryLevel);
        PerksAndSkills[5].GetComponent<ButtonTools>().slider.fillAmount = CalculateLevel(characterForCustomization.HelmetSpawnLvl);
        PerksAndSkills[7].GetComponent<ButtonTools>().slider.fillAmount = CalculateLevel(characterForCustomization.JumpStrLvl);
        PerksAndSkills[8].GetComponent<ButtonTools>().slider.fillAmount = CalculateLevel(characterForCustomization.HeavyArmorSpawnLvl);
        PerksAndSkills[10].GetComponent<ButtonTools>().slider.fillAmount = CalculateLevel(characterForCustomization.SlideRecoveryLvl);
        PerksAndSkills[11].GetComponent<ButtonTools>().slider.fillAmount = CalculateLevel(characterForCustomization.ShroomSpawnLvl);


    }

    /// <summary>
    /// Chooses the prompt under the cost. A locked character always gets UNLOCK_CHAR_FIRST. Make it
    /// Rain shows the unlock prompt only at level 0. Infinite Energy, Energy is Life and Human
    /// Resources show it at every level. All other perks get the plain press-again prompt.
    /// </summary>
    void SetTextForPerkInfo(int lvl,string skillName){
        if(characterForCustomization.Unlocked) { 
            if((lvl == 0 && skillObtained.Name == "Make it Rain") ||
                (skillObtained.Name == "Infinite Energy" ||
                skillObtained.Name == "Energy is Life" ||
                skillObtained.Name == "Human Resources")) {

                UpgradeUnlockLabel.text = Language.Get("PRESS_AGAIN_UNLOCK", "MainMenu");//"Press Again to Unlock";
            }else {
                UpgradeUnlockLabel.text = Language.Get("PRESS_AGAIN", "MainMenu");//"Press Again to Upgrade";
            }
        }else {
            UpgradeUnlockLabel.text = Language.Get("UNLOCK_CHAR_FIRST", "MainMenu");
        }
    }

    /// <summary>
    /// Maps skillObtained.Name to the matching level property, then fills the cost label and the
    /// prompt for that level. A name that matches no branch leaves both labels as they were.
    /// </summary>
    void CalculateCostOfPerks(){

        if(skillObtained.Name == "Make it Rain") {
            int lvl = characterForCustomization.MakeItRainLvl;
            SetCost(lvl);
            SetTextForPerkInfo(lvl, skillObtained.Name);
        } else if(skillObtained.Name == "Infinite Energy") {
            int lvl = characterForCustomization.InfiniteEnergyLvl;
            SetCost(lvl);
            SetTextForPerkInfo(lvl, skillObtained.Name);
        } else if(skillObtained.Name == "Energy is Life") {
            int lvl = characterForCustomization.EnergyIsLifeLvl;
            SetCost(lvl);
            SetTextForPerkInfo(lvl, skillObtained.Name);
        }else if(skillObtained.Name == "Human Resources") {
            int lvl = characterForCustomization.HumanResourcesLvl;
            SetCost(lvl);
            SetTextForPerkInfo(lvl, skillObtained.Name);
        } else if(skillObtained.Name== "Acceleration") {
            int lvl = characterForCustomization.AccelLevel;
            SetCost(lvl);
            SetTextForPerkInfo(lvl, skillObtained.Name);
        } else if(skillObtained.Name == "Recovery") {
            int lvl = characterForCustomization.RecoveryLevel;
            SetCost(lvl);
            SetTextForPerkInfo(lvl, skillObtained.Name);
        } else if(skillObtained.Name == "Jump Strength") {
            int lvl = characterForCustomization.JumpStrLvl;
            SetCost(lvl);
            SetTextForPerkInfo(lvl, skillObtained.Name);
        } else if(skillObtained.Name == "Slide Recovery") {
            int lvl = characterForCustomization.SlideRecoveryLvl;
            SetCost(lvl);
            SetTextForPerkInfo(lvl, skillObtained.Name);
        }else if(skillObtained.Name == "Energy Spawn Ratio") {
        int lvl = characterForCustomization.EnergySpawnLvl;
        SetCost(lvl);
        SetTextForPerkInfo(lvl, skillObtained.Name);
    }else if(skillObtained.Name == "Helmet Spawn Ratio") {
            int lvl = characterForCustomization.HelmetSpawnLvl;
             SetCost(lvl);
            SetTextForPerkInfo(lvl, skillObtained.Name);
    } else if(skillObtained.Name == "Heavy Armor Spawn Ratio") {
            int lvl = characterForCustomization.HeavyArmorSpawnLvl;
            SetCost(lvl);
            SetTextForPerkInfo(lvl, skillObtained.Name);
        }else if(skillObtained.Name == "Shroom Spawn Ratio") {
            int lvl = characterForCustomization.ShroomSpawnLvl;
            SetCost(lvl);
            SetTextForPerkInfo(lvl, skillObtained.Name);
        }
    }

    /// <summary>
    /// Shows the next level's cost against the "Saved" count, in red rich text when it cannot be
    /// afforded. At level 2 with CostLvl3 = 300 and 250 saved, the label reads
    /// "&lt;color=red&gt;300&lt;/color&gt;/250".
    /// </summary>
    void SetCost(int lvl) {
        int current = PlayerPrefs.GetInt("Saved");
        if(lvl == 0) {
            if(skillObtained.CostLvl1 <= current) {
                CostLabel.text = skillObtained.CostLvl1.ToString() + "/" + current;
            }else {
                CostLabel.text = "<color=red>" + skillObtained.CostLvl1.ToString() + "</color>/" + current;
            }
        }else if(lvl == 1) {
            if(skillObtained.CostLvl2 <= current) {
                CostLabel.text = skillObtained.CostLvl2.ToString() + "/" + current;
            }else {
                CostLabel.text = "<color=red>"+ skillObtained.CostLvl2.ToString() + "</color>/" + current;
            }
        }else if(lvl == 2) {
            if(skillObtained.CostLvl3 <= current) {
                CostLabel.text = skillObtained.CostLvl3.ToString() + "/" + current;
            }else {
                CostLabel.text = "<color=red>" + skillObtained.CostLvl3.ToString() + "</color>/" + current;
            }
        }
        else if(lvl == 3 && skillObtained.Name != "Energy is Life" && skillObtained.Name != "Human Resources") {
            if(skillObtained.CostLvl4 <= current) {
                CostLabel.text = skillObtained.CostLvl4.ToString() + "/" + current;
            }else {
                CostLabel.text = "<color=red>" + skillObtained.CostLvl4.ToString() + "</color>/" + current;
            }
        }else if(lvl == 4 && skillObtained.Name != "Energy is Life" && skillObtained.Name != "Human Resources") {
            if(skillObtained.CostLvl5 <= current) {
                CostLabel.text = skillObtained.CostLvl5.ToString() + "/" + current;
            }else {
                CostLabel.text = "<color=red>" + skillObtained.CostLvl5.ToString() + "</color>/" + current;
            }
        }else if(lvl>= skillObtained.MaxLevel){
            CostLabel.text = "<color=red>MAX</color>/" + PlayerPrefs.GetInt("Saved");
        }
    }

    /// <summary>
    /// Converts a level from 0 to 5 into a bar fill in steps of 0.2, so level 3 gives 0.6 and level
    /// 5 fills the bar. Any other value, negative or above 5, gives 0.
    /// </summary>
    float CalculateLevel(int lvl)
    {
        if(lvl == 0) {
            return 0;
        }else if(lvl == 1) {
            return 0.2f;
        }else if(lvl == 2) {
            return 0.4f;
        }else if(lvl == 3) {
            return 0.6f;
        }else if(lvl == 4) {
            return 0.8f;
        }else if(lvl == 5) {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Buys one level of the highlighted perk when affordable. The else-if chain picks the branch
    /// for the current level, compares the next level's cost with the passed count, writes the
    /// remainder back to "Saved" and calls LevelUp with that perk's key. With AccelLevel 1,
    /// CostLvl2 = 150 and 200 saved, "Saved" becomes 50. At level 5 or with too little saved,
    /// nothing changes.
    /// </summary>
    void UpgradePerkSystem(int workers)
    {

        if(skillObtained.Name == "Acceleration") {

            if(characterForCustomization.AccelLevel == 0 && workers >= skillObtained.CostLvl1) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl1);
                characterForCustomization.LevelUp("AccelerationLevel");
            } else if(characterForCustomization.AccelLevel == 1 && workers >= skillObtained.CostLvl2) {//si estoy en nivel 1 y tengo suficientes helmets
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl2);
                characterForCustomization.LevelUp("AccelerationLevel");
            } else if(characterForCustomization.AccelLevel == 2 && workers >= skillObtained.CostLvl3) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl3);
                characterForCustomization.LevelUp("AccelerationLevel");
            } else if(characterForCustomization.AccelLevel == 3 && workers >= skillObtained.CostLvl4) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl4);
                characterForCustomization.LevelUp("AccelerationLevel");
            } else if(characterForCustomization.AccelLevel == 4 && workers >= skillObtained.CostLvl5) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl5);
                characterForCustomization.LevelUp("AccelerationLevel");
            }

        }else if(skillObtained.Name == "Recovery") {

            // Recovery follows the same five-step chain, leveling the "RecoveryLevel" key.
            if(characterForCustomization.RecoveryLevel == 0 && workers >= skillObtained.CostLvl1) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl1);
                characterForCustomization.LevelUp("RecoveryLevel");
            } else if(characterForCustomization.RecoveryLevel == 1 && workers >= skillObtained.CostLvl2) {//si estoy en nivel 1 y tengo suficientes helmets
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl2);
                characterForCustomization.LevelUp("RecoveryLevel");
            } else if(characterForCustomization.RecoveryLevel == 2 && workers >= skillObtained.CostLvl3) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl3);
                characterForCustomization.LevelUp("RecoveryLevel");
            } else if(characterForCustomization.RecoveryLevel == 3 && workers >= skillObtained.CostLvl4) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl4);
                characterForCustomization.LevelUp("RecoveryLevel");
            } else if(characterForCustomization.RecoveryLevel == 4 && workers >= skillObtained.CostLvl5) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl5);
                characterForCustomization.LevelUp("RecoveryLevel");
            }
        }else if(skillObtained.Name == "Jump Strength") {

            // Jump Strength follows the same five-step chain, leveling the "JumpStrLevel" key.
            if(characterForCustomization.JumpStrLvl == 0 && workers >= skillObtained.CostLvl1) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl1);
                characterForCustomization.LevelUp("JumpStrLevel");
            } else if(characterForCustomization.JumpStrLvl == 1 && workers >= skillObtained.CostLvl2) {//si estoy en nivel 1 y tengo suficientes helmets
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl2);
                characterForCustomization.LevelUp("JumpStrLevel");
            } else if(characterForCustomization.JumpStrLvl == 2 && workers >= skillObtained.CostLvl3) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl3);
                characterForCustomization.LevelUp("JumpStrLevel");
            } else if(characterForCustomization.JumpStrLvl == 3 && workers >= skillObtained.CostLvl4) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl4);
                characterForCustomization.LevelUp("JumpStrLevel");
            } else if(characterForCustomization.JumpStrLvl == 4 && workers >= skillObtained.CostLvl5) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl5);
                characterForCustomization.LevelUp("JumpStrLevel");
            }
        } else if(skillObtained.Name == "Slide Recovery") {
            
            // Slide Recovery follows the same five-step chain, leveling the "SlideRecoveryLevel"
            // key.
            if(characterForCustomization.SlideRecoveryLvl == 0 && workers >= skillObtained.CostLvl1) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl1);
                characterForCustomization.LevelUp("SlideRecoveryLevel");
            } else if(characterForCustomization.SlideRecoveryLvl == 1 && workers >= skillObtained.CostLvl2) {//si estoy en nivel 1 y tengo suficientes helmets
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl2);
                characterForCustomization.LevelUp("SlideRecoveryLevel");
            } else if(characterForCustomization.SlideRecoveryLvl == 2 && workers >= skillObtained.CostLvl3) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl3);
                characterForCustomization.LevelUp("SlideRecoveryLevel");
            } else if(characterForCustomization.SlideRecoveryLvl == 3 && workers >= skillObtained.CostLvl4) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl4);
                characterForCustomization.LevelUp("SlideRecoveryLevel");
            } else if(characterForCustomization.SlideRecoveryLvl == 4 && workers >= skillObtained.CostLvl5) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl5);
                characterForCustomization.LevelUp("SlideRecoveryLevel");
            }

        } else if(skillObtained.Name == "Energy Spawn Ratio") {
            // The spawn-ratio perks from here down use the same chain, each with its own LevelUp
            // key.
            if(characterForCustomization.EnergySpawnLvl == 0 && workers >= skillObtained.CostLvl1) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl1);
                characterForCustomization.LevelUp("EnergySpawnLevel");
            }
            else if(characterForCustomization.EnergySpawnLvl == 1 && workers >= skillObtained.CostLvl2) {//si estoy en nivel 1 y tengo suficientes helmets
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl2);
                characterForCustomization.LevelUp("EnergySpawnLevel");
            } else if(characterForCustomization.EnergySpawnLvl == 2 && workers >= skillObtained.CostLvl3) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl3);
                characterForCustomization.LevelUp("EnergySpawnLevel");
            } else if(characterForCustomization.EnergySpawnLvl == 3 && workers >= skillObtained.CostLvl4) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl4);
                characterForCustomization.LevelUp("EnergySpawnLevel");
            } else if(characterForCustomization.EnergySpawnLvl == 4 && workers >= skillObtained.CostLvl5) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl5);
                characterForCustomization.LevelUp("EnergySpawnLevel");
            }
        } else if(skillObtained.Name == "Helmet Spawn Ratio") {
            if(characterForCustomization.HelmetSpawnLvl == 0 && workers >= skillObtained.CostLvl1) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl1);
                characterForCustomization.LevelUp("HelmetSpawnLevel");
            } else if(characterForCustomization.HelmetSpawnLvl == 1 && workers >= skillObtained.CostLvl2) {//si estoy en nivel 1 y tengo suficientes helmets
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl2);
                characterForCustomization.LevelUp("HelmetSpawnLevel");
            } else if(characterForCustomization.HelmetSpawnLvl == 2 && workers >= skillObtained.CostLvl3) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl3);
                characterForCustomization.LevelUp("HelmetSpawnLevel");
            } else if(characterForCustomization.HelmetSpawnLvl == 3 && workers >= skillObtained.CostLvl4) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl4);
                characterForCustomization.LevelUp("HelmetSpawnLevel");
            } else if(characterForCustomization.HelmetSpawnLvl == 4 && workers >= skillObtained.CostLvl5) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl5);
                characterForCustomization.LevelUp("HelmetSpawnLevel");
            }
        } else if(skillObtained.Name == "Heavy Armor Spawn Ratio") {
            if(characterForCustomization.HeavyArmorSpawnLvl == 0 && workers >= skillObtained.CostLvl1) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl1);
                characterForCustomization.LevelUp("HeavyArmorSpawnLevel");
            } else if(characterForCustomization.HeavyArmorSpawnLvl == 1 && workers >= skillObtained.CostLvl2) {//si estoy en nivel 1 y tengo suficientes helmets
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl2);
                characterForCustomization.LevelUp("HeavyArmorSpawnLevel");
            } else if(characterForCustomization.HeavyArmorSpawnLvl == 2 && workers >= skillObtained.CostLvl3) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl3);
                characterForCustomization.LevelUp("HeavyArmorSpawnLevel");
            } else if(characterForCustomization.HeavyArmorSpawnLvl == 3 && workers >= skillObtained.CostLvl4) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl4);
                characterForCustomization.LevelUp("HeavyArmorSpawnLevel");
            } else if(characterForCustomization.HeavyArmorSpawnLvl == 4 && workers >= skillObtained.CostLvl5) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl5);
                characterForCustomization.LevelUp("HeavyArmorSpawnLevel");
            }
        } else if(skillObtained.Name == "Shroom Spawn Ratio") {

            if(characterForCustomization.ShroomSpawnLvl == 0 && workers >= skillObtained.CostLvl1) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl1);
                characterForCustomization.LevelUp("ShroomSpawnLevel");
            } else if(characterForCustomization.ShroomSpawnLvl == 1 && workers >= skillObtained.CostLvl2) {//si estoy en nivel 1 y tengo suficientes helmets
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl2);
                characterForCustomization.LevelUp("ShroomSpawnLevel");
            } else if(characterForCustomization.ShroomSpawnLvl == 2 && workers >= skillObtained.CostLvl3) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl3);
                characterForCustomization.LevelUp("ShroomSpawnLevel");
            } else if(characterForCustomization.ShroomSpawnLvl == 3 && workers >= skillObtained.CostLvl4) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl4);
                characterForCustomization.LevelUp("ShroomSpawnLevel");
            } else if(characterForCustomization.ShroomSpawnLvl == 4 && workers >= skillObtained.CostLvl5) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl5);
                characterForCustomization.LevelUp("ShroomSpawnLevel");
            }
        }


    }

    /// <summary>
    /// Application.Quit ends the built player. It has no effect while running in the editor.
    /// </summary>
    public void CloseGame(){
        Application.Quit();
    }

    /// <summary>
    /// Buys one level of a skill, using the same cost check, subtraction and LevelUp pattern as
    /// UpgradePerkSystem. The count passed in is read before either method runs, but the two name
    /// sets do not overlap, so only one of them spends it.
    /// </summary>
    void UpgradeSkillSystem(int workers) {

        if(skillObtained.Name == "Make it Rain") {//esta atada al numero del boton

            if(characterForCustomization.MakeItRainLvl == 0 && workers >= skillObtained.CostLvl1) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl1);
                characterForCustomization.LevelUp("MakeItRainLevel");
            } else if(characterForCustomization.MakeItRainLvl == 1 && workers >= skillObtained.CostLvl2) {//si estoy en nivel 1 y tengo suficientes helmets
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl2);
                characterForCustomization.LevelUp("MakeItRainLevel");
            } else if(characterForCustomization.MakeItRainLvl == 2 && workers >= skillObtained.CostLvl3) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl3);
                characterForCustomization.LevelUp("MakeItRainLevel");
            } else if(characterForCustomization.MakeItRainLvl == 3 && workers >= skillObtained.CostLvl4) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl4);
                characterForCustomization.LevelUp("MakeItRainLevel");
            } else if(characterForCustomization.MakeItRainLvl == 4 && workers >= skillObtained.CostLvl5) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl5);
                characterForCustomization.LevelUp("MakeItRainLevel");
            }

        } else if(skillObtained.Name == "Infinite Energy") {//esta atada al numero del boton

            if(characterForCustomization.InfiniteEnergyLvl == 0 && workers >= skillObtained.CostLvl1) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl1);
                characterForCustomization.LevelUp("InfiniteEnergyLevel");
            } else if(characterForCustomization.InfiniteEnergyLvl == 1 && workers >= skillObtained.CostLvl2) {//si estoy en nivel 1 y tengo suficientes helmets
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl2);
                characterForCustomization.LevelUp("InfiniteEnergyLevel");
            } else if(characterForCustomization.InfiniteEnergyLvl == 2 && workers >= skillObtained.CostLvl3) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl3);
                characterForCustomization.LevelUp("InfiniteEnergyLevel");
            } else if(characterForCustomization.InfiniteEnergyLvl == 3 && workers >= skillObtained.CostLvl4) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl4);
                characterForCustomization.LevelUp("InfiniteEnergyLevel");
            } else if(characterForCustomization.InfiniteEnergyLvl == 4 && workers >= skillObtained.CostLvl5) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl5);
                characterForCustomization.LevelUp("InfiniteEnergyLevel");
            }

        } else if(skillObtained.Name == "Energy is Life") {//esta atada al numero del boton


            // Energy is Life has branches only for levels 0 to 2, so it stops at level 3. This
            // matches SetCost, which shows no level 4 or 5 price for it.
            if(characterForCustomization.EnergyIsLifeLvl == 0 && workers >= skillObtained.CostLvl1) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl1);
                characterForCustomization.LevelUp("EnergyIsLifeLevel");
            } else if(characterForCustomization.EnergyIsLifeLvl == 1 && workers >= skillObtained.CostLvl2) {//si estoy en nivel 1 y tengo suficientes helmets
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl2);
                characterForCustomization.LevelUp("EnergyIsLifeLevel");
            } else if(characterForCustomization.EnergyIsLifeLvl == 2 && workers >= skillObtained.CostLvl3) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl3);
                characterForCustomization.LevelUp("EnergyIsLifeLevel");
            }
        } else if(skillObtained.Name == "Human Resources") {

            // Human Resources is also capped at three purchases, with branches only for levels 0
            // to 2.
            if(characterForCustomization.HumanResourcesLvl == 0 && workers >= skillObtained.CostLvl1) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl1);
                characterForCustomization.LevelUp("HumanResourcesLevel");
            } else if(characterForCustomization.HumanResourcesLvl == 1 && workers >= skillObtained.CostLvl2) {//si estoy en nivel 1 y tengo suficientes helmets
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl2);
                characterForCustomization.LevelUp("HumanResourcesLevel");
            } else if(characterForCustomization.HumanResourcesLvl == 2 && workers >= skillObtained.CostLvl3) {
                PlayerPrefs.SetInt("Saved", workers - skillObtained.CostLvl3);
                characterForCustomization.LevelUp("HumanResourcesLevel");
            }
        }

    }

}
