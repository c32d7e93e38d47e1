/*
 * Lets the runner throw hammers in a boss fight. Releasing X spends one hammer from the game
 * manager and launches a spinning prefab up and forward. Start schedules RunFaster after 10 s,
 * which sets recoverySpeed to 1.
 */
using UnityEngine;

public class runner_bossBattle : MonoBehaviour {

    public GameObject ThrowHammerPrefab;
    public Transform HammerSpawnPoint;

    // Use this for initialization
    void Start () {
        Invoke("RunFaster", 10);
	}

    public void ThrowHammer()
    {
        // The count is checked here as well, so a direct call to this public method also needs a
        // hammer.
        if (SuperHelmetsGameManager.instance.HammerCount >= 1)
        {
            
            GameObject hammer = Instantiate(ThrowHammerPrefab, HammerSpawnPoint.position, ThrowHammerPrefab.transform.rotation);
            audioFiles.instancia.runnerSource.PlayOneShot(audioFiles.instancia.throHammer, audioFiles.instancia.volumenSFX);
            hammer.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 180 + Vector2.right * 350);
            hammer.GetComponent<Rigidbody2D>().AddTorque(25);
            SuperHelmetsGameManager.instance.RemoveHammer();
        }

    }

    public void Update()
    {
        if (Input.GetKeyUp(KeyCode.X) && SuperHelmetsGameManager.instance.HammerCount >= 1)
        {
            ThrowHammer();

        }
    }

    void RunFaster()
    {
        transform.GetComponent<ControladorRunner>().recoverySpeed = 1f;
    }
}
