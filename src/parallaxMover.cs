/*
 * Scrolls one parallax plane left at a rate set by the runner's rounded speed. When the plane's
 * local x reaches 0, it jumps to the linked plane's position, so the planes leapfrog. Start finds
 * the runner and the controller by tag, replacing the inspector values.
 */
using UnityEngine;

public class parallaxMover : MonoBehaviour {

	public ControladorRunner runner;
	public parallaxingController parallaxing;
	public Transform linkDelPlano;
	public float movingSpeedPlus = 0.2f;
    private bool insideCamera = true;
	// Use this for initialization
	void Start () 
	{
		runner = GameObject.FindGameObjectWithTag("Player").GetComponent<ControladorRunner>();
		parallaxing = GameObject.FindGameObjectWithTag("ParallaxController").GetComponent<parallaxingController>();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		float spd = runner.ReturnCurrentSpeed();
		if (runner.AskIfIsAlive() && !runner.swappingWorld && insideCamera)
        {
            if(transform.localPosition.x <= 0)
            {
                transform.position = linkDelPlano.position;
                if(SuperHelmetsGameManager.instance.mundoActual == "HappyLand")
                {
                    Debug.Log("HAOSHDOASD");
                }

            }
            // Example: speed 3.6 rounds to 4, so with movingSpeedPlus 0.2 the plane moves 0.8
            // units per second.
            transform.Translate(-Vector2.right * Mathf.Round(spd)  * movingSpeedPlus * Time.deltaTime);
        }	
	}

    public void SwapMountains()
    {
    }
}
