/*
 * Drives a bird that idles until scared and then flies off. Start picks one of three looks. Once
 * FinishedTransition has been called, Update rolls idle animations; after Scare, it chooses a
 * flight direction and speed once and then moves the bird along it every frame.
 */
using UnityEngine;

public class PajaroBehaviour : MonoBehaviour
{
    // REFERENCES

    private Transform play;
    private Animator anim;

    // COMPARTMENTS
    public int pajaroRandom;

    // BOOLEANS

    private bool triggerRun = false;
    private bool inverso;
    private bool scared;

    // VARIABLES

    private bool transicionAnimacion = true;
    private Vector3 randomDir;
    private int direccion;
    private float velocidad;


    void Start () {

        // Range with int bounds excludes the upper bound, so this yields 1, 2 or 3, each matching
        // one animator flag.
        pajaroRandom = UnityEngine.Random.Range(1, 4);

        anim = transform.GetComponent<Animator>();
        if (pajaroRandom == 1) anim.SetBool("Pajaro1", true);
        else if (pajaroRandom == 2) anim.SetBool("Pajaro2", true);
        else if (pajaroRandom == 3) anim.SetBool("Pajaro3", true);
    }

    void Update()
    {
        if (!triggerRun)
        {
            if (scared)
            {
                // DIRECCIÓN COMPLETAMENTE RANDOM
                float signoX = Random.Range(-1f, 1f);
                if (signoX < 0)
                {
                    transform.localScale = new Vector3(-1f, transform.localScale.y, transform.localScale.z);
                }
                else
                {
                    transform.localScale = new Vector3(1f, transform.localScale.y, transform.localScale.z);
                }
                
                // The lower bound of 0.1 keeps the flight always upward, while X may point either
                // way and flips the sprite to match.
                float signoY = Random.Range(.1f, 1f);

                // VELOCIDADES
                velocidad = UnityEngine.Random.Range(4.5f, 5.8f);

                // Almaceno la dirección del vuelo
                randomDir = new Vector3(signoX, signoY, 0);

                // Normalizo la dirección para que se mantenga el ángulo
                randomDir = randomDir.normalized * .5f;

                // Lanzo el vuelo
                triggerRun = true;

                
                // LANZO ANIMACIÓN
                anim.SetTrigger("Volar");
            }
            else
            {
                if (!transicionAnimacion)
                {
                    // Rolls 0 to 9 each frame: 1 pecks, 2 scratches, 3 to 9 return to idle, and 0
                    // sets no trigger.
                    int numeroRandom = UnityEngine.Random.Range(0, 10);

                    if (numeroRandom == 1) anim.SetTrigger("Picotear");
                    else if (numeroRandom == 2) anim.SetTrigger("Rascarse");
                    else if (numeroRandom >= 3) anim.SetTrigger("Idle");
                }
            }
        }

        if (triggerRun)
        {
            // randomDir has length 0.5, so with velocidad 5 the bird moves 2.5 units per second in
            // any direction; the speed range 4.5 to 5.8 gives 2.25 to 2.9.
            transform.Translate(randomDir * velocidad * Time.deltaTime);
        }
    }


    public void FinishedTransition()
    {
        transicionAnimacion = false;
    }

    // Si tiene que salir volando
    public void Scare()
    {
        scared = true;
        GetComponent<Collider2D>().enabled = false;
    }

    // Para que deje de animar
    public void DisableThis()
    {
        transform.GetComponent<Animator>().enabled = false;
    }
}
