/*
 * Execute runs up to three independent tutorial steps, each chosen by a flag: showing the Well
 * Done text, starting the generator at a given position, and setting extra jumps to 3.
 */
using UnityEngine;
using UnityEngine.UI;

public class WellDoneTrigger_Tutorial : MonoBehaviour {
    public Text WellDone;
    public bool activatesRandomGen;
    public GameObject randomGen;
    public int posPrimerBloque;
    public bool recoverEnergy;

    public void Execute()
    {

        if (WellDone != null)
        {
            audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.wellDoneSFX, audioFiles.instancia.volumenSFXImportantes);

            Debug.Log("Hell yeah, everything done!");
            WellDone.gameObject.SetActive(true);

            // Deactivating this object does not end the method, so the steps below still run in
            // this call.
            gameObject.SetActive(false);



        }

        if (activatesRandomGen)
        {
            // Both fields are set because NewGenerator.Start copies posPrimerBloque into
            // ultimaPosicionDeBloque only once. If Start has already run, the direct assignment is
            // what moves the next block.
            randomGen.GetComponent<NewGenerator>().posPrimerBloque = posPrimerBloque;
            randomGen.GetComponent<NewGenerator>().ultimaPosicionDeBloque = posPrimerBloque;
            randomGen.SetActive(true);
        }

        if (recoverEnergy)
        {
            SuperHelmetsGameManager.instance.player.extraJumps = 3;
        }



    }



}
