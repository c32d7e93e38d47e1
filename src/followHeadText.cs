using UnityEngine;

public class followHeadText : MonoBehaviour {

	public Transform target;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

		Vector3 enemyScreenPos;

		// Converts the target's world position to screen pixels every frame, so this element
		// tracks it. Needs a main camera.
		enemyScreenPos = Camera.main.WorldToScreenPoint (target.position);

		transform.position = enemyScreenPos;
	}
}
