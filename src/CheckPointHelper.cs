/*
 * Deactivates every object in toDisable one and a half seconds after Disable is called, running
 * the wait as a coroutine.
 */
using UnityEngine;
using System.Collections;

public class CheckPointHelper : MonoBehaviour {

    public GameObject[] toDisable;

    public void Disable()
    {
        StartCoroutine(DisableNow()); 
    }

    IEnumerator DisableNow()
    {
        yield return new WaitForSeconds(1.5f);
        foreach(GameObject go in toDisable)
        {
            go.SetActive(false);
        }
    }
}
