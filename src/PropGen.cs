/*
 * Turns a level spawn point into a random prefab when it starts. NeoGenerate, used for player
 * pickups, rolls one of six slots, four of them tied to a pickup whose chance is a base percentage
 * plus a CharSetup bonus. It destroys the spawn point's GameObject only when something spawned.
 * Generate, used otherwise, may leave a gap, or may swap an obstacle for a mushroom once score and
 * runner speed pass thresholds.
 */
using UnityEngine;

public class PropGen : MonoBehaviour {
    public GameObject[] blockList;
    public bool GeneratesPlayerStuff;
    public bool afectaSpeedPlayer;
	public bool puedeSerVacio;
    public int metersToSpawn;
    public bool mundoFelizAble;

    ControladorRunner red;

    public GameObject seta;
    public GameObject energy;
    public GameObject helmet;
    public GameObject heavyArmor;
    public float tiempoMin = 1;
    public float tiempoMax = 2;
	public int probabilidadDeVacio = 60;

    public float probabilidadSeta=5;
    public float probabilidadEnergy=5;
    public float probabilidadHelmet = 5;
    public float probabilidadHeavyArmor = 5;

    void Start() {
        if(GeneratesPlayerStuff)
        {
            NeoGenerate();
        }
        else
        {
            Generate();
        }

	}
	

    void NeoGenerate()
    {
        if(puedeSerVacio)
        {
            // Range(0, 6) gives 0 to 5, and results 4 and 5 spawn nothing.
            int generateOrNot = UnityEngine.Random.Range(0, 6);
            if (generateOrNot == 0)
            {
                // Outside these conditions, slot 0 is rerolled by a recursive call rather than
                // left empty.
                if(SuperHelmetsGameManager.instance.GamePlayMode!="Story" && SuperHelmetsGameManager.instance.puntos >= 1000 && SuperHelmetsGameManager.instance.player.runningSpeed >= 2.75f)
                {
                    // Range(0, 100) gives 0 to 99 and the test is inclusive, so with base 5 and a
                    // bonus of 0, rolls 0 to 5 pass: 6 in 100.
                    if (UnityEngine.Random.Range(0, 100) <= probabilidadSeta + CharSetup.instance.ShroomSpawn())
                    {
                        // Si entra en los Datos almacenados - La generación aleatoria seta,energy,helmet o energy.
                        Instantiate(seta.gameObject, transform.position, transform.rotation);
                        Destroy(gameObject);
                    }
                }
                else
                {
                    NeoGenerate();
                    return;
                }
            }
            else if (generateOrNot == 1)
            {
                if (UnityEngine.Random.Range(0, 100) <= probabilidadEnergy + CharSetup.instance.EnergySpawn())
                {

                    // Si entra en los Datos almacenados - La generación aleatoria seta,energy,helmet o energy.
                    Instantiate(energy.gameObject, transform.position, transform.rotation);
                    Debug.Log("It's Energy!");
                    Destroy(gameObject);
                }
            }
            else if (generateOrNot == 2)
            {
                if (UnityEngine.Random.Range(0, 100) <= probabilidadHelmet + CharSetup.instance.HelmetSpawn())
                {
                    // Si entra en los Datos almacenados - La generación aleatoria seta,energy,helmet o energy.
                    Instantiate(helmet.gameObject, transform.position, transform.rotation);
                    Debug.Log("It's a Helmet!");
                    Destroy(gameObject);
                }
            }
            else if (generateOrNot == 3)
            {
                if (UnityEngine.Random.Range(0, 100) <= probabilidadHeavyArmor + CharSetup.instance.HeavyArmorSpawn())
                {
                    // Si entra en los Datos almacenados - La generación aleatoria seta,energy,helmet o energy.
                    Instantiate(heavyArmor.gameObject, transform.position, transform.rotation);
                    Debug.Log("It's a Heavy Armor!");
                    Destroy(gameObject);
                }
            }
        }
    }

    void Generate()
    {
        if (puedeSerVacio)
        {
            // probObstacle ranges from 0 to 99; with probabilidadDeVacio at 60, rolls of 60 to 99
            // spawn something, so 40 in 100 spawn and the rest leave the spot empty.
            int probObstacle = UnityEngine.Random.Range(0, 100);
            int probSeta = UnityEngine.Random.Range(0, 40);

            if (probObstacle >= probabilidadDeVacio)
            {
                               
                // dependiendo de probabilidad, genera un peridodo vacío o un objeto
				Debug.Log (blockList.Length);

				if (mundoFelizAble && SuperHelmetsGameManager.instance.puntos >= metersToSpawn && ControladorRunner.instancia.ReturnCurrentSpeed() >= 3.7f)
				{
					// probSeta ranges from 0 to 39, so 3 in 40 eligible spawns become a mushroom.
					if (probSeta <= 2)
					{
						Instantiate(seta.gameObject, transform.position, transform.rotation);
					}
					else
					{
						Instantiate(blockList[UnityEngine.Random.Range(0, blockList.Length)], transform.position, transform.rotation);
					}
				}
				else
				{
					Instantiate(blockList[UnityEngine.Random.Range(0, blockList.Length)], transform.position, transform.rotation);
				}
            }
            else
            {
             
            }
        }
        else if (SuperHelmetsGameManager.instance.GamePlayMode != "Story" && mundoFelizAble && SuperHelmetsGameManager.instance.puntos >= metersToSpawn && ControladorRunner.instancia.ReturnCurrentSpeed() >= 3.7f)
        {
            Instantiate(seta.gameObject, transform.position, transform.rotation);
        }
        else
        {
            Instantiate(blockList[UnityEngine.Random.Range(0, blockList.Length)], transform.position, transform.rotation);
        }

        // Destroys only this component, not its GameObject, unlike the spawns in NeoGenerate.
        Destroy(this);
        
    }

    /// <summary>
    /// Weighted pick that returns the chosen index as a float: a point in the range from 0 to the
    /// total is walked through the weights, subtracting each weight it passes. With weights {1, 3}
    /// and a point of 2.5, the point is not under 1, so it becomes 1.5, which is under 3, and 1 is
    /// returned.
    /// </summary>
    float Choose(float[] probs) {

        float total = 0;

        foreach (float elem in probs) {
            total += elem;
        }

        float randomPoint = Random.value * total;

        for (int i = 0; i < probs.Length; i++)
        {
            if (randomPoint < probs[i]) {
                return i;
            }
            else {
                randomPoint -= probs[i];
            }
        }

        // Fallback for when the walk passes every weight, as when Random.value is 1 and the point
        // equals the total; it returns the last index.
        return probs.Length - 1;
    }
	
}
