/*
 * Keeps the object's BoxCollider2D on by default. It turns the collider off on request and back on
 * after 0.65 seconds, or at once when the component is disabled.
 */
using UnityEngine;
using System.Collections;

public class ColliderUtils : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        transform.GetComponent<BoxCollider2D>().enabled = true;
    }

    public void DisableColliderForASec()
    {
        StartCoroutine(DisableCollider());
        // The collider can be switched off right after the coroutine starts, because the coroutine
        // waits before turning it back on.
        transform.GetComponent<BoxCollider2D>().enabled = false;
    }

    IEnumerator DisableCollider()
    {
        yield return new WaitForSeconds(0.65f);
        transform.GetComponent<BoxCollider2D>().enabled = true;
    }

    void OnDisable()
    {
        Debug.Log("Disabled Collider");
        transform.GetComponent<BoxCollider2D>().enabled = true;
    }


}
