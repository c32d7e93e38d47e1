/*
 * Runs one gameplay scene: it reads saved settings and the play mode, picks the world and outfit,
 * then each frame turns the player's running distance into points and a progress slider. The
 * static instance lets other scripts reach it. The player is found by the Player tag in Start and
 * read by most methods, so Start must run before Update and LateUpdate. Pausing, game over, boss
 * transitions and scene loads all go through here, while PlayerPrefs keys such as MusicStatus,
 * HiScore and Saved carry state between scenes. uberSpeed links the Arcade slider, the larger
 * worker counts in AddWorker and the ghosting effect.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using UnityEngine.UI;
using GameDataEditor;

/// <summary>
/// Serializable so each outfit can be filled in from the inspector; uniqueName is matched against
/// the PlayerEquiped preference in Start.
/// </summary>
[System.Serializable]
public class CharactersForGameManager
{
    public string uniqueName = string.Empty;
    public RuntimeAnimatorController SkinAnimator;
    public GameObject brokenClothes;
    public GameObject gasesPrefab;

    /// <summary>
    /// Each array has four slots indexed by the player's extraJumps, so that value must stay
    /// between 0 and 3. The three arrays are used for two lives left, one life left and
    /// sirArthurMode.
    /// </summary>
    public Sprite[] spriteRopa2UpOrdenados = new Sprite[4];
    public Sprite[] spriteRopa1UpOrdenados = new Sprite[4];
    public Sprite[] spriteRopaSirArthurOrdenados = new Sprite[4];

}

public class SuperHelmetsGameManager : MonoBehaviour
{
	public bool doubleWorkerTime = false;
	public GameObject[] MainControlCanvases;
	public string GamePlayMode = System.String.Empty;
	public string levelName;
	public string bossLevelName;
	public string nextLevelName;
	public string mundoActual = "City";
	public string dificultad = "Normal";
	public string titleName = System.String.Empty;
	public string LevelNameToUnlock = System.String.Empty;
	public int MetrosNecesarios;
	public Slider sliderMetros;
	public ListaDeMundos[] listaMundos;
	private GameObject holderInicioMundoActual;
	/// <summary>
	/// Position in listaMundos of the current world, found in SetMundoActual and passed to the
	/// parallax controller.
	/// </summary>
	private int indiceMundo;
	public parallaxingController parallaxController;
	public List<GameObject> listaObjetosCreados;
	public string codigoGoogleAnalytics;
	public CharactersForGameManager[] characterOutfits;
	public Animator animatorTeleport;
	public Text HammerCountLabel;
	public int HammerCount;
	public GameObject pauseMenu;
	public Text puntuacion;
	public GameObject finalScoreGO;
	public NewGenerator generator;
	public Text finalScore;
	public GameObject newHiScore;
	public ControladorRunner player;
	public string[] npcList;
	public audioFiles audioFile;
	[SerializeField]
	public int puntos;
	public int obrerosSalvados;
	/// <summary>
	/// Distance not yet turned into points; Update converts it 0.2 units at a time.
	/// </summary>
	private float metros;
	public float runspeed;
	public Image currentSprite;
	public Text saved;
	private bool pausado;
	/// <summary>
	/// Index into characterOutfits chosen in Start; the sprite updates and all outfit getters read
	/// it.
	/// </summary>
	private int indiceSkin;
	public static SuperHelmetsGameManager instance;
	private string previousWorld;
	public bool internet;
	public Text StageTitle;

	public Sphinx_Controller boss;

	public Animator WhiteFlashAnimator;

	/// <summary>
	/// Either 0 or 1. It is 1 while the Arcade slider is full, which stops the slider filling and
	/// gives extra workers in AddWorker.
	/// </summary>
	private int uberSpeed = 0;

	public string backUpOfWorld;

	void Awake ()
	{
		// instance is set here in Awake, so other scripts can use it from their own Start onward.
		levelName = Application.loadedLevelName;
		Application.targetFrameRate = 30;
		instance = this;
		dificultad = PlayerPrefs.GetString ("Difficulty");
		// The tutorial sends no analytics.
		if (GamePlayMode != "Tutorial") {
			SA_Singleton<AndroidGoogleAnalytics>.instance.SendView ("Nivel 1");
			SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent ("Datos curiosos", "Partidas", "Numero de partidas jugadas.", 1);
		} else {
			Debug.Log ("Modo test on");
		}
		// MusicStatus 1 means music off and 0 means on; any other value leaves the music source as
		// it is.
		if (PlayerPrefs.GetInt ("MusicStatus") == 1) {
			audioFile.musicSource.mute = true;
			audioFile.musicSource.Stop ();
		} else if (PlayerPrefs.GetInt ("MusicStatus") == 0) {
			audioFile.musicSource.mute = false;
			audioFile.musicSource.Play ();
		}
		// Story, Infinite and Tutorial keep the world set in the inspector; any other mode, such
		// as Arcade, loads the stage picked in the menu.
		if (GamePlayMode != "Story" && GamePlayMode != "Infinite" && GamePlayMode != "Tutorial") {
			mundoActual = PlayerPrefs.GetString ("StageSelected");
			backUpOfWorld = mundoActual;
		}
		if (GamePlayMode == "Infinite") {
			backUpOfWorld = "City";
		}
		// Arcade titles are set per world in SetMundoActual instead.
		if (StageTitle != null && GamePlayMode != "Arcade") {
			StageTitle.text = titleName;
		}
		//Recargar la info del Datamanager
		GDEDataManager.Init ("hofdt", false);
	}

	// Use this for initialization
	void Start ()
	{
		// Found by tag each time the scene starts; every per-frame method dereferences it.
		player = GameObject.FindGameObjectWithTag ("Player").GetComponent<ControladorRunner> ();
		SetMundoActual (mundoActual);

		// contador grows only on outfits that don't match, so it equals the position of the match.
		// With outfits A, B, C and B equipped, A bumps it to 1 and then B sets indiceSkin to 1.
		// With no match, indiceSkin keeps its current value.
		if (GamePlayMode == "Arcade") {
			int contador = 0;
			SetSpeedForDifficulty ();
			foreach (var outfit in characterOutfits) {
				if (outfit.uniqueName == PlayerPrefs.GetString ("PlayerEquiped")) {
					indiceSkin = contador;
				} else {
					contador++;
				}
			}
		} else {
			indiceSkin = 0;
		}

		currentSprite.sprite = characterOutfits [indiceSkin].spriteRopa2UpOrdenados [player.extraJumps];
		currentSprite.enabled = true;
		// Story levels without a boss measure progress toward MetrosNecesarios. Boss levels and
		// Infinite go through BossSlider, which changes nothing when there is no boss. Arcade and
		// Tutorial leave the slider as set up in the scene.
		if (GamePlayMode != "Arcade" && GamePlayMode != "Tutorial") {
			if (boss == null && GamePlayMode != "Infinite") {
				sliderMetros.maxValue = MetrosNecesarios;
			} else {
				BossSlider ();
			}
		}

		// Reaching this level marks the named stage as unlocked in the GDE data loaded in Awake.
		if (GamePlayMode == "Story" && LevelNameToUnlock != System.String.Empty) {
			GDEStageData myData;
			GDEDataManager.DataDictionary.TryGetCustom (LevelNameToUnlock, out myData);
			if (!myData.Unlocked) {
				myData.Unlocked = true;
			}
		}
		// Read only once, here; the later analytics and leaderboard calls are skipped when it is
		// false.
		internet = GetComponent<InternetCheck> ().TestConnectionForGame ();
	}
	
	/// <summary>
	/// Sets the player's speed caps from dificultad; an unknown value leaves both caps unchanged.
	/// </summary>
	public void SetSpeedForDifficulty ()
	{
		if (dificultad == "Easy") {
			player.limiteSpeed = 2.5f;
			player.limiteHardMode = 3.0f;
		} else if (dificultad == "Normal") {
			player.limiteSpeed = 3.5f;
			player.limiteHardMode = 3.75f;
		} else if (dificultad == "Hard") {
			player.limiteSpeed = 4.5f;
			player.limiteHardMode = 5.2f;
		} else if (dificultad == "Hell") {
			player.limiteSpeed = 5f;
			player.limiteHardMode = 5.8f;
		}
	}

	public void OpenTwitter ()
	{
		Application.OpenURL ("https://twitter.com/ExampleStudio");
	}

	public void OpenFacebook ()
	{
		Application.OpenURL ("https://www.facebook.com/ExampleStudio");
	}

	/// <summary>
	/// Maps the world name to a fixed stage number from 0 to 11; any unknown name returns 0, the
	/// same as City.
	/// </summary>
	public int CurrentStage ()
	{
		if (mundoActual == "City") {
			return 0;
		} else if (mundoActual == "Happy World") {
			return 1;
		} else if (mundoActual == "VR") {
			return 2;
		} else if (mundoActual == "Egipto") {
			return 3;
		} else if (mundoActual == "Futuro") {
			return 4;
		} else if (mundoActual == "Victoriano") {
			return 5;
		} else if (mundoActual == "Natural") {
			return 6;
		} else if (mundoActual == "Boss Egypt") {
			return 7;
		} else if (mundoActual == "Boss City") {
			return 8;
		} else if (mundoActual == "Boss Dystopia") {
			return 9;
		} else if (mundoActual == "Boss Victorian") {
			return 10;
		} else if (mundoActual == "Boss Futuro") {
			return 11;
		} else {
			return 0;
		}
	}

	/// <summary>
	/// The boss bar has three steps, one per boss hit point, and starts full.
	/// </summary>
	public void BossSlider ()
	{
		if (boss != null) {
			Debug.Log ("Boss Slider Called");
			sliderMetros.maxValue = 3;
			sliderMetros.value = sliderMetros.maxValue;
		}
	}

	/// <summary>
	/// For sphinxDifficulty 1 to 5 alike, the boss's current health picks the bar value and colour:
	/// 3 is white, 2 orange, 1 red and 0 white again. Each call in those cases also adds 0.5 to the
	/// player's running speed. Any other difficulty changes nothing.
	/// </summary>
	public void UpdateSliderBoss (int hp)
	{

		if (boss != null) {
			if (boss.sphinxDifficulty == 1) {
				if (boss.SphinxHealth == 3) {
					sliderMetros.value = 3;
					sliderMetros.image.color = Color.white;
				} else if (boss.SphinxHealth == 2) {
					sliderMetros.value = 2;
					sliderMetros.image.color = new Color (1f, 0.47f, 0f);
				} else if (boss.SphinxHealth == 1) {
					sliderMetros.value = 1;
					sliderMetros.image.color = Color.red;
				} else if (boss.SphinxHealth == 0) {
					sliderMetros.value = 0;
					sliderMetros.image.color = Color.white;
				}
				instance.player.runningSpeed += 0.5f;
			} else if (boss.sphinxDifficulty == 2) {
				if (boss.SphinxHealth == 3) {
					sliderMetros.value = 3;
					sliderMetros.image.color = Color.white;
				} else if (boss.SphinxHealth == 2) {
					sliderMetros.value = 2;
					sliderMetros.image.color = new Color (1f, 0.47f, 0f);
				} else if (boss.SphinxHealth == 1) {
					sliderMetros.value = 1;
					sliderMetros.image.color = Color.red;
				} else if (boss.SphinxHealth == 0) {
					sliderMetros.value = 0;
					sliderMetros.image.color = Color.white;
				}
				instance.player.runningSpeed += 0.5f;
			} else if (boss.sphinxDifficulty == 3) {
				if (boss.SphinxHealth == 3) {
					sliderMetros.value = 3;
					sliderMetros.image.color = Color.white;
				} else if (boss.SphinxHealth == 2) {
					sliderMetros.value = 2;
					sliderMetros.image.color = new Color (1f, 0.47f, 0f);
				} else if (boss.SphinxHealth == 1) {
					sliderMetros.value = 1;
					sliderMetros.image.color = Color.red;
				} else if (boss.SphinxHealth == 0) {
					sliderMetros.value = 0;
					sliderMetros.image.color = Color.white;
				}
				instance.player.runningSpeed += 0.5f;
			} else if (boss.sphinxDifficulty == 4) {
				if (boss.SphinxHealth == 3) {
					sliderMetros.value = 3;
					sliderMetros.image.color = Color.white;
				} else if (boss.SphinxHealth == 2) {
					sliderMetros.value = 2;
					sliderMetros.image.color = new Color (1f, 0.47f, 0f);
				} else if (boss.SphinxHealth == 1) {
					sliderMetros.value = 1;
					sliderMetros.image.color = Color.red;
				} else if (boss.SphinxHealth == 0) {
					sliderMetros.value = 0;
					sliderMetros.image.color = Color.white;
				}
				instance.player.runningSpeed += 0.5f;
			} else if (boss.sphinxDifficulty == 5) {
				if (boss.SphinxHealth == 3) {
					sliderMetros.value = 3;
					sliderMetros.image.color = Color.white;
				} else if (boss.SphinxHealth == 2) {
					sliderMetros.value = 2;
					sliderMetros.image.color = new Color (1f, 0.47f, 0f);
				} else if (boss.SphinxHealth == 1) {
					sliderMetros.value = 1;
					sliderMetros.image.color = Color.red;
				} else if (boss.SphinxHealth == 0) {
					sliderMetros.value = 0;
					sliderMetros.image.color = Color.white;
				}
				instance.player.runningSpeed += 0.5f;
			}
		}
	}

	/// <summary>
	/// Switches the active world: hides the old start zone if the name differs, swaps the music
	/// clip on the main camera, shows the new start zone and passes the world's index to the
	/// parallax controller.
	/// </summary>
	public void SetMundoActual (string name)
	{
		if (holderInicioMundoActual != null && mundoActual != name) {
			holderInicioMundoActual.SetActive (false);
		}
		if (previousWorld != null) {
			previousWorld = name;
		} else {
			previousWorld = mundoActual;
		}
		mundoActual = name;
		int indiceBuscador = 0;

		// indiceBuscador counts only non-matching entries, so on a match it holds that world's
		// position in listaMundos.
		foreach (var mundo in listaMundos) {
			if (mundo.name == instance.mundoActual) {
				// With MusicStatus 1 the clip is swapped but not played.
				if (PlayerPrefs.GetInt ("MusicStatus") == 1) {
					audioFile.musicSource.Stop ();
					Camera.main.GetComponent<AudioSource> ().clip = mundo.ost;
				} else if (PlayerPrefs.GetInt ("MusicStatus") == 0) {
					audioFile.musicSource.Stop ();
					Camera.main.GetComponent<AudioSource> ().clip = mundo.ost;
					audioFile.musicSource.Play ();
				}
				holderInicioMundoActual = mundo.holderStartZone;
				mundo.holderStartZone.SetActive (true);
				indiceMundo = indiceBuscador;
				parallaxController.ChangeWorld (indiceMundo);
				if (GamePlayMode == "Arcade" && StageTitle != null) {
					StageTitle.text = Language.Get (mundo.TitleName, "InGame");
				}
			} else {
				indiceBuscador++;
			}
		}
	}

	private void DeActivateHR ()
	{
		player.transform.GetComponent<SHOF_Skills> ().DisablePoints ();
	}

	private void ActivateHR ()
	{
		player.transform.GetComponent<SHOF_Skills> ().DoublePoints ();
		uberSpeed = 1;
	}

	/// <summary>
	/// Arcade only. A full slider sets uberSpeed to 1, turns on the ghosting particle, doubles
	/// points through SHOF_Skills and plays a sound. Below full, it undoes the effect. The
	/// particle's active state guards both branches, so each switch runs once per change rather
	/// than every call.
	/// </summary>
	public void UpdateSliderValue ()
	{
		if (GamePlayMode == "Arcade" && sliderMetros.gameObject.activeInHierarchy) {
			if (sliderMetros.normalizedValue >= 1) {
				uberSpeed = 1;
				Debug.Log ("It's one!");
			} else if (sliderMetros.normalizedValue < 1) {
				uberSpeed = 0;
			}
			if (uberSpeed == 0) {
				if (player.ghostingParticle.gameObject.activeInHierarchy) {
					DeActivateHR ();
					player.ghostingParticle.gameObject.SetActive (false);
				}
			} else if (!player.ghostingParticle.gameObject.activeInHierarchy) {
				ActivateHR ();
				audioFiles.instancia.runnerSource.PlayOneShot(audioFile.spitEnemy, audioFile.volumenSFXImportantes);
				player.ghostingParticle.gameObject.SetActive (true);
			}
		}
	}

	void LateUpdate ()
	{	
		// Outside Infinite and Arcade, passing 80% of the slider turns the ghosting particle on,
		// except in the level titled BossLevel.
		if (GamePlayMode != "Infinite" && GamePlayMode != "Arcade" && sliderMetros.normalizedValue > 0.8f && titleName != "BossLevel" && !player.ghostingParticle.gameObject.activeInHierarchy) {
			player.ghostingParticle.gameObject.SetActive (true);
		}
		// Reaching MetrosNecesarios in Story plays the camera's ToBoss animation and freezes the
		// player with a kinematic body and IgnoreEverything. IgnoreEverything also stops scoring
		// in Update.
		if (GamePlayMode == "Story" && sliderMetros.value == MetrosNecesarios && bossLevelName.Contains ("Boss")) {
			Camera.main.transform.GetComponent<Animator> ().SendMessage ("ToBoss");
			player.ghostingParticle.GetComponent<Renderer> ().sortingOrder = 32765;
			player.GetComponent<Rigidbody2D> ().isKinematic = true;
			player.IgnoreEverything = true;
		}
		// sirArthurMode takes priority over the life count. With no sirArthurMode and vidaPlayer
		// other than 1 or 2, the sprite stays as it was.
		if (player.sirArthurMode) {
			currentSprite.sprite = characterOutfits [indiceSkin].spriteRopaSirArthurOrdenados [player.extraJumps];
		}
		if (player.vidaPlayer == 2 && !player.sirArthurMode) {
			currentSprite.sprite = characterOutfits [indiceSkin].spriteRopa2UpOrdenados [player.extraJumps];
		}
		if (player.vidaPlayer == 1 && !player.sirArthurMode) {
			currentSprite.sprite = characterOutfits [indiceSkin].spriteRopa1UpOrdenados [player.extraJumps];
		}
		saved.text = obrerosSalvados.ToString ();
	}

	/// <summary>
	/// Same camera and freeze steps as the Story boss transition, after marking the tutorial as
	/// done.
	/// </summary>
	public void TutorialToMenu ()
	{
		PlayerPrefs.SetString ("TutorialDone", "1");
		Camera.main.transform.GetComponent<Animator> ().SendMessage ("ToBoss");
		player.ghostingParticle.GetComponent<Renderer> ().sortingOrder = 32765;
		player.GetComponent<Rigidbody2D> ().isKinematic = true;
		player.IgnoreEverything = true;
	}

	public void ViewHiScore ()
	{
		if (internet) {
			SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardById ("LEADERBOARD_ID");
		}
		Debug.Log ("Abriendo HiScores");
	}

	public void ReturnHome ()
	{
		// timeScale persists across scene loads, so it is restored before leaving a possibly
		// paused game.
		Time.timeScale = 1;
		if (internet) {
			SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent ("Datos curiosos", "Home", "Vueltas a Home.", 1);
		}
		Application.LoadLevel ("SuperHOF Main Menu");
		Debug.Log ("Abriendo HiScores");
	}

	public void AbrirLogros ()
	{
		SA_Singleton<GooglePlayManager>.instance.ShowAchievementsUI ();
		Debug.Log ("Abriendo Logros");
	}
	
	public void CallMissions ()
	{
		AndroidMessage.Create ("Missions", "Missions available very soon!");
	}

	/// <summary>
	/// While the player is alive this toggles the pause menu. After death it is the game-over path,
	/// which sends stats, shows the final score and plays game-over music, once: it leaves the
	/// game paused.
	/// </summary>
	public void CallPause ()
	{
		if (player.AskIfIsAlive ()) {
			if (pausado) {
				pauseMenu.SetActive (false);
				Pause ();
			} else {
				pauseMenu.SetActive (true);
				Pause ();
			}
		} else if (!pausado) {
			if (GamePlayMode != "Tutorial") {
				if (internet) {
					SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent ("Datos curiosos", "Workers Saved", "Obreros salvados en total.", obrerosSalvados);
					SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent ("Datos curiosos", "Total Meters", "total meters runned.", puntos);
				}
			}
			finalScoreGO.SetActive (true);
			finalScore.text = puntos.ToString ();
			// HiScore only rises; a score equal to the record doesn't show the new-record badge.
			if (puntos > PlayerPrefs.GetInt ("HiScore")) {
				PlayerPrefs.SetInt ("HiScore", puntos);
				newHiScore.SetActive (true);
			}
			Pause ();
			// Story runs don't add to the Saved total here; LoadBossLevel adds to it outside the
			// Tutorial.
			if (GamePlayMode != "Story") {
				PlayerPrefs.SetInt ("Saved", PlayerPrefs.GetInt ("Saved") + obrerosSalvados);
			}
			audioFiles.instancia.musicSource.Stop ();
			audioFiles.instancia.musicSource.clip = audioFiles.instancia.gameOverMusic;
			audioFiles.instancia.musicSource.loop = false;
			audioFiles.instancia.musicSource.Play ();
		}
	}

	/// <summary>
	/// Toggles pausado. Resuming needs a living player, so after game over the game stays paused
	/// until a scene method resets timeScale. Pausing sets timeScale to a tiny positive value
	/// rather than zero.
	/// </summary>
	public void Pause ()
	{
		if (pausado && player.AskIfIsAlive ()) {
			Time.timeScale = 1;
			audioFile.musicSource.Play ();
			pausado = false;
		} else if (!pausado) {
			Time.timeScale = 0.0000001f;
			audioFile.musicSource.PlayOneShot (audioFile.closeSound, audioFile.volumenSFXImportantes);
			audioFile.musicSource.Pause ();
			pausado = true;
		}
	}

	/// <summary>
	/// Destroys every tracked object, then empties the list so it holds no destroyed references.
	/// </summary>
	public void DestroyEverything ()
	{
		foreach (GameObject item in listaObjetosCreados)
		{
			Destroy (item);
		}
		listaObjetosCreados.Clear ();
	}

	public void ResetSliderValue ()
	{
		if (sliderMetros.gameObject.activeInHierarchy) {
			sliderMetros.value = 0;
			uberSpeed = 0;
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			CallPause ();
		}
		// Points build up only while the player isn't ignoring everything, is alive and isn't
		// changing worlds.
		if (!player.IgnoreEverything) {
			if (player.AskIfIsAlive () && player.swappingWorld == false) {
				
				runspeed = player.ReturnCurrentSpeed ();
				// Each 0.2 units of distance give one point, and the remainder carries over, but
				// at most one point is added per frame. At runningSpeed 6 and 30 frames per
				// second, a frame adds 0.2, so about one point per frame.
				metros += Time.deltaTime * player.runningSpeed;
				if (metros > 0.2f) {
					puntos++;
					// Story levels without a boss make the slider follow puntos directly. Arcade
					// fills it by one per point only until it is full and uberSpeed is set.
					if (titleName != "BossLevel" && GamePlayMode != "Arcade" && GamePlayMode != "Infinite") {
						sliderMetros.value = puntos;
					} else if (GamePlayMode == "Arcade" && sliderMetros.gameObject.activeInHierarchy && uberSpeed == 0) {
						sliderMetros.value++;
					}
					// Pads the score to six digits, so 42 becomes 000042; a score of seven or more
					// digits leaves the label unchanged.
					if (puntos.ToString ().Length <= 1) {
						puntuacion.text = "00000" + puntos.ToString ();
					} else if (puntos.ToString ().Length == 2) {
						puntuacion.text = "0000" + puntos.ToString ();
					} else if (puntos.ToString ().Length == 3) {
						puntuacion.text = "000" + puntos.ToString ();
					} else if (puntos.ToString ().Length == 4) {
						puntuacion.text = "00" + puntos.ToString ();
					} else if (puntos.ToString ().Length == 5) {
						puntuacion.text = "0" + puntos.ToString ();
					} else if (puntos.ToString ().Length == 6) {
						puntuacion.text = puntos.ToString ();
					}
					metros -= 0.2f;
				}
			}
			// Sets the Infinite record flag once a run reaches 9999 points.
			if (GamePlayMode == "Infinite" && puntos >= 9999 && PlayerPrefs.GetInt ("RecordRunTrippy") != 1) {
				PlayerPrefs.SetInt ("RecordRunTrippy", 1);
			}
		}
	}

	public bool AskIfPlayerIsAlive ()
	{
		return player.AskIfIsAlive ();
	}

	public bool AskIfPaused ()
	{
		return pausado;
	}
	
	public void CloseGame ()
	{
		// Leaving the game through this path also counts the tutorial as done.
		if (PlayerPrefs.GetString ("TutorialDone") != "1") {
			PlayerPrefs.SetString ("TutorialDone", "1");
		}
		Time.timeScale = 1;
		Application.LoadLevel ("SuperHOF Main Menu");
		if (internet) {
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent ("Datos curiosos", "Quit", "Numero de exits.", 1);
		}
	}
	
	public void ResetGame ()
	{
		Time.timeScale = 1;
		Pause ();
		if (internet) {
			SA_Singleton<AndroidGoogleAnalytics>.Instance.SendEvent ("Datos curiosos", "Retry", "Numero de intentos.", 1);
		}
		Application.LoadLevel (levelName);
	}
	
	/// <summary>
	/// The three outfit getters read the outfit chosen in Start through indiceSkin.
	/// </summary>
	public GameObject RopaADestruir ()
	{
		return characterOutfits [indiceSkin].brokenClothes;
	}

	public GameObject Gases ()
	{
		return characterOutfits [indiceSkin].gasesPrefab;
	}
	
	public RuntimeAnimatorController ControladorAnimSkin ()
	{
		return characterOutfits [indiceSkin].SkinAnimator;
	}
	
	/// <summary>
	/// In Arcade while uberSpeed is 1, HumanResourcesLvl 1, 2 or 3 adds 2, 3 or 4 workers; any
	/// other level, or missing PlayerData, adds none. In every other case each call adds one.
	/// </summary>
	public void AddWorker ()
	{
		if (GamePlayMode == "Arcade") {
			if (uberSpeed == 1) {
				if (player.PlayerData != null) {
					if (player.PlayerData.HumanResourcesLvl == 1) {
						obrerosSalvados += 2;
					}
					if (player.PlayerData.HumanResourcesLvl == 2) {
						obrerosSalvados += 3;
					}
					if (player.PlayerData.HumanResourcesLvl == 3) {
						obrerosSalvados += 4;
					}
				}
			} else {
				obrerosSalvados++;
			}
		} else {
			obrerosSalvados++;
		}
	}

	/// <summary>
	/// The label is rewritten after each change so it always shows HammerCount.
	/// </summary>
	public void AddHammer ()
	{
		HammerCount++;
		HammerCountLabel.text = HammerCount.ToString ();
	}
	
	public void RemoveHammer ()
	{
		HammerCount--;
		HammerCountLabel.text = HammerCount.ToString ();
	}

	public void SwapBossBattleMode ()
	{
		generator.SwapBossGeneration ();
	}
	
	/// <summary>
	/// Adds this run's workers to the saved total, except in the Tutorial, before loading the boss
	/// scene.
	/// </summary>
	public void LoadBossLevel ()
	{
		if (GamePlayMode != "Tutorial") {
			PlayerPrefs.SetInt ("Saved", PlayerPrefs.GetInt ("Saved") + obrerosSalvados);
		}
		Application.LoadLevel (bossLevelName);
	}

	public void DisableCanvases ()
	{
		foreach (var gameobject in MainControlCanvases) {
			gameobject.SetActive (false);
		}
	}

	public void EnableCanvases ()
	{
		foreach (var gameobject in MainControlCanvases) {
			gameobject.SetActive (true);
		}
	}

	public void PlayWhiteFlash ()
	{
		WhiteFlashAnimator.Play ("WhiteFlash");
	}
}
