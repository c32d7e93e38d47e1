/*
 * Switches the runner between a transition display and normal play. ToBossFight draws the player
 * and its ghosting particles above everything and sets IgnoreEverything. MakePlayerPlayable moves
 * both to the back, stops the particles and clears the flag.
 */
using UnityEngine;

public class Helper_Transiciones : MonoBehaviour {
    public ControladorRunner runner;
    Vector3 centerPos;
    public void ToBossFight()
    {
        // 32767 is the highest sorting order Unity accepts, and the particles at 32765 stay just
        // beneath the player.
        runner.transform.GetComponent<SpriteRenderer>().sortingOrder = 32767;
        runner.ghostingParticle.gameObject.GetComponent<Renderer>().sortingOrder = 32765;
        runner.ghostingParticle.gameObject.SetActive(true);
        runner.IgnoreEverything = true;
    }
    public void MakePlayerPlayable()
    {

        runner.transform.GetComponent<SpriteRenderer>().sortingOrder = -20;
        runner.ghostingParticle.Stop();
        runner.ghostingParticle.gameObject.GetComponent<Renderer>().sortingOrder = -25;
        runner.ghostingParticle.gameObject.SetActive(false);
        runner.IgnoreEverything = false;
    }
    public void PlayAudioToBossBattle()
    {
        audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.toBossBattle, 1);
    }
    
}
