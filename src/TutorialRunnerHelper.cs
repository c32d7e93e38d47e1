/*
 * Sits on the tutorial runner. Its trigger collisions record the last checkpoint, count energy
 * drinks and forward Execute to trigger objects, and RefillEnergy restores the jumps.
 */
using UnityEngine;

public class TutorialRunnerHelper : MonoBehaviour
{
	public Transform CheckPoint;
	public static TutorialRunnerHelper instance;
	public int botellasEnergiaTaken;

	// Use this for initialization
	void Start ()
	{
		instance = this;
	}

	void OnTriggerEnter2D (Collider2D col)
	{
		if (col.CompareTag ("Checkpoint")) {
			CheckPoint = col.transform;
			col.gameObject.SendMessage ("Disable", SendMessageOptions.DontRequireReceiver);
		}
		if (col.CompareTag ("EnergyDrink")) {
			botellasEnergiaTaken++;
		}
		if (col.CompareTag ("TriggerPlayer")) {
			col.SendMessage ("Execute", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void RefillEnergy ()
	{
		// 3 is the highest index that the four-slot outfit sprite arrays accept.
		GetComponent<ControladorRunner> ().extraJumps = 3;
	}
}
