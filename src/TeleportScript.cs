/*
 * Exposes one method that asks the game manager to run DestroyEverything.
 */
using UnityEngine;

public class TeleportScript : MonoBehaviour {

	public void DestroyWorld () {
        SuperHelmetsGameManager.instance.DestroyEverything();
	}
	

}
