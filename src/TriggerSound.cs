/*
 * Plays its assigned clip once on this GameObject's AudioSource whenever Play is called.
 */
using UnityEngine;

public class TriggerSound : MonoBehaviour {

    public AudioClip sfx;
    
    public void Play()
    {

        GetComponent<AudioSource>().PlayOneShot(sfx);
    }
}
