/*
 * Drives an NPC runner that waits until the player comes within 6.5 units, then runs sideways and
 * jumps over obstacles on its own. Start picks the world skin, NPC style, speed and possibly a
 * mirrored direction, and adds the object to the game manager's created-object list. FixedUpdate
 * samples the ground. Update uses that result to toggle the jump animation, spawn dust on landing
 * and move the runner. Obstacle trigger contacts call Salto, and StopRunning plays a teleport
 * animation before destroying the object.
 */
using UnityEngine;
using System.Collections;

public class otherRunners : MonoBehaviour {
	public bool uniDirectional;

	public string estiloDeNPC;
	public GameObject prefabHumoSuelo;

	private GameObject oldTopObject;

	[HideInInspector]
	public Vector2 startingPoint;
	public GameObject RayoToBottom;
	public AudioClip sonidoSalto;

	public float fuerzaDeSalto=1;
	public float runningSpeed=1;
	public bool canJump=true;
	public bool grounded=true;
	bool isAlive=true;

	public Animator anim;
	float groundCheckRadio = 0.02f;
	public LayerMask layerSuelo;
	float emptyCheckRadio = 0.005f;



	
	public Transform floorChecker;
	public Transform emptyChecker;
	
	public float jumpStr = 1;
	bool doubleJump = true;
	bool enableGroundChecking = true;
	public bool occupied;
	private bool jumpNow;
	int rand;
	bool jumped=true;

	public float speedMin=1;
	public float speedMax = 1.75f;

	int randomNPC;




	
	void Awake () {
	   

	}

	/// <summary>
	/// Each world name sets its animator flag plus a worker variant of 0 or 1; a world not listed
	/// here sets neither.
	/// </summary>
	void CheckSkinWorker()
	{
		if(SuperHelmetsGameManager.instance.mundoActual=="City")
		{
			anim.SetBool("City",true);
			anim.SetInteger("randomWorker",Random.Range(0,2));
		}
		if(SuperHelmetsGameManager.instance.mundoActual=="Egipto")
		{
			anim.SetBool("Egipto",true);
			anim.SetInteger("randomWorker",Random.Range(0,2));
		}
		if(SuperHelmetsGameManager.instance.mundoActual=="Futuro")
		{
			anim.SetBool("Futuro",true);
			anim.SetInteger("randomWorker",Random.Range(0,2));
		}
		if(SuperHelmetsGameManager.instance.mundoActual=="Victoriano")
		{
			anim.SetBool("Victoriano",true);
			anim.SetInteger("randomWorker",Random.Range(0,2));
		}
		if(SuperHelmetsGameManager.instance.mundoActual=="Natural")
		{
			anim.SetBool("Natural",true);
			anim.SetInteger("randomWorker",Random.Range(0,2));
		}
		if(SuperHelmetsGameManager.instance.mundoActual=="VR")
		{
			anim.SetBool("VR",true);
			anim.SetInteger("randomWorker",Random.Range(0,2));
		}
	}
	
	void Start () {
	

		CheckSkinWorker ();


		randomNPC = Random.Range(0,SuperHelmetsGameManager.instance.npcList.Length);

		play = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();

		estiloDeNPC = SuperHelmetsGameManager.instance.npcList [randomNPC];




		anim.SetBool(estiloDeNPC,true);
		SuperHelmetsGameManager.instance.listaObjetosCreados.Add (this.gameObject);
		runningSpeed = Random.Range(speedMin,speedMax);

		if(!uniDirectional)
		{
			// Range(0, 2) yields 0 or 1, so on average half the runners are mirrored and move
			// left.
			inverso = System.Convert.ToBoolean(Random.Range (0,2));
			if (inverso) {
				this.gameObject.transform.localScale = new Vector3 (-transform.localScale.x, transform.localScale.y, transform.localScale.z);
			}
		}
	}


	private Estados _estado;
	enum Estados
	{
		Running,
		Sliding,
		Jumping,
		PushDown
	}
	
	Transform play;
	bool triggerRun = false;
	bool inverso;
	bool comprobandoFront;

	void Slide()
	{
		
		_estado=Estados.Sliding;
		
		
		
		
		anim.SetBool("sliding",true);
	}
	
