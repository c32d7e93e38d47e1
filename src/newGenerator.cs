/*
 * Builds the level ahead of the camera from prefab modules. Each FixedUpdate compares the camera's
 * x with ultimaPosicionDeBloque, the x of the next module. When the camera is within 4 units of
 * it, a module is instantiated there and the position moves forward. Worlds below 7 get random
 * scaffolding from arrays indexed by worldSelected. Boss worlds get 24-unit modules counted into a
 * wave. constantBlock lays flat ground instead. The static instancia lets other scripts read the
 * wave count and call GenerateEmpty, which switches to empty base modules.
 */
using UnityEngine;

public class NewGenerator : MonoBehaviour {

    /// <summary>
    /// Starting x of the first module; DisableGeneration and EnableGeneration also reset the next
    /// position to it.
    /// </summary>
    public int posPrimerBloque = 6;
    /// <summary>
    /// Number of counted boss modules in one wave; blocksGenerated is compared against it.
    /// </summary>
    public int BlocksToGenOnThisWave = 1;
    int penalizacionNextBloque;
    /// <summary>
    /// X where the next module goes; each placement moves it forward, and only the resets move it
    /// back.
    /// </summary>
    public int ultimaPosicionDeBloque;

    int posicionEnY = -3;
    float posicionEnYBoss = -2.6f;
    /// <summary>
    /// Gate around a placement; Generar and GenerarBoss set it to true again at their end.
    /// </summary>
    bool puedeCrear = true;

    /// <summary>
    /// Index into the per-world module arrays. A value of 7 or more selects boss generation, so
    /// each normal array needs an entry for every world below 7.
    /// </summary>
    public int worldSelected;


    public GameObject[] mundoFelizSuelo;


    public GameObject[] andamio10x8;
    public GameObject[] vigaSostenida4x2;
    public GameObject[] andamio10x8conViga;
    public GameObject[] andamio10x8Alternate;
    public GameObject[] andamioConTubos;
    public GameObject[] andamioBaseXL;

    public GameObject[] bossBlockBase;
    public GameObject[] bossBlock1;
    public GameObject[] bossBlock2;
    public GameObject[] bossBlock3;
    public GameObject[] bossBlock4;
    public GameObject[] bossBlock5;
    public GameObject[] bossBlock6;
    /// <summary>
    /// First prefab name of the last boss group placed; group 1 checks it before placing.
    /// </summary>
    string oldModule = string.Empty;



    public bool forceBoss;

    /// <summary>
    /// Boss modules counted in the current wave; GenerateEmpty resets it to 0.
    /// </summary>
    public int blocksGenerated;

    int seleccionAleatoria;

    GameObject camara;

    /// <summary>
    /// Set only in Start, so code that reads it before this component starts does not see this
    /// instance.
    /// </summary>
    public static NewGenerator instancia;

    bool disableCreacion;

    public bool constantBlock;
    public bool generateBossEmpty;

    public Sphinx_Controller boss;

   

	// Use this for initialization
	void Start () {

        // FixedUpdate needs camara, which is found by the exact name Main Camera.
        ultimaPosicionDeBloque = posPrimerBloque;
        camara = GameObject.Find("Main Camera");
        instancia = this;

        worldSelected = SuperHelmetsGameManager.instance.CurrentStage();
	}
	
	// Update is called once per frame
	void Update () {

        // GenerateEmpty zeroes blocksGenerated, and CountGenerate is skipped in empty mode. So
        // this leaves empty mode only if BlocksToGenOnThisWave is 0 or a caller changes the public
        // counter.
        if (generateBossEmpty && BlocksToGenOnThisWave == blocksGenerated)
        {
            generateBossEmpty = false;
            return;
        }



	}

    void FixedUpdate()
    {
        if (!disableCreacion)
        {
            if (!constantBlock)
            {

                // Example: with ultimaPosicionDeBloque at 6, the first module is placed once the
                // camera reaches x 2.
                if (camara.transform.position.x >= ultimaPosicionDeBloque - 4 && puedeCrear)
                {

                    puedeCrear = false;
                    if (!forceBoss && worldSelected < 7)
                    {
                        // Random.Range with ints excludes the maximum, so this draws 1 to 15.
                        seleccionAleatoria = Random.Range(1, 16);
                        Generar(seleccionAleatoria);
                    }
                    else if (worldSelected >= 7 || forceBoss)
                    {
                        if (!generateBossEmpty)
                        {
                            // Draws 1 to 24. In empty mode no roll is made, and 0 selects a base
                            // module.
                            seleccionAleatoria = Random.Range(1, 25);
                            GenerarBoss(seleccionAleatoria);
                        }
                        else
                        {
                            GenerarBoss(0);
                        }

                    }
                }
            }
            else
            {

                if (camara.transform.position.x >= ultimaPosicionDeBloque - 4 && puedeCrear)
                {

                    puedeCrear = false;
                    // 999 is the constant-block marker. Generar checks the field
                    // seleccionAleatoria for it, not the parameter, and places the flat ground in
                    // every world, boss worlds too.
                    seleccionAleatoria = 999;
                    Generar(seleccionAleatoria);
                }
            }
        }
    }

