using UnityEngine;

public class runnerCinematica : MonoBehaviour {

	public GameObject prefabHumo;
    public AudioClip sonidoSalto;
    public AudioClip sonidoSuelo;

	public void SpawnHumo()
	{
        GetComponent<AudioSource>().PlayOneShot(sonidoSuelo, 0.4f);
        // The spawn is this position plus the prefab's own offset. Runner (2,0,0) with prefab
        // (0,-1,0) gives (2,-1,0).
        Instantiate (prefabHumo, transform.position + prefabHumo.transform.position, prefabHumo.transform.rotation);
	}

    public void JumpSound()
    {
        GetComponent<AudioSource>().PlayOneShot(sonidoSalto, 0.4f);
    }
}
