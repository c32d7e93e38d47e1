using UnityEngine;

/// <summary>
/// Registered in the manager's list so that CallDestroyNow and Destruir can take it out again.
/// </summary>
public class DestructorDeMundos : MonoBehaviour {

    public bool isBossModule;


    void Start ()
    {
        SuperHelmetsGameManager.instance.listaObjetosCreados.Add(this.gameObject);

        // In Story mode a HappyLandShroom removes itself as soon as it spawns.
        if (SuperHelmetsGameManager.instance.GamePlayMode == "Story") {
            if (this.transform.CompareTag("HappyLandShroom"))
            {
                CallDestroyNow();
            }
        } // do not spawn happyland mushrooms if gamemode is story mode. 

        // Boss modules stay 25 seconds and everything else 15 before the timed removal.
        if(!isBossModule)
        Invoke ("Destruir", 15f); // 15 seconds for now.

        if(isBossModule)
            Invoke("Destruir", 25f);
    }

    void Destruir()
    {
        // Removal only happens while the player is alive. Otherwise the object stays, and it stays
        // in the list.
        if (SuperHelmetsGameManager.instance.AskIfPlayerIsAlive ()) {
            SuperHelmetsGameManager.instance.listaObjetosCreados.Remove (this.gameObject);
            Destroy (this.gameObject);
        }
    }

    public void CallDestroyNow()
    {
        SuperHelmetsGameManager.instance.listaObjetosCreados.Remove (this.gameObject);
        Destroy (this.gameObject);
    }

    /// <summary>
    /// Pickups tagged EnergyDrink, 1UP, SirArthurHelm or HappyLandShroom are destroyed, and taken out
    /// of the list, when they overlap an obstacle.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag ("Obstacle") && this.CompareTag("EnergyDrink")) {
            CallDestroyNow();
        }

        if (col.CompareTag ("Obstacle") && this.CompareTag("1UP")) {
            CallDestroyNow();
        }

        if (col.CompareTag ("Obstacle") && this.CompareTag("SirArthurHelm")) {
            CallDestroyNow();
        }

        if (col.CompareTag ("Obstacle") && this.CompareTag("HappyLandShroom")) {
            CallDestroyNow();
        }

    }
}