	void Update () {

		// triggerRun is never cleared in this class, so once started the runner keeps going even
		// if the player moves away.
		if (Vector2.Distance (new Vector2 (play.position.x, play.position.y), new Vector2 (transform.position.x, transform.position.y)) <6.5f && !triggerRun) {	
			triggerRun=true;
		}


		if (isAlive && triggerRun) {
		

	
					if (grounded) {

						if (anim.GetBool ("jumping")) {
							anim.SetBool ("jumping", false);
						}

						// jumped records that the runner was airborne, so the dust prefab spawns
						// once, on the first grounded frame after a jump or fall.
						if (jumped)
						{


							Instantiate (prefabHumoSuelo, transform.position, prefabHumoSuelo.transform.rotation);

						}
						
						
						if (_estado != Estados.Sliding) {
							_estado = Estados.Running;
						}
					
						jumped =false;
					}


					if (!grounded)
					{
			jumped= true;

						// Nothing in this class resets occupied, so after the first airborne
						// frame, leaving an NPCJumpTrigger no longer makes this runner jump.
						occupied=true;
			
						
						anim.SetBool("jumping",true);
						
			
					}
		

			//Transform
			if(inverso||uniDirectional){
				// Mirrored and one-way runners move toward negative X, and the rest toward
				// positive X, at runningSpeed units per second.
				transform.Translate(-Vector2.right * runningSpeed * Time.deltaTime);
			}

			//Default
			else{	
			transform.Translate(Vector2.right * runningSpeed * Time.deltaTime);
			}
		}
	}

	private void FixedUpdate(){
	

		if(isAlive && triggerRun && enableGroundChecking)
		{
			// Ground is sampled in FixedUpdate to match the physics step; it is skipped while
			// PauseGroundChecking suspends checking after a jump.
			grounded = Physics2D.OverlapCircle(floorChecker.position, groundCheckRadio, layerSuelo);
			
		}


	}

	public void CallDestroyNow()
	{
		Destroy(this.gameObject);
	}

	void Salto(){
		// The grounded test blocks a second jump in mid-air. Ground checking is paused briefly so
		// that the next FixedUpdate, while the runner still touches the floor, does not set
		// grounded back to true at once.
		if (grounded == true) {
						grounded = false;
			StartCoroutine(PauseGroundChecking());
						anim.SetBool ("jumping", true);
						_estado = Estados.Jumping;
						GetComponent<Rigidbody2D>().velocity = new Vector2 (0, jumpStr);
			jumped = true;
		}
	}


	
	public void StopRunning()
	{
		Destroy(GetComponent<Collider2D>());
		this.enabled = false;
		anim.SetBool ("teleport", true);
		// Coroutines keep running on a disabled component, so the destroy still happens 0.4
		// seconds later.
		GetComponent<Rigidbody2D>().isKinematic = true;
		StartCoroutine(DestroyAfterAnim(0.2f));
	}
	
	IEnumerator PauseGroundChecking()
	{
		enableGroundChecking = false;
				yield return new WaitForSeconds (0.02f);
		enableGroundChecking = true;
	}
	
	IEnumerator DestroyAfterAnim(float length)
	{
		yield return new WaitForSeconds(length+0.2f);
		Destroy(this.gameObject);
	}
	
	void OnTriggerEnter2D(Collider2D col)
	{
		
		
		// && binds tighter than ||, so this requires canJump together with any one of the three
		// obstacle tags.
		if (canJump == true && col.CompareTag ("ObstacleNPC") || canJump == true && col.CompareTag ("Obstacle") ||canJump==true&& col.CompareTag("ObstacleNPCJumpSlide")) {
			
			
				Salto();
		}
	}
	
	void OnTriggerStay2D(Collider2D col){
		if (canJump == true && col.CompareTag ("ObstacleNPC") || canJump == true && col.CompareTag ("Obstacle")||canJump==true&& col.CompareTag("ObstacleNPCJumpSlide")){
			
				Salto();
		}
	}



	void OnTriggerExit2D(Collider2D collider)
	{
		if (canJump == true && collider.CompareTag ("NPCJumpTrigger")&&occupied==false) {
			rand = Random.Range(0,4);
					Salto();
		}
	}


	
	
}
