/*
 * Reacts only to the first particle collision. It sends StopRunning up the parent chain, plays a
 * sound, and sets messageSent so that later hits are ignored.
 */
using UnityEngine;

public class MummyWaterHelper : MonoBehaviour {
    bool messageSent;

    void Start()
    {
    }

    void OnParticleCollision(GameObject other)
    {
        if(!messageSent)
        {
            //Water hit on OC Mummy
            Debug.Log("Colision " + other.name);
            transform.SendMessageUpwards("StopRunning", SendMessageOptions.DontRequireReceiver);
            audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.sonidoMummy, audioFiles.instancia.volumenSFXImportantes);
            messageSent = true;
        }
         
    }

}