    void Generar(int aleatorio)
    {


        if (seleccionAleatoria == 999)
        {

            Instantiate(mundoFelizSuelo[0], new Vector3(ultimaPosicionDeBloque, posicionEnY, 0), transform.rotation);

            ultimaPosicionDeBloque += 2;


        }

        // The roll picks the module: 1 to 5 plain scaffold, 7 beam, 8 scaffold with beam, 9
        // alternate, 10 and 11 pipes, 12 to 14 wide base. A roll of 6 or 15 places nothing, and
        // the next physics step tries again at the same x.
        if (aleatorio >= 1 && aleatorio < 6)
        {
            Instantiate(andamio10x8[worldSelected], new Vector3(ultimaPosicionDeBloque, posicionEnY, 0), transform.rotation);
            // Random.Range(2, 4) moves the position by 2 or 3 units.
            ultimaPosicionDeBloque += Random.Range(2, 4);
        }

        if (aleatorio >= 7 && aleatorio < 8)
        {
            // The beam sits 0 or 1 unit above ground, and the position moves 2 to 4 units.
            Instantiate(vigaSostenida4x2[worldSelected], new Vector3(ultimaPosicionDeBloque, posicionEnY + Random.Range(0, 2), 0), transform.rotation);
            ultimaPosicionDeBloque += Random.Range(2, 5);
        }

        if (aleatorio >= 8 && aleatorio < 9)
        {
            Instantiate(andamio10x8conViga[worldSelected], new Vector3(ultimaPosicionDeBloque, posicionEnY, 0), transform.rotation);
            ultimaPosicionDeBloque += Random.Range(2, 4);
        }

        if (aleatorio >= 9 && aleatorio < 10)
        {
            Instantiate(andamio10x8Alternate[worldSelected], new Vector3(ultimaPosicionDeBloque, posicionEnY, 0), transform.rotation);
            ultimaPosicionDeBloque += Random.Range(2, 4);
        }

        if (aleatorio >= 10 && aleatorio < 12)
        {
            Instantiate(andamioConTubos[worldSelected], new Vector3(ultimaPosicionDeBloque, posicionEnY, 0), transform.rotation);
            // The wider modules add 2 more, so the position moves 4 or 5 units.
            ultimaPosicionDeBloque += Random.Range(2, 4) + 2;
        }

        if (aleatorio >= 12 && aleatorio < 15)
        {
            Instantiate(andamioBaseXL[worldSelected], new Vector3(ultimaPosicionDeBloque, posicionEnY, 0), transform.rotation);
            ultimaPosicionDeBloque += Random.Range(2, 4) + 2;
        }

        puedeCrear = true;



    }

