/*
 * Builds the menu and the Arcade level as object trees, and Node records each object in the static
 * made list. Each Build method fills in fields across those objects and ends with Wake, which
 * switches the list on in creation order and then empties it. Because made is shared, one Build
 * must finish with Wake before the next starts, or the next call would wake its objects. Prefab
 * objects also go through Node, but EngineHost.MakePrefab takes them out of the scene, so waking
 * them does not make them receive messages. The level reads the stage and the equipped hero from
 * the PlayerPrefs keys StageSelected and PlayerEquiped.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds in code the objects that the main menu scene and the Arcade runner level hold, wired as
/// the game's scripts expect. Objects are made inactive, filled in, then switched on, so that
/// Awake sees its fields set, as it does when the engine loads a scene.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Layer 8 holds what the runner and workers stand on; as a mask it is 1 &lt;&lt; 8 = 256.
	/// </summary>
	public const int GroundLayer = 8;
	/// <summary>
	/// Index i of StageKeys and WorldTitles belong together, and the six entries decide how many
	/// stage buttons, parallax worlds and start zones are made.
	/// </summary>
	public static readonly string[] StageKeys = { "City", "VR", "Victoriano", "Natural", "Futuro", "Egipto" };
	public static readonly string[] WorldTitles = { "WORLD_CITY", "WORLD_VR", "WORLD_VICTORIAN", "WORLD_DYSTOPIA", "WORLD_FUTURE", "WORLD_EGYPT" };

	/// <summary>
	/// Objects made by Node and not yet switched on by Wake, in creation order.
	/// </summary>
	private static readonly List<GameObject> made = new List<GameObject>();

	public static GameObject Node(string name, GameObject parent = null, string tag = null)
	{
		var go = new GameObject(name);
		// The object is inactive from the start, so no component added below gets Awake until
		// Wake.
		go.SetActive(false);
		// Passing false keeps the local position and scale as given rather than holding the world
		// position.
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (tag != null) go.tag = tag;
		made.Add(go);
		return go;
	}

	/// <summary>
	/// Same as the overload above, then placed at (x, y) relative to the parent, with z zero.
	/// </summary>
	public static GameObject Node(string name, GameObject parent, float x, float y)
	{
		var go = Node(name, parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>Switches on what was built, in the order it was made, but the objects a scene keeps hidden.</summary>
	public static void Wake(params GameObject[] hidden)
	{
		var keep = new HashSet<GameObject>(hidden);
		// A hidden object stays off, but its children are still switched on; they become active
		// only when the hidden parent is shown later, e.g. Intro under IntroHolder.
		foreach (var go in made)
			if (!keep.Contains(go)) go.SetActive(true);
		// Cleared so that the next Build does not switch these objects on again.
		made.Clear();
	}

	public static Text Label(string name, GameObject parent, string langKey = null, string sheet = "MainMenu")
	{
		var go = Node(name, parent);
		var text = go.AddComponent<Text>();
		// Only labels given a key get a LangStringObtainer; the others keep the text set in code,
		// such as the stage names.
		if (langKey != null)
		{
			var lang = go.AddComponent<LangStringObtainer>();
			lang.translationCode = langKey;
			lang.sheet = sheet;
		}
		return text;
	}

	/// <summary>
	/// Text, Image and Button sit on one object, so GetComponent&lt;Text&gt; on a button returns
	/// its label, which is how Program reads it.
	/// </summary>
	public static Button MakeButton(string name, GameObject parent, UnityAction onClick, string langKey = null)
	{
		var text = Label(name, parent, langKey);
		text.gameObject.AddComponent<Image>();
		var button = text.gameObject.AddComponent<Button>();
		// A null action leaves the button with no listener, as the volume buttons are.
		if (onClick != null) button.onClick.AddListener(onClick);
		return button;
	}

	private static GameObject Prefab(string name, string tag = null)
	{
		var go = Node(name, null, tag);
		// The object is marked as a prefab while it is still inactive, before its SpriteRenderer
		// is added; its sprite carries the object's name.
		EngineHost.MakePrefab(go);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		return go;
	}

	/// <summary>
	/// Only the x offset can be set; boxes default to triggers, so solid ground must pass trigger
	/// false.
	/// </summary>
	private static BoxCollider2D Box(GameObject go, float w, float h, float offsetX = 0, bool trigger = true)
	{
		var box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(w, h);
		box.offset = new Vector2(offsetX, 0);
		box.isTrigger = trigger;
		return box;
	}

	public class MainMenu
	{
		public MainMenuController menu;
		public Button[] mainButtons, arcadeButtons, stages;
		public Button easy, normal, hard, hell;
	}

	/// <summary>The main menu: its holders, sub-menus, stage screen and difficulty labels.</summary>
	public static MainMenu BuildMainMenu()
	{
		var m = new MainMenu();
		var root = Node("MainMenuController");
		root.AddComponent<AudioSource>();
		var menu = m.menu = root.AddComponent<MainMenuController>();
		Node("EventSystem").AddComponent<EventSystem>();

		// Fader hangs under root, but its object is in the hidden list at Wake, so it starts off.
		menu.animadorFader = Node("Fader", root).AddComponent<Animator>();
		menu.animatorMenu = root.AddComponent<Animator>();
		menu.IntroHolder = Node("IntroHolder", root);
		menu.Intro = Node("Intro", menu.IntroHolder);
		menu.MainMenuHolder = Node("MainMenuHolder", root);
		menu.SelectStageHolder = Node("SelectStageHolder", root);
		menu.CharacterPerksHolder = Node("CharacterPerksHolder", root);
		menu.OptionsMenuHolder = Node("OptionsMenuHolder", root);
		menu.CanvasTooltip = Node("CanvasTooltip", root);

		menu.MainMenu = Node("MainMenu", menu.MainMenuHolder);
		m.mainButtons = menu.MainMenuButtons = new[]
		{
			MakeButton("Story", menu.MainMenu, menu.ToStoryMenu, "MENU_STORY"),
			MakeButton("Arcade", menu.MainMenu, menu.ToArcadeMenu, "MENU_ARCADE"),
			MakeButton("Options", menu.MainMenu, menu.ToOptionsMenu, "MENU_OPTIONS"),
			MakeButton("Exit", menu.MainMenu, menu.CloseGame, "MENU_EXIT"),
		};
		menu.StoryChilds = Node("StoryChilds", menu.MainMenuHolder);
		menu.StoryMenuButtons = new[]
		{
			MakeButton("Continue", menu.StoryChilds, menu.LoadLevel, "MENU_CONTINUE"),
			MakeButton("NewGame", menu.StoryChilds, menu.NewGame, "MENU_NEW_GAME"),
			MakeButton("Tutorial", menu.StoryChilds, menu.StartTutorial, "MENU_TUTORIAL"),
			MakeButton("Back", menu.StoryChilds, menu.ToMenu, "MENU_BACK"),
		};
		menu.ArcadeChilds = Node("ArcadeChilds", menu.MainMenuHolder);
		m.arcadeButtons = menu.ArcadeMenuButtons = new[]
		{
			MakeButton("Play", menu.ArcadeChilds, menu.SelectStageAndDifficulty, "MENU_PLAY"),
			MakeButton("Characters", menu.ArcadeChilds, menu.SelectCharacter, "MENU_CHARACTERS"),
			MakeButton("Classic", menu.ArcadeChilds, menu.ToClassicMode, "MENU_CLASSIC"),
			MakeButton("Back", menu.ArcadeChilds, menu.ToMenu, "MENU_BACK"),
		};
		menu.OptionsChilds = Node("OptionsChilds", menu.MainMenuHolder);
		menu.OptionsMenuButtons = new[]
		{
			MakeButton("Volume", menu.OptionsChilds, menu.ToVolumeMenu, "MENU_VOLUME"),
			MakeButton("Language", menu.OptionsChilds, menu.ToLanguageMenu, "MENU_LANGUAGE"),
			MakeButton("MoreOptions", menu.OptionsChilds, menu.ToMoreOptionsMenu, "MENU_MORE_OPTIONS"),
			MakeButton("Back", menu.OptionsChilds, menu.ToMenu, "MENU_BACK"),
		};
		menu.LanguageChilds = Node("LanguageChilds", menu.MainMenuHolder);
		menu.LanguageButtons = new[]
		{
			MakeButton("English", menu.LanguageChilds, () => menu.SetLanguage("EN"), "MENU_ENGLISH"),
			MakeButton("Spanish", menu.LanguageChilds, () => menu.SetLanguage("ES"), "MENU_SPANISH"),
			MakeButton("Back", menu.LanguageChilds, menu.ToMenu, "MENU_BACK"),
		};
		menu.MoreOptions = Node("MoreOptions", menu.MainMenuHolder);
		menu.moreOptionsButtons = new[]
		{
			MakeButton("Credits", menu.MoreOptions, menu.LoadCredits, "MENU_CREDITS"),
			MakeButton("Back", menu.MoreOptions, menu.ToOptionsMenu, "MENU_BACK"),
		};

		// Stage buttons and outlines are parallel arrays with one pair per StageKeys entry, and
		// every stage button calls StartArcadeGame.
		var stages = new Button[StageKeys.Length];
		var outlines = new GameObject[StageKeys.Length];
		for (int i = 0; i < stages.Length; i++)
		{
			stages[i] = MakeButton(StageKeys[i], menu.SelectStageHolder, menu.StartArcadeGame);
			// Set in code because stage buttons get no language key.
			stages[i].GetComponent<Text>().text = StageKeys[i];
			outlines[i] = Node(StageKeys[i] + "Outline", menu.SelectStageHolder);
		}
		m.stages = menu.Stages = stages;
		menu.StagesOutlines = outlines;
		// StageUnlocker gets this same array, so changes it makes to the buttons are seen through
		// menu.Stages and m.stages.
		root.AddComponent<StageUnlocker>().stages = stages;
		// Each difficulty button passes its own name to SetDifficulty; Program finds the chosen
		// one by its yellow text.
		m.easy = menu.EasyButton = MakeButton("Easy", menu.SelectStageHolder, () => menu.SetDifficulty("Easy"), "MENU_EASY");
		m.normal = menu.MediumButton = MakeButton("Normal", menu.SelectStageHolder, () => menu.SetDifficulty("Normal"), "MENU_NORMAL");
		m.hard = menu.HardButton = MakeButton("Hard", menu.SelectStageHolder, () => menu.SetDifficulty("Hard"), "MENU_HARD");
		m.hell = menu.HellButton = MakeButton("Hell", menu.SelectStageHolder, () => menu.SetDifficulty("Hell"), "MENU_HELL");

		menu.VolumeOptions = new[]
		{
			MakeButton("Music", menu.OptionsMenuHolder, null, "MENU_MUSIC"),
			MakeButton("SFX", menu.OptionsMenuHolder, null, "MENU_SFX"),
		};
		menu.SlidersOptions = new[] { Node("MusicSlider", menu.OptionsMenuHolder).AddComponent<Slider>(), Node("SFXSlider", menu.OptionsMenuHolder).AddComponent<Slider>() };
		// Empty arrays, so the perk screen has no buttons or outlines.
		menu.PerksAndSkills = new Button[0];
		menu.PerksAndSkillsOutlines = new GameObject[0];
		// Hero names come from the data keys of the Character schema once GDEDataManager is set
		// up; characterAnimations gets one slot per hero, each left null.
		GDEDataManager.Init("hofdt");
		List<string> heroes;
		GDEDataManager.GetAllDataKeysBySchema("Character", out heroes);
		menu.CharacterNames = heroes.ToArray();
		menu.characterAnimations = new RuntimeAnimatorController[heroes.Count];
		menu.NameLabel = Label("NameLabel", menu.CharacterPerksHolder);
		menu.PerkTitleLabel = Label("PerkTitleLabel", menu.CharacterPerksHolder);
		menu.DescriptionLabel = Label("DescriptionLabel", menu.CharacterPerksHolder);
		menu.CostLabel = Label("CostLabel", menu.CharacterPerksHolder);
		menu.SkillLevelLabel = Label("SkillLevelLabel", menu.CharacterPerksHolder);
		menu.UpgradeUnlockLabel = Label("UpgradeUnlockLabel", menu.CharacterPerksHolder);
		menu.sonidoClick = new AudioClip("click");
		menu.sonidoEmpezar = new AudioClip("start");
		menu.sonidoMover = new AudioClip("move");

		// Every sub-menu holder except MainMenuHolder and its MainMenu stays hidden, so the menu
		// opens on the four main buttons with the fader off.
		Wake(menu.IntroHolder, menu.SelectStageHolder, menu.CharacterPerksHolder, menu.OptionsMenuHolder, menu.CanvasTooltip,
			menu.StoryChilds, menu.ArcadeChilds, menu.OptionsChilds, menu.LanguageChilds, menu.MoreOptions, menu.animadorFader.gameObject);
		return m;
	}

	public class ArcadeLevel
	{
		public SuperHelmetsGameManager manager;
		public ControladorRunner runner;
		public Camera camera;
		public NewGenerator generator;
		public parallaxingController parallax;
		public audioFiles audio;
		public SHOF_Skills skills;
		public HoF_achievementManager achievements;
		public LeaderBoardManaging leaderboard;
		public pauseMenu pause;
		public GameObject startZone;
	}

	/// <summary>The Arcade runner level for the stage chosen in the menu: manager, runner, camera, generator, parallax, HUD, pause and game-over screens.</summary>
	public static ArcadeLevel BuildArcadeLevel()
	{
		var l = new ArcadeLevel();
		// 1 << 8 = 256, the ground mask given to the runner and to the workers.
		var ground = 1 << GroundLayer;

		var managerGO = Node("GameManager");
		var m = l.manager = managerGO.AddComponent<SuperHelmetsGameManager>();
		managerGO.AddComponent<InternetCheck>();
		m.GamePlayMode = "Arcade";
		m.listaObjetosCreados = new List<GameObject>();
		m.npcList = new[] { "Worker" };

		// The runner comes before the camera: the camera looks for the Player when it wakes.
		var runnerGO = Node("Runner", null, "Player");
		// The runner stands at y -2.2, so its floor checker 0.3 lower is at -2.5, the top of the
		// start zone built below.
		runnerGO.transform.position = new Vector3(-1.5f, -2.2f, 0);
		runnerGO.AddComponent<SpriteRenderer>().sprite = new Sprite("runner");
		var anim = runnerGO.AddComponent<Animator>();
		runnerGO.AddComponent<Rigidbody2D>();
		var runnerSource = runnerGO.AddComponent<AudioSource>();
		runnerGO.AddComponent<CharSetup>();
		var r = l.runner = runnerGO.AddComponent<ControladorRunner>();
		l.skills = runnerGO.AddComponent<SHOF_Skills>();
		r.animUtils = runnerGO.AddComponent<AnimationUtils>();
		r.anim = anim;
		r.runningSpeed = 2.5f;
		r.jumpStr = 4f;
		r.layerSuelo = ground;
		r.floorChecker = Node("FloorChecker", runnerGO, 0, -0.3f).transform;
		r.topChecker = Node("TopChecker", runnerGO, 0, 0.3f).transform;
		r.runningSet = Node("RunningSet", runnerGO);
		// The running and sliding shapes are trigger boxes on child objects; sliding starts hidden
		// at Wake, so at first Contacts sees only the running box as live.
		Box(r.runningSet, 0.4f, 0.6f);
		r.slidingSet = Node("SlidingSet", runnerGO);
		Box(r.slidingSet, 0.6f, 0.3f);
		r.defaultSet = Node("DefaultSet", runnerGO);
		var ghost = Node("Ghosting", runnerGO);
		r.ghostingParticle = ghost.AddComponent<ParticleSystem>();
		ghost.AddComponent<Renderer>();
		r.fishEye = Node("FishEye", runnerGO).AddComponent<Animator>();
		r.prefabHumoSuelo = Prefab("Smoke");
		r.prefabHumoSuelo.AddComponent<DestroyAfterAnim>();
		r.thankYouObject = Prefab("ThankYou");
		r.thankYouObject.AddComponent<DestroyAfterAnim>();

		var camGO = Node("Main Camera", null, "MainCamera");
		// z -10 puts the camera in front of the sprites at z 0.
		camGO.transform.position = new Vector3(0, -1.3f, -10);
		var cam = l.camera = camGO.AddComponent<Camera>();
		var musicSource = camGO.AddComponent<AudioSource>();
		var camAnimator = camGO.AddComponent<Animator>();
		var camara = camGO.AddComponent<Camara>();
		camara.animator = camAnimator;
		camara.midPointCamera = Node("MidPoint", camGO, -1.5f, 0).transform;
		// The runner and the camera share one midpoint transform.
		r.puntoMedioCamara = camara.midPointCamera;
		camara.happyMountains1 = Node("HappyMountains1", camGO);
		camara.happyMountains2 = Node("HappyMountains2", camGO);
		camara.ojoDePez = Node("FishEyeImage", camGO).AddComponent<RawImage>();

		var audioGO = Node("Audio");
		var a = l.audio = audioGO.AddComponent<audioFiles>();
		a.musicSource = musicSource;
		a.runnerSource = runnerSource;
		// Reflection fills each public AudioClip field with a clip named after the field; the
		// collision sounds form an array, so they are set separately.
		foreach (var f in typeof(audioFiles).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(a, new AudioClip(f.Name));
		a.sonidosColision = new[] { new AudioClip("hit1"), new AudioClip("hit2") };
		a.volumenSFX = 0.8f;
		a.volumenSFXImportantes = 1f;
		a.volumenMusica = 0.6f;
		r.audioFiles = a;
		m.audioFile = a;

		// If the saved stage matches no key, startZone stays null and every start zone is hidden
		// after Wake.
		var stage = PlayerPrefs.GetString("StageSelected");
		var parallaxGO = Node("Parallax", null, "ParallaxController");
		var p = l.parallax = parallaxGO.AddComponent<parallaxingController>();
		p.fondo = Node("Fondo", parallaxGO).AddComponent<SpriteRenderer>();
		p.capa1 = Node("Capa1", parallaxGO, 10, 0).AddComponent<SpriteRenderer>();
		p.capa2 = Node("Capa2", parallaxGO, 10, 0).AddComponent<SpriteRenderer>();
		p.capa3 = Node("Capa3", parallaxGO, 10, 0).AddComponent<SpriteRenderer>();
		// The three layers start 10 units right, and each layer's parallaxMover gets this one link
		// transform at x 20.
		var link = Node("Link", parallaxGO, 20, 0).transform;
		foreach (var layer in new[] { p.capa1, p.capa2, p.capa3 })
			layer.gameObject.AddComponent<parallaxMover>().linkDelPlano = link;
		p.mundos = new ParallaxWorld[StageKeys.Length];
		m.listaMundos = new ListaDeMundos[StageKeys.Length];
		for (int i = 0; i < StageKeys.Length; i++)
		{
			var k = StageKeys[i];
			p.mundos[i] = new ParallaxWorld
			{
				nombreMundo = k,
				fondo = new Sprite(k + " background"), capa1 = new Sprite(k + " layer 1"), capa2 = new Sprite(k + " layer 2"), capa3 = new Sprite(k + " layer 3"),
				fondoDestrozado = new Sprite(k + " background destroyed"), capa1Destrozada = new Sprite(k + " layer 1 destroyed"),
				capa2Destrozada = new Sprite(k + " layer 2 destroyed"), capa3Destrozada = new Sprite(k + " layer 3 destroyed"),
			};
			// A zone centred at (-2, -3) with a 16 by 1 solid box spans x -10 to 6 and y -3.5 to
			// -2.5.
			var zone = Node(k + " StartZone", null, -2f, -3f);
			zone.layer = GroundLayer;
			Box(zone, 16, 1, 0, false);
			// Only the chosen stage's zone is kept; the rest are switched off after Wake.
			if (k == stage) l.startZone = zone;
			// listaMundos[i] pairs the key, title, theme clip and start zone of stage i, in the
			// same order as mundos.
			m.listaMundos[i] = new ListaDeMundos { name = k, TitleName = WorldTitles[i], ost = new AudioClip(k + " theme"), holderStartZone = zone };
		}
		m.parallaxController = p;

		var hud = Node("HUD");
		m.puntuacion = Label("Score", hud);
		m.saved = Label("Saved", hud);
		m.StageTitle = Label("StageTitle", hud);
		m.HammerCountLabel = Label("HammerCount", hud);
		m.currentSprite = Node("Outfit", hud).AddComponent<Image>();
		var slider = m.sliderMetros = Node("SliderMetros", hud).AddComponent<Slider>();
		slider.gameObject.AddComponent<Image>();
		// Every change of the slider's value calls UpdateSliderValue.
		slider.onValueChanged.AddListener(v => m.UpdateSliderValue());
		l.skills.skillbutton = MakeButton("SkillButton", hud, l.skills.UseSkill);
		l.skills.cdText = Label("Cooldown", hud);
		l.skills.savedLabelx2 = Label("SavedX2", hud);
		l.skills.rainGO = Node("Rain", hud);
		m.MainControlCanvases = new[] { hud };
		m.WhiteFlashAnimator = Node("WhiteFlash", hud).AddComponent<Animator>();
		m.animatorTeleport = Node("Teleport", hud).AddComponent<Animator>();

		// The pause menu and the game-over screen are built now and hidden at Wake; Program ends
		// its loop once finalScoreGO is active.
		var pauseGO = m.pauseMenu = Node("PauseMenu");
		var pm = l.pause = pauseGO.AddComponent<pauseMenu>();
		pm.hud = hud;
		pm.metros = slider.gameObject;
		pm.saved = m.saved.gameObject;
		pm.pause = Node("PauseButton", hud);
		pm.musicOn = Node("MusicOn", pauseGO);
		pm.musicOff = Node("MusicOff", pauseGO);
		pm.labelHIScore = Label("HiScoreLabel", pauseGO);
		pm.salvados = Label("SavedTotal", pauseGO);

		var over = m.finalScoreGO = Node("GameOver");
		m.finalScore = Label("FinalScore", over);
		m.newHiScore = Node("NewHiScore", over);
		var board = l.leaderboard = Node("Leaderboard", over).AddComponent<LeaderBoardManaging>();
		board.activeColor = Color.yellow;
		board.LeaderboardTitle = Label("LeaderboardTitle", board.gameObject);
		// Ten rows of number, name and score; the name fields start non-interactable, and Program
		// marks a row that became interactable as the player's place.
		board.rankNumber = new Text[10];
		board.rankNames = new InputField[10];
		board.rankScores = new Text[10];
		for (int i = 0; i < 10; i++)
		{
			board.rankNumber[i] = Label("Rank" + (i + 1), board.gameObject);
			board.rankNumber[i].text = (i + 1).ToString();
			board.rankNames[i] = Node("Name" + (i + 1), board.gameObject).AddComponent<InputField>();
			board.rankNames[i].interactable = false;
			board.rankScores[i] = Label("Score" + (i + 1), board.gameObject);
		}
		// A second EventSystem is built because Program's LoadScene removed the menu's one before
		// this level is built.
		Node("EventSystem").AddComponent<EventSystem>();

		// The only outfit entry is for the hero named in PlayerEquiped.
		var hero = new CharactersForGameManager { uniqueName = PlayerPrefs.GetString("PlayerEquiped"), SkinAnimator = new RuntimeAnimatorController() };
		for (int i = 0; i < 4; i++)
		{
			// Each outfit set has four sprites, at indices 0 to 3, named for the energy count each
			// shows.
			hero.spriteRopa2UpOrdenados[i] = new Sprite("outfit 2 lives " + i + " energy");
			hero.spriteRopa1UpOrdenados[i] = new Sprite("outfit 1 life " + i + " energy");
			hero.spriteRopaSirArthurOrdenados[i] = new Sprite("outfit armour " + i + " energy");
		}
		hero.brokenClothes = Prefab("BrokenClothes");
		hero.brokenClothes.AddComponent<DestroyAfterAnim>();
		hero.gasesPrefab = Prefab("Gases");
		hero.gasesPrefab.AddComponent<DestroyAfterAnim>();
		m.characterOutfits = new[] { hero };

		var achievements = l.achievements = Node("Achievements").AddComponent<HoF_achievementManager>();
		achievements.helmetsOnFireGM = m;
		achievements.runner = r;
		achievements.achievementsEnabled = true;

		var gen = l.generator = Node("Generator").AddComponent<NewGenerator>();
		m.generator = gen;
		// One block prefab serves every generator slot.
		var block = Block(ground);
		gen.mundoFelizSuelo = new[] { block };
		// The chained assignment gives all six fields one and the same seven-element array, so a
		// change made through one field is seen through all six.
		gen.andamio10x8 = gen.vigaSostenida4x2 = gen.andamio10x8conViga = gen.andamio10x8Alternate = gen.andamioConTubos = gen.andamioBaseXL = new[] { block, block, block, block, block, block, block };

		Wake(pauseGO, over, m.newHiScore, r.slidingSet, ghost, l.skills.savedLabelx2.gameObject, l.skills.rainGO,
			camara.happyMountains1, camara.happyMountains2);
		// Wake switched every start zone on; this loop switches all but the chosen one off again.
		foreach (var w in m.listaMundos)
			if (w.holderStartZone != l.startZone) w.holderStartZone.SetActive(false);
		return l;
	}

	/// <summary>A scaffold block three units wide with a spot for a hazard or worker and a spot for a power-up.</summary>
	private static GameObject Block(int ground)
	{
		var block = Prefab("Block");
		block.layer = GroundLayer;
		// A width of 3 with an x offset of 1.5 places the solid box from 0 to 3 along the block,
		// and from -0.5 to 0.5 in y.
		Box(block, 3, 1, 1.5f, false);
		block.AddComponent<DestructorDeMundos>();

		// The hazard spot sits 2.2 along and 0.8 up, and may stay empty.
		var hazards = Node("HazardSpot", block, 2.2f, 0.8f).AddComponent<PropGen>();
		hazards.puedeSerVacio = true;
		// Order matters: the next lines reach the obstacle at index 0 and the bomb at index 1.
		hazards.blockList = new[] { Pickup("Obstacle", "Obstacle"), Pickup("Bomb", "Explosive"), Worker(ground) };
		hazards.blockList[0].AddComponent<Animator>();
		var bomb = hazards.blockList[1].AddComponent<explosive>();
		bomb.animador = bomb.gameObject.AddComponent<Animator>();
		bomb.destroyer = bomb.gameObject.AddComponent<DestroyAfterAnim>();
		bomb.destroyer.enabled = false;

		// The power-up spot is at 0.6 along, ahead of the hazard spot at 2.2.
		var power = Node("PowerUpSpot", block, 0.6f, 0.8f).AddComponent<PropGen>();
		power.GeneratesPlayerStuff = true;
		power.puedeSerVacio = true;
		power.energy = Pickup("Energy", "EnergyDrink");
		power.helmet = Pickup("Helmet", "1UP");
		power.heavyArmor = Pickup("HeavyArmor", "SirArthurHelm");
		power.seta = Pickup("Shroom", "HappyLandShroom");
		return block;
	}

	/// <summary>
	/// A 0.4 by 0.5 trigger box; the tag is what Contacts reports when the runner touches it, e.g.
	/// "EnergyDrink".
	/// </summary>
	private static GameObject Pickup(string name, string tag)
	{
		var go = Prefab(name, tag);
		Box(go, 0.4f, 0.5f);
		go.AddComponent<DestructorDeMundos>();
		return go;
	}

	private static GameObject Worker(int ground)
	{
		// Workers are tagged NPC and get a trigger box, a Rigidbody2D, and an emptyChecker 0.3
		// ahead and 0.4 down beside the floor checker.
		var go = Prefab("Worker", "NPC");
		Box(go, 0.4f, 0.6f);
		go.AddComponent<Rigidbody2D>();
		var npc = go.AddComponent<otherRunners>();
		npc.anim = go.AddComponent<Animator>();
		npc.layerSuelo = ground;
		npc.floorChecker = Node("FloorChecker", go, 0, -0.3f).transform;
		npc.emptyChecker = Node("EmptyChecker", go, 0.3f, -0.4f).transform;
		npc.prefabHumoSuelo = Prefab("WorkerSmoke");
		npc.prefabHumoSuelo.AddComponent<DestroyAfterAnim>();
		return go;
	}
}
