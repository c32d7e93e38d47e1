/*
 * While the runner is alive, not swapping worlds and not ignoring everything, the camera moves
 * right at the runner's speed each frame. It also slides a fish-eye RawImage's UV rectangle to
 * follow the player's viewport x. The other public methods reset the camera position, toggle
 * scenery, or forward transitions to the runner, the game manager or the assigned Animator.
 */
using UnityEngine;

public class Camara : MonoBehaviour {

	public ControladorRunner target;
	public Transform midPointCamera;
	public Animator animator;

	public GameObject happyMountains1;
	public GameObject happyMountains2;

	public UnityEngine.UI.RawImage ojoDePez;
	/// <summary>
	/// Reset pose: MoveToZero copies all three axes, while SetYofCamera and CenterToPlayer take
	/// only y and z.
	/// </summary>
	Vector3 zeroPosition = new Vector3 (0,-1.3f,-1.5f);

	void Awake()
	{
		target = GameObject.FindGameObjectWithTag ("Player").GetComponent<ControladorRunner>();
	}

	void Update()
	{
		if (target.AskIfIsAlive () && !target.swappingWorld && !target.IgnoreEverything) {
			transform.Translate (Vector2.right * target.runningSpeed * Time.deltaTime);
			transform.position.Normalize ();

			Rect realposition = ojoDePez.uvRect;
			 Vector3 pos = target.transform.position;
			// If the player sits at viewport x 0.4, uv x becomes 0, and at 0.5 it becomes -0.1.
			realposition.x = -Camera.main.WorldToViewportPoint (pos).x+0.4f;
			ojoDePez.uvRect = realposition;
		}
	}

	public void MoveToZero()
	{
		transform.position = zeroPosition;
	}
	public void SetYofCamera()
	{
		// Only x is kept.
		transform.position = new Vector3 (transform.position.x, zeroPosition.y, zeroPosition.z);
	}
	public void CenterToPlayer()
	{
		// Snaps x to the game manager's player, and y and z return to the reset values.
		transform.position = new Vector3 (SuperHelmetsGameManager.instance.player.transform.position.x, zeroPosition.y, zeroPosition.z);

	}

	public void EnableMountains()
	{
		happyMountains1.SetActive (true);
		happyMountains2.SetActive (true);
	}

	public void BackToTheCity()
	{
		happyMountains1.SetActive (false);
		happyMountains2.SetActive (false);

		// Sets the Despierta trigger on the main camera's Animator, then hands control back to the
		// runner.
		Camera.main.GetComponent<Animator> ().SetTrigger ("Despierta");
		target.BackToTheCity ();
	}





	public void DestroyEverything()
	{
		SuperHelmetsGameManager.instance.DestroyEverything ();
	}
	public void ToBoss()
	{
		animator.SetTrigger ("ToBoss");
		
	}
	public void PlayerToBoss()
	{
		SuperHelmetsGameManager.instance.player.TransitionToBoss ();
	}
	public void LoadBossLevel()
	{
		SuperHelmetsGameManager.instance.LoadBossLevel ();
	}
	
}
