/*
 * Spawns obstacle prefabs at this object's position on a timer that reschedules itself through
 * Invoke. Start finds the runner on the Player-tagged object and calls Generate once. Each
 * Generate call picks a random delay, may spawn, and then schedules the next call after that
 * delay. Once the runner reports it is not alive, Generate returns without rescheduling, so the
 * loop ends.
 */
using UnityEngine;

public class BlockGen : MonoBehaviour {
	public GameObject[] blockSlowSpeed;
	public GameObject[] blockMidSpeed;
	public GameObject[] blockHiSpeed;

	public bool afectaSpeedPlayer;
	public bool puedeSerVacio;

	public float tiempoMin = 1, tiempoMax = 2;
    public ControladorRunner red;
	float lastGenerated;

	void Start () 
	{
        // The scene needs an object tagged Player that carries a ControladorRunner, or this lookup
        // throws before the first Generate.
        red = GameObject.FindGameObjectWithTag("Player").GetComponent<ControladorRunner>();
		Generate ();	
	}

	void Generate()
	{
        if (red.AskIfIsAlive())
        {
            if (afectaSpeedPlayer)
            {
                // Speed bands choose the delay window in seconds. For example, speed 2.5 gives 1.5
                // to 2, and exactly 5 lands in the 1.3 to 2 band because that test comes first.
                if (red.ReturnCurrentSpeed() <= 2f)
                {
                    tiempoMin = 1.7f; tiempoMax = 3;
                }
                else if (red.ReturnCurrentSpeed() <= 3f && red.ReturnCurrentSpeed() > 2f)
                {
                    tiempoMin = 1.5f; tiempoMax = 2;

                }
                else if (red.ReturnCurrentSpeed() <= 5f && red.ReturnCurrentSpeed() > 3f)
                {
                    tiempoMin = 1.3f; tiempoMax = 2;

                }
                else if (red.ReturnCurrentSpeed() >= 5f)
                {
                    // Above 5 both bounds are random, so each call gets a fresh window whose
                    // maximum stays under 2 seconds.
                    tiempoMin = Random.Range(0.5f, 0.7f); tiempoMax = Random.Range(1f, 1.7f);

                }
            }

            if (puedeSerVacio)
            {
                int numero = Random.Range(0, 3);
                // Only a roll of 0 (one in three) spawns. Rolls 1 and 2 leave a gap and roll again
                // later.
                if (numero == 0)
                {
                    float t = Random.Range(tiempoMin, tiempoMax);
                    // A delay equal to the previous one skips the spawn but still reschedules with
                    // it.
                    if (t != lastGenerated)
                    {
                        lastGenerated = t;

                        // Integer Random.Range excludes its upper bound, so the index stays inside
                        // a non-empty array.
                        Instantiate(blockSlowSpeed[Random.Range(0, blockSlowSpeed.Length)], transform.position, transform.rotation);

                    }
                    Invoke("Generate", t);
                }
                else
                {
                    Invoke("Generate", Random.Range(tiempoMin, tiempoMax));
                }
            }
            else
            {
                float t = Random.Range(tiempoMin, tiempoMax);
                if (t != lastGenerated)
                {
                    lastGenerated = t;

                    Instantiate(blockSlowSpeed[Random.Range(0, blockSlowSpeed.Length)], transform.position, transform.rotation);

                }
                Invoke("Generate", t);
            }

        }
	}


}
