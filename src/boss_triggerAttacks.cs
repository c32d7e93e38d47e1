/*
 * When a TriggerAttack collider enters and the generator's wave is full, the sphinx starts
 * fighting once. An attack is scheduled with a delay chosen from run speed and boss health. The
 * parent sphinx is marked as wanting to fight, and the generator switches to empty blocks.
 */
using UnityEngine;

public class boss_triggerAttacks : MonoBehaviour {

    public Sphinx_Controller sphinx;

    void OnTriggerEnter2D(Collider2D col)
    {

        if (col.CompareTag("TriggerAttack"))
        {

            Debug.Log(NewGenerator.instancia.blocksGenerated + " " + NewGenerator.instancia.BlocksToGenOnThisWave );
            if (NewGenerator.instancia.blocksGenerated == NewGenerator.instancia.BlocksToGenOnThisWave && !transform.GetComponentInParent<Sphinx_Controller>().wantsToFight)
            {
                Debug.Log("FIGHT!");

                // At speed 2.5 or less the attack waits 14 s. Above 2.5 and up to 4 it waits 8 s,
                // or 10 s once health is 1 or less. Above 4 no attack is scheduled, but the flag
                // and empty generation still apply.
                if (SuperHelmetsGameManager.instance.runspeed <= 2.5)
                {

                    sphinx.Invoke("RandomizeAttack", 14);
                }
                else if ((SuperHelmetsGameManager.instance.runspeed > 2.5) && (SuperHelmetsGameManager.instance.runspeed <= 4.0f))
                {

                    if (sphinx.SphinxHealth > 1)
                    {
                        sphinx.Invoke("RandomizeAttack", 8);
                    }
                    else
                    {
                        sphinx.Invoke("RandomizeAttack", 10);
                    }




                }
                transform.GetComponentInParent<Sphinx_Controller>().wantsToFight = true;
                NewGenerator.instancia.GenerateEmpty();

            }
        }


    }
}