    void GenerarBoss(int aleatorio)
    {

        // Before placing, a full wave with the boss wanting to fight switches to empty mode. The
        // current roll still places its module, but the count guard then skips it.
        if (!generateBossEmpty)
        {
            if (blocksGenerated == BlocksToGenOnThisWave && boss.wantsToFight)
            {
                GenerateEmpty();

            }
        }

        // Each boss module picks a random prefab from its group's array and moves the position 24
        // units. Rolls 3, 7 to 9, 13, 17 and 21 match no group and place nothing.
        if (aleatorio == 0)
        {
            int randomize = Random.Range(0, bossBlockBase.Length);

            Instantiate(bossBlockBase[randomize], new Vector3(ultimaPosicionDeBloque, posicionEnYBoss, 0), transform.rotation);

            ultimaPosicionDeBloque += 24;
        }
      

        if (aleatorio >= 1 && aleatorio < 3)
        {

            // After any group module is placed, oldModule holds one of these first names, so a
            // roll of 1 or 2 calls GenerarBoss again to draw anew. Every group array must be
            // non-empty because index 0 is read.
            if (oldModule == bossBlock1[0].name || oldModule == bossBlock2[0].name || oldModule == bossBlock3[0].name || oldModule == bossBlock4[0].name || oldModule == bossBlock5[0].name || oldModule == bossBlock6[0].name)
            {
                seleccionAleatoria = Random.Range(1, 25);
                GenerarBoss(seleccionAleatoria);
                return;
            }
            int randomize = Random.Range(0, bossBlock1.Length);

            Instantiate(bossBlock1[randomize], new Vector3(ultimaPosicionDeBloque, posicionEnYBoss, 0), transform.rotation);
            oldModule = bossBlock1[0].name;
            ultimaPosicionDeBloque += 24;

            if (!generateBossEmpty)
            {
                // A module counts toward the wave only outside empty mode, before the wave is full
                // and while the boss does not want to fight.
                if (blocksGenerated != BlocksToGenOnThisWave && !boss.wantsToFight)
                {
                    CountGenerate();
                }
            }

        }
        if (aleatorio >= 4 && aleatorio < 7)
        {



            int randomize = Random.Range(0, bossBlock2.Length);

            Instantiate(bossBlock2[randomize], new Vector3(ultimaPosicionDeBloque, posicionEnYBoss, 0), transform.rotation);
            ultimaPosicionDeBloque += 24;
            oldModule = bossBlock2[0].name;
            if (!generateBossEmpty)
            {
                if (blocksGenerated != BlocksToGenOnThisWave && !boss.wantsToFight)
                {
                    CountGenerate();
                }
            }

        }
        if (aleatorio >= 10 && aleatorio < 13)
        {

            int randomize = Random.Range(0, bossBlock3.Length);

            Instantiate(bossBlock3[randomize], new Vector3(ultimaPosicionDeBloque, posicionEnYBoss, 0), transform.rotation);
            oldModule = bossBlock3[0].name;
            ultimaPosicionDeBloque += 24;
            if (!generateBossEmpty)
            {
                if (blocksGenerated != BlocksToGenOnThisWave && !boss.wantsToFight)
                {
                    CountGenerate();
                }
            }
        }
        if (aleatorio >= 14 && aleatorio < 17)
        {

            int randomize = Random.Range(0, bossBlock4.Length);

            Instantiate(bossBlock4[randomize], new Vector3(ultimaPosicionDeBloque, posicionEnYBoss, 0), transform.rotation);
            oldModule = bossBlock4[0].name;
            ultimaPosicionDeBloque += 24;
            if (!generateBossEmpty)
            {
                if (blocksGenerated != BlocksToGenOnThisWave && !boss.wantsToFight)
                {
                    CountGenerate();
                }
            }
        }
        if (aleatorio >= 18 && aleatorio < 21)
        {

            int randomize = Random.Range(0, bossBlock5.Length);

            Instantiate(bossBlock5[randomize], new Vector3(ultimaPosicionDeBloque, posicionEnYBoss, 0), transform.rotation);
            oldModule = bossBlock5[0].name;
            ultimaPosicionDeBloque += 24;
            if (!generateBossEmpty)
            {
                if (blocksGenerated != BlocksToGenOnThisWave && !boss.wantsToFight)
                {
                    CountGenerate();
                }
            }
        }

        if (aleatorio >= 22 && aleatorio < 25)
        {

            int randomize = Random.Range(0, bossBlock6.Length);

            Instantiate(bossBlock6[randomize], new Vector3(ultimaPosicionDeBloque, posicionEnYBoss, 0), transform.rotation);
            oldModule = bossBlock6[0].name;
            ultimaPosicionDeBloque += 24;

            if (!generateBossEmpty)
            {
                if (blocksGenerated != BlocksToGenOnThisWave && !boss.wantsToFight)
                {
                    CountGenerate();
                }
            }
        }
        puedeCrear = true;

    }

    public void CountGenerate()
    {
        blocksGenerated++;
        Debug.Log("Count generate Called");
    }

    /// <summary>
    /// Both switches reset the next position to posPrimerBloque, so generation restarts at the
    /// first block's x.
    /// </summary>
    public void DisableGeneration()
    {
        disableCreacion = true;
        ultimaPosicionDeBloque = posPrimerBloque;
        
    }

    public void EnableGeneration()
    {
        disableCreacion = false;
        ultimaPosicionDeBloque = posPrimerBloque;
    }



    /// <summary>
    /// Toggles flat-ground generation, which FixedUpdate reads on the next physics step.
    /// </summary>
    public void SwapMundoFeliz()
    {
        Debug.Log("Entering Mundo");
        if (constantBlock == false)
        {
            constantBlock = true;
            
            

        }
        else
        {
            constantBlock = false;


        }
    }

    public void SwapBossGeneration()
    {

        

        
        if (generateBossEmpty == false)
        {
            generateBossEmpty = true;

        }
        else
        {
            generateBossEmpty = false;


        }
    }

    /// <summary>
    /// Leaves empty mode so that counted boss modules resume.
    /// </summary>
    public void GenerateObstacles(int difficulty)
    {
        Debug.Log("Generating Obstacles");
     
            generateBossEmpty = false;

        

    }

    /// <summary>
    /// Starts a new wave: the counter restarts at 0 and boss generation switches to base modules.
    /// </summary>
    public void GenerateEmpty()
    {
        blocksGenerated = 0;
        generateBossEmpty = true;



    }

}
