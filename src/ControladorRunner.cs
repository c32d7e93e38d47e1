/*
 * Drives the player of an endless runner. It moves the character right at a speed that compounds
 * each physics step, and it reads keyboard or mobile dash input to jump, slide or slam down. It
 * checks the ground with overlap circles and reacts to tagged trigger colliders with damage,
 * pickups, slowdowns and world swaps. FixedUpdate owns speed changes and finishes a world swap
 * that SwapToHappyLand or BackToTheCity starts by raising swappingWorld. Update runs, in this
 * order, the death checks, the landing step, catch-up toward the camera midpoint, forward
 * translation and then Control. Every death goes through KillRunner, which chooses a tutorial
 * respawn, a boss-level death or a delayed game-over pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ControladorRunner : MonoBehaviour
{
    /// <summary>
    /// When true, Update skips all normal running and OnTriggerEnter2D ignores every collider;
    /// touching a Vessel trigger sets it and sends Update into its scripted-drift branch.
    /// </summary>
    public bool IgnoreEverything;
	/// <summary>
	/// Blocks keyboard input through Control, as well as Salto, DashMobile and ReleaseDashButton,
	/// but not the automatic forward motion.
	/// </summary>
	public bool DisableControls;
    /// <summary>
    /// Makes RemoveHealth and the Explosive kill do nothing, though KillRunner is still reached by
    /// falling, a KillingBottom trigger or leaving every camera's view.
    /// </summary>
    public bool Immunity;
    /// <summary>
    /// Lets the extra-jump branch of Salto fire with no charges left and stops that branch from
    /// spending extraJumps.
    /// </summary>
    public bool UnlimitedEnergy;

	public Camera backgroundCamera;
    public Camera guiCamera;
    public Camera mainCamera;
	private Animator animadorCamara;
    /// <summary>
    /// Its x position is the target the runner drifts back toward after being pushed behind, both
    /// when grounded and during the boss scene.
    /// </summary>
    public Transform puntoMedioCamara;

	/// <summary>
	/// Its material texture is overwritten with the current sprite's texture on every physics step,
	/// so the trail matches the running animation frame.
	/// </summary>
	public ParticleSystem ghostingParticle;
	public GameObject prefabHumoSuelo;

	public audioFiles audioFiles;

	public Animator fishEye;
	public GameObject thankYouObject;

	/// <summary>
	/// Collider sets swapped by stance: Update enables slidingSet and disables runningSet while
	/// sliding on the ground or holding dash, and KillRunner turns all three off.
	/// </summary>
	public GameObject slidingSet;
	public GameObject runningSet;
	public GameObject defaultSet;

    /// <summary>
    /// Layers counted as ground by both overlap circles in Update, so ground overhead is also what
    /// keeps the runner crouched.
    /// </summary>
    public LayerMask layerSuelo;
	public Transform floorChecker;
    public Transform topChecker;

	public Animator anim;

	/// <summary>
	/// True while something on layerSuelo overlaps topChecker; it stops the stance from returning
	/// to Running, so the runner stays sliding under low ceilings.
	/// </summary>
	private bool cantChangeStance = false;
	private GameObject oldTopObject;
	public float fuerzaDeSalto = 1f;
	/// <summary>
	/// Forward speed in units per second, applied with Translate in Update; it grows by a
	/// percentage of itself in FixedUpdate and is cut by fixed amounts on mummy hits.
	/// </summary>
	public float runningSpeed = 1f;
	/// <summary>
	/// Lives, from 2 (full) to 0: RemoveHealth subtracts one and calls KillRunner at 0, GiveHealth
	/// only restores 1 to 2, and the animator's vida integer copies it every physics step.
	/// </summary>
	public int vidaPlayer = 2;
	/// <summary>
	/// Fraction of the current speed added per second: with runningSpeed 1, this 0.01 and a 0.02 s
	/// step, the gain is 0.0002, so growth compounds at about 1% per second before character stats.
	/// </summary>
	public float multiplicadorVelocidad = 0.01f;
	/// <summary>
	/// Speed caps: growth stops at limiteSpeed while puntos is 2000 or less and resumes toward
	/// limiteHardMode once puntos reaches 2502, so speed stays flat in between.
	/// </summary>
	public float limiteSpeed = 5f;
	public float limiteHardMode = 7.5f;
	/// <summary>
	/// Units per second of catch-up while grounded and behind the camera midpoint: at 0.15, a 0.6
	/// unit gap closes in about 4 s, and the IgnoreEverything branches scale it by 25 and 15.
	/// </summary>
	public float recoverySpeed = 0.15f;
	/// <summary>
	/// Charges for jumps beyond the double jump: MoreJumps raises it by one up to 3, and each extra
	/// jump spends one unless UnlimitedEnergy is set.
	/// </summary>
	public int extraJumps = 2;
	public bool grounded = true;
	private bool isAlive = true;

	/// <summary>
	/// Radius of the floor overlap circle, also drawn by OnDrawGizmos so the editor shows exactly
	/// the area that is checked.
	/// </summary>
	private float groundCheckRadio = 0.06f;

	[HideInInspector]
	public Vector2 startingPoint;

    /// <summary>
    /// Vertical velocity for jumps in Story and Infinite modes and for every extra jump; other
    /// modes use PlayerData.JumpStrength for the first two jumps.
    /// </summary>
    public float jumpStr = 1f;
    /// <summary>
    /// Whether the second jump is still available; each landing resets it to true and using the
    /// jump clears it.
    /// </summary>
    private bool doubleJump = true;

    /// <summary>
    /// Gates the overlap checks in Update; PauseGroundChecking turns it off briefly after a jump so
    /// grounded is not set again while the feet still touch the floor.
    /// </summary>
    private bool enableGroundChecking = true;

	/// <summary>
	/// Set by the first jump and cleared on landing; while true the normal branch of Salto is
	/// blocked, and it makes the landing sound and dust play once.
	/// </summary>
	private bool jumped = true;

	/// <summary>
	/// Clamped to at most 10 in Update and reset to 0 by each normal jump.
	/// </summary>
	private float contador = 0;

	/// <summary>
	/// True while the mobile dash button is held; Update then calls DashMobile every frame, so the
	/// slide or slam is applied again after the ground check resets the stance.
	/// </summary>
	private bool pressingDash;

    //Swap
    public bool swappingWorld;

    //Player Data
    public CharSetup PlayerData;

    //Anim Utils
    public AnimationUtils animUtils;

    //Arthur MODE
    public bool sirArthurMode = false;
    /// <summary>
    /// Game time, in whole seconds, at which the armor window ends; the helm pickup sets it to the
    /// current second plus 20, and Update compares against it.
    /// </summary>
    private float sirArthurTime = 20;

    //Zero Swap Pos.
    private Vector3 zeroPosition = new Vector3(-1.5f, -2.3f, 0);

    /// <summary>
    /// Current stance; Update resets it to Running whenever nothing is overhead, so Control or
    /// DashMobile must set Sliding or PushDown again each frame to keep them.
    /// </summary>
    private Estados _estado;
    private EstadoCamara _camState;
    /// <summary>
    /// Stays false for 0.5 s after Start, so the off-screen check in Update cannot fire before any
    /// camera has rendered the sprite.
    /// </summary>
    private bool startLookingForPlayer;

    private bool interpolandoPosicion;
    private float inicioInterpolacion;
    private float posicionInterpolacion;

    private bool interpolandoDone;

    /// <summary>
    /// Set in Awake to the latest runner, so other scripts reach it without holding a reference.
    /// </summary>
    public static ControladorRunner instancia;

    [HideInInspector]
    public bool enMundoFeliz;

    private bool haSaltado;
    /// <summary>
    /// Whether the fish-eye effect from a mummy is active; a second blinding hit skips the effect
    /// trigger, and Unblind clears the flag.
    /// </summary>
    private bool cegado;
 
    //TransicionFinalBoss
    private bool inTransition = false;
    private bool helperTransition = false;

    /// <summary>
    /// When set, the boss scene is active: Start keeps the particle's sorting order, and the
    /// IgnoreEverything branch of Update eases toward the camera midpoint instead of using the fast
    /// drift.
    /// </summary>
    public runner_bossBattle bossBattleScript;

	/// <summary>
	/// Awake runs before any Start, so instancia and PlayerData are ready when other scripts' Start
	/// methods read them.
	/// </summary>
	private void Awake()
	{
        instancia = this;
        PlayerData = GetComponent<CharSetup>();
	}

    void Start()
    {
        // Outside the boss scene the ghost trail is drawn behind other sprites with sorting order
        // -20.
        if (bossBattleScript == null)
        {
            ghostingParticle.GetComponent<Renderer>().sortingOrder = -20;
        }

        // The animator controller comes from the game manager, so the chosen skin's animations are
        // driven by the same parameters.
        anim.runtimeAnimatorController = SuperHelmetsGameManager.instance.ControladorAnimSkin();
        startingPoint = transform.position;

        mainCamera = Camera.main.GetComponent<Camera>();

        // This camera animator plays the Stronk shake on hits and deaths.
        animadorCamara = mainCamera.gameObject.GetComponent<Animator>();        

        _camState = EstadoCamara.Clear;

        //Startea la definicion de dificultad cuando el juego empieza.

        Invoke("StartLookingForThePlayer", 0.5f);

        // Only modes other than Story and Infinite get a distance goal: the slider maximum shrinks
        // with difficulty, from 1250 on Easy down to 500 on Hell, and any other difficulty string
        // leaves it unchanged.
        if(SuperHelmetsGameManager.instance.GamePlayMode != "Story" && SuperHelmetsGameManager.instance.GamePlayMode != "Infinite")
        {
            if (SuperHelmetsGameManager.instance.dificultad == "Easy")
            {
                SuperHelmetsGameManager.instance.sliderMetros.maxValue = 1250;
            }
            else if (SuperHelmetsGameManager.instance.dificultad == "Normal")
            {
                SuperHelmetsGameManager.instance.sliderMetros.maxValue = 1000;
            }
            else if (SuperHelmetsGameManager.instance.dificultad == "Hard")
            {
                SuperHelmetsGameManager.instance.sliderMetros.maxValue = 750;
            }
            else if (SuperHelmetsGameManager.instance.dificultad == "Hell")
            {
                SuperHelmetsGameManager.instance.sliderMetros.maxValue = 500;
            }
        }
    }

    /// <summary>
    /// Reads the equipped skill name from the SHOF_Skills component on the same object.
    /// </summary>
    public string AskSkillEquipped()
    {
        return transform.GetComponent<SHOF_Skills>().SkillEquipped;
    }

    /// <summary>
    /// Called once by Invoke 0.5 s after Start to enable the off-screen death check.
    /// </summary>
    void StartLookingForThePlayer()
    {
        startLookingForPlayer = true;
    }

	/// <summary>
	/// Handles speed once per physics step: growth during normal running, completion of a pending
	/// world swap, and deceleration inside the alternate world.
	/// </summary>
	void FixedUpdate()
	{
        if (isAlive && !swappingWorld && !enMundoFeliz)
        {
            ghostingParticle.GetComponent<Renderer>().material.mainTexture = GetComponent<SpriteRenderer>().sprite.texture;

            anim.SetInteger("vida", vidaPlayer);

            // Story and Infinite use only multiplicadorVelocidad; other modes add
            // PlayerData.Acceleration(), so a character acceleration of 0.01 doubles the default
            // compounding rate.
            if (SuperHelmetsGameManager.instance.GamePlayMode == "Infinite" || SuperHelmetsGameManager.instance.GamePlayMode == "Story")
            {
                if (runningSpeed < limiteSpeed && SuperHelmetsGameManager.instance.puntos <= 2000)
                {
                    // Growth is proportional to the current speed and scaled by smoothDeltaTime,
                    // so speed rises exponentially until it passes the cap.
                    runningSpeed += runningSpeed * multiplicadorVelocidad * Time.smoothDeltaTime;
                }

                else if (runningSpeed < limiteHardMode && SuperHelmetsGameManager.instance.puntos >= 2502)
                {
                    runningSpeed += runningSpeed * multiplicadorVelocidad * Time.smoothDeltaTime;
                }
            }
            else
            {
                if (runningSpeed < limiteSpeed && SuperHelmetsGameManager.instance.puntos <= 2000)
                {
                    runningSpeed += runningSpeed * (multiplicadorVelocidad + PlayerData.Acceleration()) * Time.smoothDeltaTime;
                }

                else if (runningSpeed < limiteHardMode && SuperHelmetsGameManager.instance.puntos >= 2502)
                {
                    runningSpeed += runningSpeed * (multiplicadorVelocidad + PlayerData.Acceleration()) * Time.smoothDeltaTime;
                }
            }
        }

        //Si el personaje esta vivo y el mundo esta cambiando.
        if(isAlive == true && swappingWorld == true)
        {
            //El personaje es Kinematico.
            GetComponent<Rigidbody2D>().isKinematic = true;
            // The swap completes within a single physics step: the runner is made kinematic, then
            // LlamadaInterpolacionAnimacion teleports it and turns physics back on.
            LlamadaInterpolacionAnimacion();
        }

        if (enMundoFeliz == true && isAlive == true && swappingWorld == false)
        {
            // The same percentage rule applies in reverse: at 3 units/s with a total rate of 0.02
            // and a 0.02 s step, speed drops by 0.0012 per step.
            runningSpeed -= runningSpeed * (multiplicadorVelocidad + PlayerData.Acceleration()) * Time.smoothDeltaTime;
        }
	}

    /// <summary>
    /// Finishes a world swap by playing the camera and sound cues, teleporting the runner and
    /// camera, toggling enMundoFeliz and resuming generation; because of the toggle, one method
    /// serves both entering and leaving.
    /// </summary>
    void LlamadaInterpolacionAnimacion()
    {
        mainCamera.GetComponent<Animator>().SetTrigger("Teleport"); //Trigger animacion de cambio de mundo
        GetComponent<AudioSource>().PlayOneShot(audioFiles.teleport); //Se activa el sonido de cambio de mundo.
        transform.position = zeroPosition; //Se cambia la posicion del personaje a la posicion fija deseada 0,0 relativa.
        mainCamera.GetComponent<Camara>().MoveToZero(); //Se manda a llamar a la camara para que cambie de posicion a su estado 0,0 relativo

        interpolandoDone = true;
        GetComponent<Rigidbody2D>().isKinematic = false; //El personaje ya no es Kinematico.
        swappingWorld = false; //Ya no esta en modo swapping.

        //Se activa la division entre el mundo feliz
        if (enMundoFeliz == false)
        {
            enMundoFeliz = true;
        }
        else
        {
            enMundoFeliz = false;
        }

        //Se activa la generacion.
        NewGenerator.instancia.EnableGeneration();
    }

	/// <summary>
	/// Per-frame logic runs only while IgnoreEverything is false and no world swap is pending. The
	/// order matters, because the ground check resets the stance before Control applies input
	/// again.
	/// </summary>
	void Update()
	{
        if (IgnoreEverything == false)
        {
            //Contador de saltos
            if (contador > 10)
            {
                contador = 10;
            }
            //Si el personaje no esta en el medio de un cambio de mundos.
            if (swappingWorld == false)
            {
                //Si el personaje esta vivo.
                if (isAlive == true)
                {

                    //Se revisa si el personaje va cayendo para finalizar el juego.
                    if (transform.position.y < -3)
                    {
                        KillRunner();
                    }
                }

                //Si el personaje esta fuera de alcance de la camara.
                if (isAlive == true && GetComponent<SpriteRenderer>().GetComponent<Renderer>().isVisible == false && startLookingForPlayer == true)
                {
                    KillRunner();
                }

                //Si el personaje esta vivo y no esta pausado.
                if (isAlive == true && !SuperHelmetsGameManager.instance.AskIfPaused())
                {
                    //Arthur Time.
                    if (sirArthurMode == true)
                    {
                        // Whole seconds left in the armor window: with sirArthurTime 57 at
                        // Time.time 50.2 this is 7, and while more than 5 remain the arthur flag
                        // is forced back on, undoing SirArthurFlashSkin until the last 5 seconds.
                        var lag = (int)sirArthurTime - (int)Time.time;

                        //Verificacion.
                        if (anim.GetBool("arthur") == false && lag > 5)
                        {
                            anim.SetBool("arthur", true);
                        }

                        Debug.Log(lag);
                    }

                    // Once armor mode is off, the animator flag is cleared here every frame.
                    if (sirArthurMode == false)
                    {
                        if (anim.GetBool("arthur") == true)
                        {
                            anim.SetBool("arthur", false);
                        }
                    }

                    //Si esta deslizandose y en el suelo activar slideBox
                    if (_estado == Estados.Sliding && grounded == true)
                    {
                        runningSet.SetActive(false);
                        slidingSet.SetActive(true);
                    }
                    else if (_estado == Estados.Running)
                    {
                        runningSet.SetActive(true);
                        slidingSet.SetActive(false);
                    }

                    //Si puede revisar si el personaje esta tocando el suelo.
                    if (enableGroundChecking == true)
                    {
                        //Rango de revision de grounding
                        grounded = Physics2D.OverlapCircle(floorChecker.position, groundCheckRadio, layerSuelo);
                        // A smaller 0.04 circle above the head; if it finds ground, the stance is
                        // left as it was, so a slide cannot stand up under an obstacle.
                        cantChangeStance = Physics2D.OverlapCircle(topChecker.position, 0.04f, layerSuelo);

                        // Without an overhead block the stance is reset every frame, so a slide
                        // lasts only while Control or DashMobile sets it again later in the same
                        // frame.
                        if (cantChangeStance == false)
                        {
                            _estado = Estados.Running;
                            anim.SetBool("sliding", false);
                        }
                    }

                    // The mobile button is applied again each frame, and this also forces the
                    // slide colliders on while slamming down in the air.
                    if (pressingDash == true)
                    {
                        DashMobile();

                        runningSet.SetActive(false);
                        slidingSet.SetActive(true);
                    }

                    // Landing block, run on every grounded frame: it clears the jump animations,
                    // pulls the runner toward the camera midpoint and, on the first frame after a
                    // jump, plays the landing sound and dust.
                    if (haSaltado == false && grounded == true)
                    {
                        //Este If esta relacionado al logro de: Don't Let It Go
                        if (PlayerPrefs.GetInt("LetItGo") != 0 && PlayerPrefs.GetInt("LetItGo") != 3)
                        {
                            // Landing resets the counter to 3 unless it has already reached 0, so
                            // the extra jumps that count toward it must happen within one airtime.
                            PlayerPrefs.SetInt("LetItGo", 3);
                        }
                        if (anim.GetBool("jumping") == true)
                        {
                            anim.SetBool("jumping", false);
                        }

                        if (anim.GetBool("getDown") == true)
                        {
                            anim.SetBool("getDown", false);
                        }

                        //Recuperacion de la posicion del jugador.
                        float posicionActual = transform.position.x;
                        float posicionCamara = puntoMedioCamara.position.x;

                        // Story and Infinite catch up at the base rate; other modes add
                        // PlayerData.Recovery(), or SlideRecovery() while sliding.
                        if (SuperHelmetsGameManager.instance.GamePlayMode == "Story" || SuperHelmetsGameManager.instance.GamePlayMode == "Infinite")
                        {
                            if (posicionActual < posicionCamara)
                            {
                                transform.position = new Vector2(transform.position.x + recoverySpeed * Time.deltaTime, transform.position.y);
                            }
                        }
                        else
                        {
                            if (posicionActual < posicionCamara && _estado != Estados.Sliding)
                            {
                                transform.position = new Vector2(transform.position.x + (recoverySpeed + PlayerData.Recovery()) * Time.deltaTime, transform.position.y);
                            }

                            else if (posicionActual < posicionCamara && _estado == Estados.Sliding)
                            {
                                transform.position = new Vector2(transform.position.x + (recoverySpeed + PlayerData.SlideRecovery()) * Time.deltaTime, transform.position.y);
                            }
                        }

                        // jumped stays true only until this block clears it below, so the sound
                        // and dust play once per landing.
                        if (jumped == true)
                        {
                            GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidoGrounding, audioFiles.volumenSFXImportantes);
                            Instantiate(prefabHumoSuelo, transform.position, prefabHumoSuelo.transform.rotation);
                        }

                        if ((_estado != Estados.Sliding && cantChangeStance == false) || (_estado != Estados.PushDown && cantChangeStance == false))
                        {
                            _estado = Estados.Running;
                        }

                        // Landing refreshes the double jump but not the extra-jump charges.
                        doubleJump = true;
                        jumped = false;
                    }

                    //Movemiento del personaje
                    transform.Translate(Vector2.right * runningSpeed * Time.deltaTime);

                    // Control runs last, so key input overrides the stance reset done by this
                    // frame's ground check.
                    Control();
                }

                // Compounding growth overshoots limiteHardMode rather than landing on it, so any
                // speed at or past it counts.
                if (runningSpeed >= limiteHardMode)
                {
                    HoF_achievementManager.instance.UnlockAchievement("Lightning");
                }
            }
        }
        else
        {
            //Lo que dura en terminarse la transicion.
            if (fishEye.GetCurrentAnimatorStateInfo(0).IsName("fishEyeStart") || fishEye.GetCurrentAnimatorStateInfo(0).IsName("fishEyeFader"))
            {
                // The fish-eye overlay is hidden once it reaches either named state, so the blur
                // does not carry into the scripted sequence.
                fishEye.transform.gameObject.SetActive(false);
            }

            // With no boss script, TransitionToBoss makes the runner drift right at 25 times
            // recoverySpeed, which is 3.75 units per second at the default 0.15.
            if (inTransition == true && bossBattleScript == null)
            {
                transform.position = new Vector2(transform.position.x + recoverySpeed * 25f * Time.deltaTime, transform.position.y);
            }
            else
            {
                // In the boss scene the runner instead eases toward the camera midpoint at 15
                // times recoverySpeed and stops once it is level with it.
                if (bossBattleScript != null)
                {
                    float posicionActual = transform.position.x;
                    float posicionCamara = puntoMedioCamara.position.x;

                    if (posicionActual < posicionCamara)
                    {
                        transform.position = new Vector2(transform.position.x + recoverySpeed * 15f * Time.deltaTime, transform.position.y);
                    }
                }
            }
        }
	}

    /// <summary>
    /// Starts the fast drift; it only has an effect while IgnoreEverything is true and no boss
    /// script is set.
    /// </summary>
    public void TransitionToBoss()
    {
        inTransition = true;
    }

    public float ReturnCurrentSpeed()
    {
        return runningSpeed;
    }

    public bool AskIfGrounded()
    {
        return grounded;
    }

    /// <summary>
    /// Keyboard input: C jumps unless the runner is slamming down, holding V slides on the ground
    /// or slams in the air every frame, and releasing V stands up unless something is overhead.
    /// </summary>
    void Control()
    {
        if (SuperHelmetsGameManager.instance.AskIfPaused() == false && DisableControls == false)
        {
            if (Input.GetKeyDown(KeyCode.C) && _estado != Estados.PushDown)
            {
                Salto();
            }

            if (Input.GetKey(KeyCode.V))
            {
                if(grounded == false)
                {
                    CrushToGround();
                }
                else
                {
                    Slide();
                }
            }

            if (Input.GetKeyUp(KeyCode.V) && cantChangeStance == false)
            {
                _estado = Estados.Running;
                anim.SetBool("sliding", false);
            }
        }
    }

    /// <summary>
    /// Clears the blinded flag, so the next mummy hit triggers the fish-eye effect again.
    /// </summary>
    public void Unblind()
    {
        cegado = false;
    }

    /// <summary>
    /// Each call inverts the armor flag and plays the ending sound, so repeated calls make the skin
    /// blink; Update forces the flag back on while more than 5 s remain.
    /// </summary>
    public void SirArthurFlashSkin()
    {
        if (anim.GetBool("arthur") == true)
        {
            anim.SetBool("arthur", false);
        }
        else
        {
            anim.SetBool("arthur", true);
        }
        GetComponent<AudioSource>().PlayOneShot(audioFiles.powerUpEnding, audioFiles.volumenSFX);
    }

    /// <summary>
    /// Ends armor by clearing the mode, firing the off trigger and clearing the flag, after which
    /// hits cost health again.
    /// </summary>
    public void FinishSirArthurState()
    {
        sirArthurMode = false;
        anim.SetTrigger("ArthurTriggerOff");
        anim.SetBool("arthur", false);
    }

    /// <summary>
    /// Forces the armor look on and logs the time.
    /// </summary>
    public void HelperArmor()
    {
        Debug.Log("Entra estado armadura " + Time.time);
        anim.SetBool("arthur", true);
    }
    //Jumping function
    public void Salto()
    {
        //Salto normal
        if (AskIfIsAlive() && SuperHelmetsGameManager.instance.AskIfPaused() == false && DisableControls == false)
        {
            // The normal tier checks jumped, not grounded, so walking off a ledge without jumping
            // still leaves it available; holding the dash button blocks it.
            if (pressingDash == false && jumped == false)
            {
                contador = 0;
                // The pause stops the overlap check from setting grounded back to true in the
                // frames right after lift-off, which would let the landing block clear jumped at
                // once.
                StartCoroutine(PauseGroundChecking());
                _estado = Estados.Jumping;
                grounded = false;
                GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidoSalto, audioFiles.volumenSFX);

                if (SuperHelmetsGameManager.instance.GamePlayMode == "Story" || SuperHelmetsGameManager.instance.GamePlayMode == "Infinite")
                {
                    // Setting the y velocity replaces any fall speed, so a jump starts with the
                    // same upward speed however fast the runner was falling.
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, jumpStr);
                }
                else
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, PlayerData.JumpStrength());
                }
                jumped = true;
                anim.SetBool("jumping", true);
            }
            //Doble Salto
            else if (grounded == false && doubleJump == true && _estado != Estados.Sliding)
            {
                GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidoSaltoDoble, audioFiles.volumenSFX);

                if (SuperHelmetsGameManager.instance.GamePlayMode == "Story" || SuperHelmetsGameManager.instance.GamePlayMode == "Infinite")
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, jumpStr);
                }
                else
                {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(0, PlayerData.JumpStrength());
                }
                anim.SetBool("jumping", true);
                doubleJump = false;
            }
            //Triple Salto
            else if (grounded == false && doubleJump == false && _estado != Estados.Sliding && extraJumps > 0 || UnlimitedEnergy)
            {
                // Spawns the gas effect slightly behind and below the runner; extra jumps always
                // use jumpStr, never character stats.
                Instantiate(SuperHelmetsGameManager.instance.Gases(), new Vector3(transform.position.x - 0.12f, transform.position.y - 0.2f, transform.position.z), SuperHelmetsGameManager.instance.Gases().transform.rotation);
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, jumpStr);
                anim.SetBool("jumping", true);

                //Este es un evento del logro de: Don't Let It Go
                if (PlayerPrefs.GetInt("LetItGo") != 0 || extraJumps <= 3)
                {
                    // Counter stored in PlayerPrefs: each extra jump lowers it by one and the
                    // achievement unlocks when it reaches 0, for example 3, 2, 1, 0 over three
                    // extra jumps before landing.
                    var logro = PlayerPrefs.GetInt("LetItGo");
                    PlayerPrefs.SetInt("LetItGo", logro - 1);
                    if (PlayerPrefs.GetInt("LetItGo") == 0)
                    {
                        HoF_achievementManager.instance.UnlockAchievement("Let it go");
                    }
                }

                if (UnlimitedEnergy == false)
                {
                    extraJumps--;
                }
            }
        }
    }

    /// <summary>
    /// Energy drink pickup: adds one charge with a sound, capped at 3; at the cap the pickup is
    /// still consumed and only a log line is written.
    /// </summary>
    void MoreJumps()
    {
        if (extraJumps == 3)
        {
            Debug.Log("Nothing happens");
        }
        else if (extraJumps < 3)
        {
            audioFiles.runnerSource.PlayOneShot(audioFiles.energySound, audioFiles.volumenSFXImportantes);

            extraJumps++;
        }
    }

    /// <summary>
    /// Armor or Immunity absorbs the hit entirely; otherwise losing the first life spawns the
    /// RopaADestruir prefab, and losing the second calls KillRunner.
    /// </summary>
    void RemoveHealth() //When the player gets hurt
    {
        if(sirArthurMode == false && Immunity == false)
        {
            if (vidaPlayer == 2)
            {
                Instantiate(SuperHelmetsGameManager.instance.RopaADestruir(), transform.position, transform.rotation);
            }

            vidaPlayer = vidaPlayer - 1;

            if (vidaPlayer == 0)
            {
                KillRunner();
            }
        }
    }

    /// <summary>
    /// Restores only from 1 to 2, with a sound; at 2 it logs and does nothing.
    /// </summary>
    public void GiveHealth() //Health pickup
    {
        if (vidaPlayer == 2)
        {
            Debug.Log("Nothing happens");
        }

        if (vidaPlayer == 1)
        {
            vidaPlayer = 2;

            GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidoVida, audioFiles.volumenSFXImportantes);
        }
    }

    /// <summary>
    /// Starts a swap into the alternate world and awards its achievement progress; FixedUpdate
    /// completes the swap on the next physics step through LlamadaInterpolacionAnimacion.
    /// </summary>
    void SwapToHappyLand()
    {
        Camera.main.GetComponent<Animator>().SetTrigger("EnMundoFeliz");
        HoF_achievementManager.instance.UnlockAchievement("Happy Land");
        HoF_achievementManager.instance.IncrementarLogro("Happy Land", 1);
        
        //Se inicia la activacion de cambio de mundo.
        swappingWorld = true;
        //Se pausa la generacion automatica.
        NewGenerator.instancia.DisableGeneration();
        //Activar animacion de cambio de mundos.
        NewGenerator.instancia.SwapMundoFeliz();
        //Cambia el GameManagementSingleton para saber en que mundo estamos.
        SuperHelmetsGameManager.instance.SetMundoActual("HappyLand");

    }

    /// <summary>
    /// Starts a swap the same way as SwapToHappyLand but without the camera trigger or
    /// achievements, restoring the world name saved in backUpOfWorld; the completing step flips
    /// enMundoFeliz back to false.
    /// </summary>
    public void BackToTheCity()
    {
        //Se inicia la activacion de cambio de mundo.
        swappingWorld = true;
        //Se pausa la generacion automatica.
        NewGenerator.instancia.DisableGeneration();
        //Activar animacion de cambio de mundos.
        NewGenerator.instancia.SwapMundoFeliz();
        //Se cambia el GameManagementSingleton para que nos aparezca el mundo original.
        SuperHelmetsGameManager.instance.SetMundoActual(SuperHelmetsGameManager.instance.backUpOfWorld);
    }

	/// <summary>
	/// Reacts according to the touched trigger's tag. Damage sources disable their collider, or ask
	/// it to pause itself, so one overlap costs at most one life.
	/// </summary>
	void OnTriggerEnter2D(Collider2D collider)
	{
        if(IgnoreEverything == false)
        {
            #region Colisiones Base
            // Kills whether or not armor or Immunity is active.
            if (collider.CompareTag("KillingBottom"))
            {
                KillRunner();
            }

            // Disabling the collider keeps a long overlap from removing more than one life; in
            // Arcade the distance slider is reset as well.
            if (collider.CompareTag("HugeObstacle"))
            {
                RemoveHealth();
                collider.enabled = false;

                if (SuperHelmetsGameManager.instance.GamePlayMode == "Arcade")
                {
                    SuperHelmetsGameManager.instance.ResetSliderValue();
                }
            }

            if (collider.CompareTag("1UP"))
            {
                GiveHealth();
                // Picked-up objects are removed from the manager's spawn list before they are
                // destroyed, so the list does not keep destroyed objects.
                SuperHelmetsGameManager.instance.listaObjetosCreados.Remove(collider.gameObject);
                Destroy(collider.gameObject);
            }

            // Ignored while already in the alternate world.
            if (collider.CompareTag("HappyLandShroom") && enMundoFeliz == false)
            {
                SwapToHappyLand();
                SuperHelmetsGameManager.instance.listaObjetosCreados.Remove(collider.gameObject);
                Destroy(collider.gameObject);
            }

            if (collider.CompareTag("EnergyDrink"))
            {
                MoreJumps();
                HoF_achievementManager.instance.IncrementarLogro("Energy", 1);

                SuperHelmetsGameManager.instance.listaObjetosCreados.Remove(collider.gameObject);
                Destroy(collider.gameObject);
            }

            // Picking up a helm while already armored restarts the 20 s window and replays the
            // trigger animation on layer 1 from its start.
            if (collider.CompareTag("SirArthurHelm"))
            {
                if (sirArthurMode == false)
                {
                    HoF_achievementManager.instance.UnlockAchievement("Arthur will be proud");

                    // The cast drops the fraction: a pickup at 37.8 s gives 57.
                    sirArthurTime = (int)Time.time + 20;

                    GetComponent<AudioSource>().PlayOneShot(audioFiles.heavyArmorSound, audioFiles.volumenSFX);
                    anim.SetBool("arthur", true);
                    anim.SetTrigger("ArthurTriggerOn");
                    sirArthurMode = true;
                }
                else
                {
                    GetComponent<AudioSource>().PlayOneShot(audioFiles.heavyArmorSound, audioFiles.volumenSFX);
                    anim.SetTrigger("ArthurTriggerOff");
                    sirArthurTime = (int)Time.time + 20;
                    anim.Play("ArthurTrigger", 1, 0);
                    anim.SetBool("arthur", true);
                    anim.SetTrigger("ArthurTriggerOn");
                    sirArthurMode = true;
                }

                SuperHelmetsGameManager.instance.listaObjetosCreados.Remove(collider.gameObject);
                Destroy(collider.gameObject);
            }

            if (collider.CompareTag("Obstacle"))
            {
                if (collider.GetComponent<Animator>() != null)
                {
                    collider.GetComponent<Animator>().SetBool("touched", true);
                }
                collider.enabled = false;
                // Random.Range with int arguments excludes its upper bound, so the index stays
                // inside sonidosColision.
                var randomSelect = Random.Range(0, audioFiles.sonidosColision.Length);
                GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidosColision[randomSelect], audioFiles.volumenSFX);

                // At 1 life this hit kills unless armor or Immunity applies, so the hurt flash is
                // only shown when a life will remain.
                if (vidaPlayer > 1)
                {
                    animUtils.CallFlashSprite(0.1f, true);
                }

                animUtils.CallFlashOtherSprite(0.1f, collider.GetComponentInChildren<SpriteRenderer>(), true, 0.1f, Color.white);
                animadorCamara.SetTrigger("Stronk");
                RemoveHealth();
                if (SuperHelmetsGameManager.instance.GamePlayMode == "Arcade" && sirArthurMode == false)
                {
                    SuperHelmetsGameManager.instance.ResetSliderValue();
                }
            }

            if (collider.CompareTag("HandSphinx"))
            {
                collider.GetComponent<ColliderUtils>().DisableColliderForASec();
                if (vidaPlayer > 1)
                {
                    animUtils.CallFlashSprite(0.1f, true);
                }

                animadorCamara.SetTrigger("Stronk");
                RemoveHealth();
            }

            // The bomb explodes and plays its sound even when armor or Immunity prevents the
            // death.
            if (collider.CompareTag("Explosive"))
            {
                if(sirArthurMode == false && Immunity == false)
                {
                    KillRunner();
                }

                animUtils.CallFlashOtherSprite(0.1f, collider.GetComponentInChildren<SpriteRenderer>(), true, 0.1f, Color.white);
                // RequireReceiver makes the engine log an error if nothing on the collider's
                // object has an Explode method.
                collider.SendMessage("Explode", SendMessageOptions.RequireReceiver);
                GetComponent<AudioSource>().PlayOneShot(audioFiles.explosionBomba, audioFiles.volumenSFXImportantes);

                if (SuperHelmetsGameManager.instance.GamePlayMode == "Arcade" && sirArthurMode == false)
                {
                    SuperHelmetsGameManager.instance.ResetSliderValue();
                }
            }

            // Rescued NPCs are removed from the spawn list but not destroyed, so they stay in the
            // scene after StopRunning.
            if (collider.CompareTag("NPC"))
            {
                SuperHelmetsGameManager.instance.AddWorker();
            
                collider.SendMessage("StopRunning", SendMessageOptions.RequireReceiver);
                Instantiate(thankYouObject, new Vector3(collider.transform.position.x,
                    collider.transform.position.y + 0.5f, collider.transform.position.z), thankYouObject.transform.rotation);
                GetComponent<AudioSource>().PlayOneShot(audioFiles.thankYouClip, audioFiles.volumenSFX);
                SuperHelmetsGameManager.instance.listaObjetosCreados.Remove(collider.gameObject);
            }



            // Mummy outcomes: the first hit while clear blinds and slows by 0.35, a hit while
            // already blinded only slows, and armor only stops the mummy, with no slowdown or
            // slider reset.
            if (collider.CompareTag("Mummy") && cegado == false && sirArthurMode == false)
            {
                HoF_achievementManager.instance.IncrementarLogro("Mummies", 1);
                HoF_achievementManager.instance.UnlockAchievement("StopMe");

                cegado = true;

                collider.SendMessage("StopRunning", SendMessageOptions.RequireReceiver);
                fishEye.SetTrigger("FishEye");
                GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidoMummy, audioFiles.volumenSFXImportantes);

                DisminuirSpeedMummy();
                SuperHelmetsGameManager.instance.listaObjetosCreados.Remove(collider.gameObject);

                if (SuperHelmetsGameManager.instance.GamePlayMode == "Arcade")
                {
                    SuperHelmetsGameManager.instance.ResetSliderValue();
                }
            }
            else if (collider.CompareTag("Mummy") && cegado == true && sirArthurMode == false)
            {
                HoF_achievementManager.instance.IncrementarLogro("Mummies", 1);
                HoF_achievementManager.instance.UnlockAchievement("StopMe");
                collider.SendMessage("StopRunning", SendMessageOptions.RequireReceiver);
                DisminuirSpeedMummy();
                GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidoMummy, audioFiles.volumenSFXImportantes);
                SuperHelmetsGameManager.instance.listaObjetosCreados.Remove(collider.gameObject);

                if (SuperHelmetsGameManager.instance.GamePlayMode == "Arcade")
                {
                    SuperHelmetsGameManager.instance.ResetSliderValue();
                }
            }
            else if (collider.CompareTag("Mummy") && sirArthurMode == true)
            {
                HoF_achievementManager.instance.IncrementarLogro("Mummies", 1);
                HoF_achievementManager.instance.UnlockAchievement("StopMe");

                collider.SendMessage("StopRunning", SendMessageOptions.RequireReceiver);
                GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidoMummy, audioFiles.volumenSFXImportantes);
                SuperHelmetsGameManager.instance.listaObjetosCreados.Remove(collider.gameObject);
            }

            // Counts as a rescued worker, like an NPC, and plays its clip at a fixed 1.4 volume.
            if (collider.CompareTag("Nyan"))
            {
                SuperHelmetsGameManager.instance.AddWorker();
                HoF_achievementManager.instance.IncrementarLogro("Nyan", 1);
                collider.SendMessage("StopRunning", SendMessageOptions.RequireReceiver);

                GetComponent<AudioSource>().PlayOneShot(audioFiles.nyan, 1.4f);
                SuperHelmetsGameManager.instance.listaObjetosCreados.Remove(collider.gameObject);
            }

            if (collider.CompareTag("Pato"))
            {
                // A lifetime count of scared ducks is kept in PlayerPrefs alongside the
                // achievement counter.
                var patosAsustados = PlayerPrefs.GetInt("PatosAsustados");
                PlayerPrefs.SetInt("PatosAsustados", patosAsustados + 1);
                HoF_achievementManager.instance.IncrementarLogro("Patos", 1);
                collider.SendMessage("Scare", SendMessageOptions.RequireReceiver);
            }

            // Boss hits: armor skips the health loss and slider reset but keeps the sound and
            // flash.
            if (collider.CompareTag("BossHitEnemy") && sirArthurMode == false)
            {
                collider.SendMessage("DisableColliderForASec", SendMessageOptions.RequireReceiver);

                var randomSelect = Random.Range(0, audioFiles.sonidosColision.Length);
                GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidosColision[randomSelect], audioFiles.volumenSFX);
                if (vidaPlayer > 1)
                {
                    animUtils.CallFlashSprite(0.1f, true);
                }

                if (SuperHelmetsGameManager.instance.GamePlayMode == "Arcade")
                {
                    SuperHelmetsGameManager.instance.ResetSliderValue();
                }
                RemoveHealth();
            }
            else if (collider.CompareTag("BossHitEnemy") && sirArthurMode == true)
            {
                collider.SendMessage("DisableColliderForASec", SendMessageOptions.RequireReceiver);

                var randomSelect = Random.Range(0, audioFiles.sonidosColision.Length);
                GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidosColision[randomSelect], audioFiles.volumenSFX);
                if (vidaPlayer > 1)
                {
                    animUtils.CallFlashSprite(0.1f, true);
                }
            }

            // Slows by the same 0.35 as a mummy but does not blind.
            if (collider.CompareTag("MummySlow") && sirArthurMode == false)
            {
                collider.SendMessage("DisableColliderForASec", SendMessageOptions.RequireReceiver);

                var randomSelect = Random.Range(0, audioFiles.sonidosColision.Length);
                GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidosColision[randomSelect], audioFiles.volumenSFX);

                DisminuirSpeedMummy();
                SuperHelmetsGameManager.instance.listaObjetosCreados.Remove(collider.gameObject);

                if (SuperHelmetsGameManager.instance.GamePlayMode == "Arcade")
                {
                    SuperHelmetsGameManager.instance.ResetSliderValue();
                }
            }

            // Blinds without slowing; the fish-eye effect only triggers if the runner is not
            // already blinded.
            if (collider.CompareTag("MummyBlind") && sirArthurMode == false)
            {
                collider.SendMessage("StopRunning", SendMessageOptions.RequireReceiver);
                if (cegado == false)
                {
                    fishEye.SetTrigger("FishEye");
                    cegado = true;
                }
                GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidoMummy, audioFiles.volumenSFXImportantes);
                SuperHelmetsGameManager.instance.listaObjetosCreados.Remove(collider.gameObject);

                if (SuperHelmetsGameManager.instance.GamePlayMode == "Arcade")
                {
                    SuperHelmetsGameManager.instance.ResetSliderValue();
                }
            }
            else if (collider.CompareTag("MummyBlind") && sirArthurMode == true)
            {
                collider.SendMessage("StopRunning", SendMessageOptions.RequireReceiver);
                GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidoMummy, audioFiles.volumenSFXImportantes);
                SuperHelmetsGameManager.instance.listaObjetosCreados.Remove(collider.gameObject);
            }

            if (collider.CompareTag("Hammer"))
            {
                SuperHelmetsGameManager.instance.AddHammer();
                GetComponent<AudioSource>().PlayOneShot(audioFiles.energySound, audioFiles.volumenSFX);
                Destroy(collider.gameObject);
            }

            // Starts the boss cinematic: the music stops, and IgnoreEverything hands movement to
            // the transition branch of Update and shuts off all later trigger reactions.
            if (collider.CompareTag("Vessel"))
            {
                audioFiles.instancia.musicSource.Stop();

                IgnoreEverything = true;
                SuperHelmetsGameManager.instance.boss.ActivarCinematica();
                Destroy(collider.gameObject);
            }
            #endregion
        }
	}

	public bool AskIfIsAlive()
	{
		return isAlive;
	}

	/// <summary>
	/// Slams down at a fixed 7.5 units per second, replacing any upward velocity; the PushDown
	/// stance also blocks the C jump in Control.
	/// </summary>
	void CrushToGround()
	{
		if (!SuperHelmetsGameManager.instance.AskIfPaused())
		{
			_estado = Estados.PushDown;

			anim.SetBool("getDown", true);

			GetComponent<Rigidbody2D>().velocity = new Vector2(0, -7.5f);
		}
	}

	/// <summary>
	/// Mobile release: stops the per-frame DashMobile calls and stands up unless something is
	/// overhead.
	/// </summary>
	public void ReleaseDashButton()
	{
		if (!DisableControls)
		{
			pressingDash = false;
			if (cantChangeStance == false)
			{
				_estado = Estados.Running;
				anim.SetBool("sliding", false);
			}
		}
	}

	/// <summary>
	/// Mobile dash: like holding V, it slams in the air or slides on the ground, and it sets
	/// pressingDash so Update repeats it every frame.
	/// </summary>
	public void DashMobile()
	{
		if (!SuperHelmetsGameManager.instance.AskIfPaused() && !DisableControls)
		{
			pressingDash = true;

			if (grounded == false)
			{
				CrushToGround();
			}
			else
			{
				Slide();
			}
		}
	}

	void Slide()
	{
		_estado = Estados.Sliding;
		anim.SetBool("sliding", true);
	}

	void DisminuirSpeed()
	{
		runningSpeed = runningSpeed - 0.25f;
	}

	/// <summary>
	/// A fixed 0.35 cut regardless of current speed: 2.0 becomes 1.65, and FixedUpdate growth then
	/// resumes from the lower value.
	/// </summary>
	void DisminuirSpeedMummy()
	{
		runningSpeed = runningSpeed - 0.35f;
	}

	/// <summary>
	/// This is the tutorial respawn. It waits 0.5 s for the shake and then 1.05 s for the fade
	/// before clearing spawned objects and moving the player to the checkpoint with both lives.
	/// </summary>
	IEnumerator MoveToHotSpot()
	{
		animadorCamara.SetTrigger("Stronk");
		yield return new WaitForSeconds(0.5f);
		mainCamera.GetComponent<Animator>().Play("fadeInOut");
		yield return new WaitForSeconds(1.05f);
		SuperHelmetsGameManager.instance.DestroyEverything();
		transform.position = TutorialRunnerHelper.instance.CheckPoint.position;
		Camera.main.gameObject.GetComponent<Camara>().CenterToPlayer();
		anim.SetBool("dead", false);
		anim.Play("SkinSelector");
		isAlive = true;
		// Setting 1 and then calling GiveHealth restores both lives and plays the health sound.
		vidaPlayer = 1;
		GiveHealth();
		slidingSet.SetActive(false);
		runningSet.SetActive(true);
		defaultSet.SetActive(true);
	}

	/// <summary>
	/// Death has three endings: Tutorial respawns at the checkpoint and stops the generator,
	/// BossLevel only plays the death state, and every other case reports the death and pauses into
	/// game over after 1.2 s.
	/// </summary>
	void KillRunner()
	{
		if(SuperHelmetsGameManager.instance.GamePlayMode == "Tutorial")
		{
			GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidoMuerte, audioFiles.volumenSFXImportantes);
			isAlive = false;
			// The upward velocity of 5 and sorting order 100 make the body pop up and fall in
			// front of everything else.
			GetComponent<Rigidbody2D>().velocity = new Vector2(0, 5.0f);
			GetComponent<SpriteRenderer>().sortingOrder = 100;
			slidingSet.SetActive(false);
			runningSet.SetActive(false);
			defaultSet.SetActive(false);
			anim.SetBool("sliding", false);
			anim.SetBool("getDown", false);
			anim.SetBool("dead", true);
			StartCoroutine(MoveToHotSpot());
			SuperHelmetsGameManager.instance.generator.gameObject.SetActive(false);
			return;
		}
        if (SuperHelmetsGameManager.instance.titleName == "BossLevel")
        {
            GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidoMuerte, audioFiles.volumenSFXImportantes);
            isAlive = false;
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 5.0f);
            GetComponent<SpriteRenderer>().sortingOrder = 100;
            slidingSet.SetActive(false);
            runningSet.SetActive(false);
            defaultSet.SetActive(false);
            anim.SetBool("sliding", false);
            anim.SetBool("getDown", false);
            anim.SetBool("dead", true);
            return;
        }

		// Armor does not prevent this path, for example falling off or touching KillingBottom, and
		// a death while armored unlocks an achievement.
		if (sirArthurMode == true)
		{
			HoF_achievementManager.instance.UnlockAchievement("It's super effective");
		}

        animadorCamara.SetTrigger("Stronk");


		GetComponent<AudioSource>().PlayOneShot(audioFiles.sonidoMuerte, audioFiles.volumenSFXImportantes);
		isAlive = false;
		GetComponent<Rigidbody2D>().velocity = new Vector2(0, 5.0f);
		GetComponent<SpriteRenderer>().sortingOrder = 100;
		slidingSet.SetActive(false);
		runningSet.SetActive(false);
		defaultSet.SetActive(false);
		anim.SetBool("dead", true);
		// Counts the death in analytics with a value of 1.
		AndroidGoogleAnalytics.instance.SendEvent("Datos curiosos", "Muertes", "Numero de muertes.", 1);
		StartCoroutine(FadeInGameOver());
	}

	/// <summary>
	/// Editor-only drawing of the floor check circle in yellow.
	/// </summary>
	void OnDrawGizmos()
	{
        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(floorChecker.position, groundCheckRadio);
	}

	/// <summary>
	/// Waits 0.02 s, just enough for the jump to lift the floor checker clear of the ground.
	/// </summary>
	IEnumerator PauseGroundChecking()
	{
		enableGroundChecking = false;

		yield return new WaitForSeconds(0.02f);

		enableGroundChecking = true;
	}

	/// <summary>
	/// Waits 1.2 s so the death animation plays before the manager's pause is called.
	/// </summary>
	IEnumerator FadeInGameOver()
	{
		yield return new WaitForSeconds(1.2f);
		SuperHelmetsGameManager.instance.CallPause();
	}

    /// <summary>
    /// Starts the 4 s game-over wait as a coroutine on this component.
    /// </summary>
    public void FadeInGoLong()
    {
        StartCoroutine(FadeInGameOverLong());
    }

    public IEnumerator FadeInGameOverLong()
    {
        yield return new WaitForSeconds(4f);
        SuperHelmetsGameManager.instance.CallPause();
    }

    /// <summary>
    /// Stance values held in _estado; Jumping is assigned by Salto, while the checks elsewhere test
    /// for Running, Sliding and PushDown.
    /// </summary>
    enum Estados
    {
        Running,
        Sliding,
        Jumping,
        PushDown
    }

    enum EstadoCamara
    {
        Clear,
        Cegado
    }
}
