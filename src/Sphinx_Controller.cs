/*
 * Runs a boss fight as a state machine that drives an Animator and reads its public methods as
 * callbacks. After a fixed delay a random attack state is chosen by difficulty. Each attack plays
 * a prepare animation, picks how many follow-up attacks to chain and a combo variant that never
 * repeats the last one, then fires "AttackReady" after a random wait. Hits during vulnerable
 * windows cost health, which sets how many blocks the obstacle generator spawns. At zero health a
 * vessel spit or a final death sequence plays; if the player dies, the boss laughs and the world
 * is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Sphinx_Controller : MonoBehaviour
{

    /// <summary>
    /// Order matters: RandomizeAttack casts the integers 2 to 9 straight to these members, so
    /// inserting or reordering values changes which attacks each difficulty can roll.
    /// </summary>
    public enum SphinxState
    {
        Entrando,
        Idle,
        ToRightHandSmash,
        ToLeftHandSmash,
        ToUnderLaserBeam,
        ToEyesLaserBeam,
        ToSnakeLaserBeam,
        ToSpitEnemy,
        ToDoubleBarrel,
        ToDoubleHandShake
    }
    //SpriteRenderer ejes de la esfinge
    public SpriteRenderer LeftHand;
    public SpriteRenderer RightHand;
    public SpriteRenderer Body;
    //Punto de hipido
    public Transform spitPoint;
    [HideInInspector]
    public int SphinxHealth = 3;
    private int oldHp = 3;
    public int sphinxDifficulty = 1;
    //Animator de La esfinge
    public Animator animatorEsfinge;
    //tiempo de espera de ataques
    [HideInInspector]
    public float minSecsToAttack = 1f;
    [HideInInspector]
    public float maxSecsToAttack = 2f;
    //los combos que llevan
    [HideInInspector]
    int comboStage;
    public int maxComboAttacks = 3;
    public GameObject Snake;
    public GameObject BlindMummy;
    public GameObject SlowMummy;
    public GameObject Beetle;
    public GameObject FlyingBeetle;
    bool maxComboReady = false;
    public bool isVulnerable = false;
    public bool wantsToFight = false;
    bool triggerSwap = false;
    public Animator cameraAnimator;
    //Prefab para eventos de animator y crear cositas
    public AnimationUtils animUtils;
    public BoxCollider2D colLeftHand;
    public BoxCollider2D colRightHand;
    public GameObject DustPrefab;
    public GameObject LeftDustMain;
    public GameObject RightDustMain;
    public Sprite fondoDestrozado;
    public Sprite nubes;
    public Sprite planob;
    public Sprite planoc;
    /// <summary>
    /// Set once when the death laugh starts, so Update does not replay it or destroy the world
    /// again on later frames.
    /// </summary>
    bool goingToDestroyWorld = false;

    public GameObject vesselToSpit;

    public GameObject cinematicaBoss;

    public Transform[] puntosExplosion;

    public GameObject[] explosiones;

    /// <summary>
    /// Last combo variant sent to "toCombo"; GenerateRandomCombo rerolls until the new value
    /// differs from it.
    /// </summary>
    int oldCombo;
    int newCombo;
    public GameObject sliderGO;
    public GameObject backGroundGO;
    /// <summary>
    /// Current attack state; RandomizeAttack overwrites it and StateController switches on it.
    /// </summary>
    public SphinxState _state = SphinxState.Entrando;


    private void Awake()
    {
        sliderGO.SetActive(true);
        backGroundGO.SetActive(true);
    }
    /// <summary>
    /// Invoked by name from Start, so renaming it silently stops the fight from beginning.
    /// </summary>
    void StartAttacking()
    {
        colLeftHand.enabled = true;
        colRightHand.enabled = true;
        RandomizeAttack();
    }

    void Start()
    {
        _state = SphinxState.Entrando;
        // The state is set but StateController is not called here; the hand colliders stay as they
        // are and no attack starts until this 12 second delay ends.
        Invoke("StartAttacking", 12f);

    }
    void Update()
    {
        // While the player is dead the combo is emptied and the death sequence waits for the idle
        // orbit animation, so an attack in progress finishes before the laugh.
        if (!SuperHelmetsGameManager.instance.player.AskIfIsAlive())
        {
            // Clears the counter and the animator once, so no further follow-up attacks are
            // chained.
            if (comboStage > 0)
            {
                comboStage = 0;
                animatorEsfinge.SetInteger("remainingAttacks", comboStage);
            }
            if (!goingToDestroyWorld)
            {
                if (animatorEsfinge.GetCurrentAnimatorStateInfo(0).IsName("OrbitManos"))
                {
                    animatorEsfinge.Play("DeathLaugh");
                    goingToDestroyWorld = true;
                    SuperHelmetsGameManager.instance.parallaxController.DestroyNow();
                    SuperHelmetsGameManager.instance.player.FadeInGoLong();
                }
            }
        }
        else
        {
            // Pushes health and remaining attacks every frame so animator transitions always see
            // current values.
            animatorEsfinge.SetInteger("SphinxHealth", SphinxHealth);
            animatorEsfinge.SetInteger("remainingAttacks", comboStage);
        }
    }


    public void DestroySphinx()
    {
        Destroy(gameObject);
    }

    public void RandomizeAttack()
    {
        SphinxState a = _state;

        if (sphinxDifficulty == 1)
        {
            a = (SphinxState)Random.Range(2, 8);
        }
        if(sphinxDifficulty == 2)
        {
            a = (SphinxState)Random.Range(2, 8);

        }
        if (sphinxDifficulty == 3)
        {
            a = (SphinxState)Random.Range(2, 9);
        }
        if (sphinxDifficulty == 4)
        {
            a = (SphinxState)Random.Range(2, 10);
        }
        if (sphinxDifficulty == 5)
        {
            a = (SphinxState)Random.Range(2, 10);
        }
        Debug.Log("Radomize Called" + a);
        _state = a;

        StateController();
    }
    /// <summary>
    /// Plays the prepare clip for the state and, for attacks, sets up the combo count and variant
    /// before starting the timed PrepareAttack; Entrando and Idle only play a clip.
    /// </summary>
    void StateController()
    {
        switch (_state)
        {
            case SphinxState.Entrando:
                animatorEsfinge.Play("Entrance");
                break;
            case SphinxState.Idle:
                animatorEsfinge.Play("OrbitManos");
                break;
            case SphinxState.ToRightHandSmash:
                animatorEsfinge.Play("RightHandSmashPrepare");
                GenerateComboNumber();
                GenerateRandomCombo();
                StartCoroutine(PrepareAttack());
                break;
            case SphinxState.ToUnderLaserBeam:
                animatorEsfinge.Play("PrepareToUnderShoot");
                GenerateRandomCombo();
                GenerateComboNumber();
                StartCoroutine(PrepareAttack());
                break;
            
            case SphinxState.ToSnakeLaserBeam:
                animatorEsfinge.Play("PrepareSnakeShot");
                GenerateRandomCombo();
                GenerateComboNumber();
                StartCoroutine(PrepareAttack());
                break;

            case SphinxState.ToEyesLaserBeam:
                animatorEsfinge.Play("PrepareEyesToUnderShoot");
                GenerateRandomCombo();
                GenerateComboNumber();
                StartCoroutine(PrepareAttack());
                break;
            // DoubleBarrel, SpitEnemy and DoubleHandShake skip the combo variant here;
            // PrepareAttack still picks one before the trigger fires.
            case SphinxState.ToDoubleBarrel:
                animatorEsfinge.Play("PrepareDoubleHandBarrel");
                GenerateComboNumber();
                StartCoroutine(PrepareAttack());
                break;
            case SphinxState.ToSpitEnemy:
                animatorEsfinge.Play("PrepareOpenMouth");
                GenerateComboNumber();
                StartCoroutine(PrepareAttack());
                break;
            case SphinxState.ToDoubleHandShake:
                animatorEsfinge.Play("DoubleHandShakePrepare");
                GenerateComboNumber();
                StartCoroutine(PrepareAttack());
                break;
            case SphinxState.ToLeftHandSmash:
                animatorEsfinge.Play("LeftHandSmashPrepare");
                GenerateRandomCombo();
                GenerateComboNumber();
                StartCoroutine(PrepareAttack());
                break;
        }
    }

    
    /// <summary>
    /// Sets how many follow-ups the attack chains, read through "remainingAttacks". Difficulty 1
    /// always gives 0, since Range(0, 0) returns its minimum; difficulty 2 gives 0 or 1, 3 gives 1
    /// or 2, 4 gives 1 to 3. A difficulty matching no branch leaves comboStage as it was.
    /// </summary>
    void GenerateComboNumber()
    {
        if (sphinxDifficulty == 1)
        {
            comboStage = Random.Range(0, 0);
        }
        else if (sphinxDifficulty == 2)
        {
            comboStage = Random.Range(0, 2);
        }
        else if (sphinxDifficulty == 3)
        {
            comboStage = Random.Range(1, 3);
        }
        else if (sphinxDifficulty == 4)
        {
            comboStage = Random.Range(1, 4);
        }
        else if (sphinxDifficulty == 4)
        {
            comboStage = Random.Range(2, 5);
            if(_state == SphinxState.ToDoubleBarrel || _state == SphinxState.ToDoubleHandShake)
            {
                comboStage = Random.Range(2, 4);
            }
                
        }
        else if (sphinxDifficulty == 5)
        {
            comboStage = Random.Range(3, 5);
            if (_state == SphinxState.ToDoubleBarrel || _state == SphinxState.ToDoubleHandShake)
            {
                comboStage = Random.Range(2, 4);
            }

        }

    }
    /// <summary>
    /// Flashes the right hand sprite white through animUtils.
    /// </summary>
    public void FlashRightHand()
    {
        animUtils.CallFlashOtherWithSound(0.1f, RightHand, true, 0.1f, Color.white);
    }
    public void FlashLeftHand()
    {
        animUtils.CallFlashOtherWithSound(0.1f, LeftHand, true, 0.1f, Color.white);
    }
    /// <summary>
    /// Waits a random time, picks a fresh combo variant, then sets the trigger; the variant is
    /// rolled here again so each chained attack in a combo can differ from the one before.
    /// </summary>
    IEnumerator PrepareAttack()
    {
        float secsToWait = Random.Range(minSecsToAttack, maxSecsToAttack);
        yield return new WaitForSeconds(secsToWait);
        GenerateRandomCombo();
        animatorEsfinge.SetTrigger("AttackReady");
    }

    /// <summary>
    /// The vulnerable flag is cleared on a hit, so each vulnerable window can cost at most one
    /// point. Block counts are set after the decrement and so use the new health.
    /// </summary>
    public void HitSphinx()
    {
        if (isVulnerable)
        {
            oldHp = SphinxHealth;
            SphinxHealth = SphinxHealth-1;
            isVulnerable = false;
            SuperHelmetsGameManager.instance.UpdateSliderBoss(SphinxHealth);
            SetBlocksToGen();
            Debug.Log(SphinxHealth + " Vida de La esfinge");
        }
        // Difficulties below 5 end in a vessel spit and difficulty 5 in a permanent death; both
        // disable player controls.
        if (SphinxHealth == 0 && sphinxDifficulty < 5)
        {
            Debug.Log("Spit Vessel Now");
            SuperHelmetsGameManager.instance.PlayWhiteFlash();
            animatorEsfinge.Play("PrepareSpitVessel");
            SuperHelmetsGameManager.instance.UpdateSliderBoss(SphinxHealth);
            SuperHelmetsGameManager.instance.player.DisableControls = true;
        }
        else if (SphinxHealth == 0 && sphinxDifficulty == 5)
        {
            Debug.Log("Spit Vessel Now");
            SuperHelmetsGameManager.instance.PlayWhiteFlash();
            animatorEsfinge.Play("PrepareDieForever");
            SuperHelmetsGameManager.instance.UpdateSliderBoss(SphinxHealth);
            SuperHelmetsGameManager.instance.player.DisableControls = true;
        }
    }

    /// <summary>
    /// Stops the music, locks the player out of input and interaction, then activates the boss
    /// cinematic.
    /// </summary>
    public void DieForever()
    {
        audioFiles.instancia.musicSource.Stop();
        SuperHelmetsGameManager.instance.player.DisableControls = true;
        SuperHelmetsGameManager.instance.player.IgnoreEverything = true;
        ActivarCinematica();

    }

    /// <summary>
    /// The difficulty caps which enemy can appear: difficulty 3 rolls 1 to 3 (beetle, flying beetle
    /// or blind mummy), and only difficulty 5 can roll the snake. Any other difficulty leaves 0 and
    /// spawns nothing. Every enemy uses the snake prefab's rotation.
    /// </summary>
    public void SpitEnemy()
    {

        int enemySpit = 0;
        if (sphinxDifficulty == 1)
        {
            enemySpit = 1;
        }
        if (sphinxDifficulty == 2)
        {
            enemySpit = Random.Range(1, 3);
        }
        if (sphinxDifficulty == 3)
        {
            enemySpit = Random.Range(1, 4);
        }
        if (sphinxDifficulty == 4)
        {
            enemySpit = Random.Range(1, 5);
        }
        if (sphinxDifficulty == 5)
        {
            enemySpit = Random.Range(1, 6);
        }
        if (enemySpit == 1)
        {
            Instantiate(Beetle, spitPoint.position, Snake.transform.rotation);
        }
        if (enemySpit == 2)
        {
            Instantiate(FlyingBeetle, spitPoint.position, Snake.transform.rotation);
        }
        if (enemySpit == 3)
        {
            Instantiate(BlindMummy, spitPoint.position, Snake.transform.rotation);
        }
        if (enemySpit == 4)
        {
            Instantiate(SlowMummy, spitPoint.position, Snake.transform.rotation);
        }
        if (enemySpit == 5)
        {
            Instantiate(Snake, spitPoint.position, Snake.transform.rotation);
        }




    }
    /// <summary>
    /// Tells the generator how many blocks the next wave spawns, growing as health falls and with
    /// difficulty. Example: difficulty 4 at health 2 gives Random.Range(3, 5), so 3 or 4 blocks.
    /// Health 0 matches no branch and leaves the previous value.
    /// </summary>
    public void SetBlocksToGen()
    {
        if (sphinxDifficulty == 1)
        {
            if (SphinxHealth == 3)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = 1;
            }
            else if(SphinxHealth == 2)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = 2;
            }
            else if (SphinxHealth == 1)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = 3;
            }
        }
        else if (sphinxDifficulty == 2)
        {
            if (SphinxHealth == 3)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = Random.Range(1, 3);
            }
            else if (SphinxHealth == 2)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = Random.Range(2, 4);
            }
            else if (SphinxHealth == 1)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = 3;
            }
        }
        else if (sphinxDifficulty == 3)
        {
            if (SphinxHealth == 3)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = 2;
            }
            else if (SphinxHealth == 2)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = 3;
            }
            else if (SphinxHealth == 1)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = Random.Range(3, 5);
            }
        }
        else if (sphinxDifficulty == 4)
        {
            if (SphinxHealth == 3)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = 3;
            }
            else if (SphinxHealth == 2)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = Random.Range(3, 5);
            }
            else if (SphinxHealth == 1)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = Random.Range(4, 6);
            }
        }
        else if (sphinxDifficulty == 5)
        {
            if (SphinxHealth == 3)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = 4;
            }
            else if (SphinxHealth == 2)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = 5;
            }
            else if (SphinxHealth == 1)
            {
                SuperHelmetsGameManager.instance.generator.BlocksToGenOnThisWave = Random.Range(5,7);
            }
        }


    }
    /// <summary>
    /// Returns to the orbit animation only while the boss has health, so it cannot override the
    /// ending sequence. Resetting oldCombo to 0 means the next variant rolled must be nonzero.
    /// </summary>
    public void ToIdle()
    {
        if (SphinxHealth > 0)
        {
            _state = SphinxState.Idle;
            animatorEsfinge.SetInteger("toCombo", 0);

            oldCombo = 0;
            StateController();
        }
    }

    /// <summary>
    /// Chains another attack while follow-ups remain; the counter drops at once, before the
    /// coroutine's wait, so "remainingAttacks" reaches the animator early.
    /// </summary>
    public void PrepareNextAttack()
    {
        if (comboStage >= 1)
        {
            StartCoroutine(PrepareAttack());
            comboStage--;
        }
    }
    /// <summary>
    /// Runs the obstacle generator at the current difficulty only while the boss lives, and clears
    /// wantsToFight.
    /// </summary>
    public void GenerateObstacles()
    {
        
        if(SphinxHealth >= 1)
        {
            NewGenerator.instancia.GenerateObstacles(sphinxDifficulty);
            wantsToFight = false;
        }
    }
    /// <summary>
    /// Opens the window in which HitSphinx can remove health.
    /// </summary>
    public void Vulnerable()
    {
        isVulnerable = true;
    }
    public void Invulnerable()
    {
        isVulnerable = false;
    }
    public void LaughTres()
    {
        audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.risaSphinx3);
    }
    public void LaughCuatro()
    {
        audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.risaSphinx4);
    }
    public void LaughCinco()
    {
        audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.risaSphinx5);
    }
    /// <summary>
    /// Spawns dust at the right hand's marker and plays the impact sound one unit louder than the
    /// important-effects volume.
    /// </summary>
    public void RightDustInstantiate()
    {
        Instantiate(DustPrefab, RightDustMain.transform.position, RightDustMain.transform.rotation);
        audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.sonidosColision[1],audioFiles.instancia.volumenSFXImportantes+1f);
    }
    public void LeftDustInstantiate()
    {
        Instantiate(DustPrefab, LeftDustMain.transform.position, LeftDustMain.transform.rotation);
        audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.sonidosColision[1], audioFiles.instancia.volumenSFXImportantes + 1f);
    }
    /// <summary>
    /// Plays the voice line and hides the player's ghosting particle object.
    /// </summary>
    public void SayWhereAreYouGoing()
    {
        audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.whereAreYouGoing, audioFiles.instancia.volumenSFXImportantes);
        SuperHelmetsGameManager.instance.player.ghostingParticle.gameObject.SetActive(false);
    }
    public void PlayWarningSound()
    {
        audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.warningSound, audioFiles.instancia.volumenSFXImportantes);
    }
    public void PlayBeepSound()
    {
        audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.powerUpEnding, audioFiles.instancia.volumenSFXImportantes);
    }
    public void PlaySpitEnemy()
    {
        audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.spitEnemy, audioFiles.instancia.volumenSFXImportantes);
    }
    /// <summary>
    /// Pairs the explosion sound with a strong camera shake.
    /// </summary>
    public void PlayExplosion()
    {
        audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.explosionGO, audioFiles.instancia.volumenSFXImportantes);
        cameraAnimator.Play("StrongShakeBoss");
    }
    /// <summary>
    /// Hand smashes roll 0 or 1, the rest 0 to 2, and any roll equal to oldCombo recurses until it
    /// differs. Example: with oldCombo 1 on a hand smash only 0 is accepted. Every range holds at
    /// least two values, so a differing value can always come up.
    /// </summary>
    void GenerateRandomCombo()
    {
        if (_state == SphinxState.ToRightHandSmash || _state == SphinxState.ToLeftHandSmash )
        {
            newCombo = Random.Range(0, 2);
        }
        else
        {
            newCombo = Random.Range(0, 3);
        }


        if (newCombo == oldCombo)
        {
            GenerateRandomCombo();

        }
        else
        {
            oldCombo = newCombo;

            animatorEsfinge.SetInteger("toCombo", newCombo);

        }

    }

    /// <summary>
    /// Spawns the vessel prefab at the spit point with the prefab's own rotation.
    /// </summary>
    public void SpitVessel()
    {
        Instantiate(vesselToSpit, spitPoint.position, vesselToSpit.transform.rotation);
    }
    public void ActivarCinematica()
    {
        cinematicaBoss.SetActive(true);
    }

    /// <summary>
    /// The prefab and the spawn point are picked independently; both arrays must be non-empty, or
    /// indexing with 0 fails. The 0 to 2 roll adds a white flash on one outcome in three.
    /// </summary>
    public void SpawnRandomExplosion()
    {
        int randomSelection = Random.Range(0, explosiones.Length);
        int randomLocation = Random.Range(0, puntosExplosion.Length);
        Debug.Log("Called random explosion");
        int blasteama = Random.Range(0, 3);
        if(blasteama >= 2)
        {
            SuperHelmetsGameManager.instance.PlayWhiteFlash();
        }
        Instantiate(explosiones[randomSelection].gameObject, puntosExplosion[randomLocation].transform.position, explosiones[randomSelection].transform.rotation);
        audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.explosionBomba, audioFiles.instancia.volumenSFXImportantes);

    }
}
