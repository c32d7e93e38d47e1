/*
 * Tests the logo and intro scenes. They check the prefs that logoFenviTra writes on first boot and
 * which scene it asks for, which clip plays at which volume, and that introController shows each
 * window once. Closing is checked to take the captain's window before the sphinx's, and
 * dialogueTrigger must advance labels on C only while its collider is enabled. The typewriter must
 * reveal text over time, and touchInfo must route clicks. Intro wires a controller to two dialogue
 * windows and inactive runner and black-screen objects, and Played turns an AudioSource's play
 * record into comparable pairs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IntroTests : EngineTest
{
	private static introController Intro()
	{
		// The AudioSource is added first so the controller's own sounds, including the laugh clip,
		// have a source on the same object.
		var c = Make<AudioSource>("Intro").gameObject.AddComponent<introController>();
		c.animacion = c.gameObject.AddComponent<Animator>();
		c.ventanaCapitan = Window("VentanaCapitan", c);
		c.ventanaSphinx = Window("VentanaEsfinge", c);
		c.runnerPrefab = Obj("Runner", false);
		c.prefabVentanaNegra = Obj("Black", false);
		return c;
	}

	/// <summary>
	/// Each window starts inactive with its collider off, so key presses are ignored until
	/// WaitingForPress turns it on. Its trigger points back at the controller and has two hidden
	/// labels.
	/// </summary>
	private static GameObject Window(string name, introController c)
	{
		var go = Obj(name, false);
		go.AddComponent<Animator>();
		go.AddComponent<BoxCollider2D>().enabled = false;
		var d = go.AddComponent<dialogueTrigger>();
		d.intrC = c;
		d.labelToStart = Obj(name + "1", false).AddComponent<Text>();
		d.label2 = Obj(name + "2", false).AddComponent<Text>();
		return go;
	}

	/// <summary>
	/// Returns (clip name, volume) pairs in play order, so a whole sequence of sounds is checked in
	/// one comparison.
	/// </summary>
	private static (string, float)[] Played(Component c)
	{
		return c.GetComponent<AudioSource>().played.Select(p => (p.clip.name, p.volume)).ToArray();
	}

	[Fact]
	public void FirstBootWritesDefaultsAndAsksForTheTutorialLevel()
	{
		// With empty prefs LoadMenu writes every default, and with no finished tutorial it asks
		// for the tutorial level only.
		Make<logoFenviTra>().LoadMenu();
		Assert.Equal(1f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("SFXVolume"));
		Assert.Equal("1", PlayerPrefs.GetString("GameVersion"));
		Assert.Equal("Easy", PlayerPrefs.GetString("Difficulty"));
		Assert.Equal("The Hero", PlayerPrefs.GetString("PlayerEquiped"));
		Assert.Equal("Intro", PlayerPrefs.GetString("MainMenuPlace"));
		Assert.Equal(new[] { "VR_HelmetsLevel" }, EngineHost.ScenesAsked);
	}

	[Fact]
	public void ReturningPlayerKeepsSavedChoicesAndGoesToTheMenu()
	{
		// Saved version, volume, difficulty, character and a finished tutorial must survive
		// LoadMenu, which then asks for the main menu.
		PlayerPrefs.SetString("GameVersion", "1");
		PlayerPrefs.SetFloat("MusicVolume", 0.3f);
		PlayerPrefs.SetString("Difficulty", "Hell");
		PlayerPrefs.SetString("PlayerEquiped", "Romario");
		PlayerPrefs.SetString("TutorialDone", "1");
		Make<logoFenviTra>().LoadMenu();
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal("Hell", PlayerPrefs.GetString("Difficulty"));
		Assert.Equal("Romario", PlayerPrefs.GetString("PlayerEquiped"));
		Assert.Equal(new[] { "SuperHOF Main Menu" }, EngineHost.ScenesAsked);
	}

	[Fact]
	public void ThunderPlaysItsClip()
	{
		var logo = Make<AudioSource>().gameObject.AddComponent<logoFenviTra>();
		logo.trueno = new AudioClip("trueno");
		logo.DispararTrueno();
		Assert.Equal(new[] { ("trueno", 0.2f) }, Played(logo));
	}

	[Fact]
	public void IntroShowsEachWindowOnlyOnce()
	{
		var c = Intro();
		// Shows the window, hides it by hand, then shows again. The window must stay hidden,
		// proving each show method acts only the first time.
		void Once(System.Action show, GameObject shown)
		{
			show();
			Assert.True(shown.activeSelf);
			shown.SetActive(false);
			show();
			Assert.False(shown.activeSelf);
		}
		Once(c.ChiefSpeaking, c.ventanaCapitan);
		Once(c.EsphinxSpeaking, c.ventanaSphinx);
		Once(c.GoRunnerGo, c.runnerPrefab);
		// Fading in before EnterSphinx: the black screen must be active and the explosion flag
		// set.
		c.EnableFadeIn();
		c.EnterSphinx();
		Assert.True(c.prefabVentanaNegra.activeSelf);
		Assert.True(c.animacion.GetBool("EsfingeExplosion"));
	}

	[Fact]
	public void IntroSoundsPlayAtTheirVolumesAndTheLaughOnce()
	{
		var c = Intro();
		c.sonidoMartillazo = new AudioClip("hammer");
		c.sonidoRayoMuerte = new AudioClip("ray");
		c.sonidoExplosion = new AudioClip("boom");
		c.sonidoJump = new AudioClip("jump");
		c.landingCinematica = new AudioClip("land");
		c.GetComponent<AudioSource>().clip = new AudioClip("laugh");
		c.Martillazo();
		c.DeathRay();
		c.Explosion();
		c.SoltarJumpSound();
		c.SoltarLanding();
		// The second call adds nothing; the laugh uses the source's own clip and plays once.
		c.EmpezarAReir();
		c.EmpezarAReir();
		Assert.Equal(new[] { ("hammer", 0.3f), ("ray", 0.3f), ("boom", 0.4f), ("jump", 0.5f), ("land", 1f), ("laugh", 1f) }, Played(c));
	}

	/// <summary>
	/// With the captain open, only the captain's window closes and the killing does not start. With
	/// it closed, the sphinx's window closes and sets StartTheKilling.
	/// </summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void CloseWindowClosesTheCaptainFirstAndOnlyTheSphinxStartsTheKilling(bool captainOpen)
	{
		var c = Intro();
		c.ventanaCapitan.SetActive(captainOpen);
		c.ventanaSphinx.SetActive(true);
		var closed = captainOpen ? c.ventanaCapitan : c.ventanaSphinx;
		// The label is shown first so the test can see CloseWindow hide it.
		closed.GetComponent<dialogueTrigger>().StartDialogue();
		c.CloseWindow();
		Assert.True(closed.GetComponent<Animator>().GetBool("close"));
		Assert.False(closed.GetComponent<dialogueTrigger>().labelToStart.gameObject.activeSelf);
		Assert.Equal(captainOpen, !c.ventanaSphinx.GetComponent<Animator>().GetBool("close"));
		Assert.Equal(!captainOpen, c.animacion.GetBool("StartTheKilling"));
	}

	[Fact]
	public void SkipButtonsAskForTheirScenesAndEscapeQuits()
	{
		var c = Intro();
		c.SkipIntro();
		Make<loadLevelForIntro>().CargarLevel();
		Make<TouchAndSkipToScene>().SkipToIntro();
		// SkipIntro and CargarLevel both ask for "2", and SkipToIntro asks for "Logo", in call
		// order.
		Assert.Equal(new[] { "2", "2", "Logo" }, EngineHost.ScenesAsked);
		// A step with no input must not quit; Escape followed by a step must.
		EngineHost.Step(1);
		Assert.False(EngineHost.QuitAsked);
		EngineHost.Press(KeyCode.Escape);
		EngineHost.Step(1);
		Assert.True(EngineHost.QuitAsked);
	}

	[Fact]
	public void CAdvancesOnlyWhileTheColliderIsOnThenClosesTheWindow()
	{
		var c = Intro();
		c.ChiefSpeaking();
		var d = c.ventanaCapitan.GetComponent<dialogueTrigger>();
		d.numeroDeLabels = 2;
		d.StartDialogue();
		// This first C press comes while the collider is still off, so label2 stays hidden. After
		// WaitingForPress the same press swaps to label2 and flags waitingForNextLabel. A third
		// press past the last of the two labels closes the window.
		EngineHost.Press(KeyCode.C);
		EngineHost.Step(2);
		Assert.False(d.label2.gameObject.activeSelf);
		d.WaitingForPress();
		EngineHost.Press(KeyCode.C);
		EngineHost.Step(2);
		Assert.True(d.label2.gameObject.activeSelf);
		Assert.False(d.labelToStart.gameObject.activeSelf);
		Assert.True(d.GetComponent<Animator>().GetBool("waitingForNextLabel"));
		d.WaitingForPress();
		EngineHost.Press(KeyCode.C);
		EngineHost.Step(2);
		Assert.False(d.label2.gameObject.activeSelf);
		Assert.True(d.GetComponent<Animator>().GetBool("close"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TypewriterTypesALetterPerPauseThenWaitsForAPress()
	{
		var c = Intro();
		c.ChiefSpeaking();
		var d = c.ventanaCapitan.GetComponent<dialogueTrigger>();
		var t = Make<AudioSource>("Typer").gameObject.AddComponent<TypewritterNewUI>();
		t.label = d.labelToStart;
		t.receptorDialogo = d;
		// One blip plays per character, so six in all. '*' becomes a line break and '#' prints
		// nothing but ends typing, which re-enables the collider and sets waitingForPress. Typing
		// runs one letter per frame-step pause: "H" at once, "Hi" after 0.3 s, the rest within 1.2
		// s more.
		t.txtLabel = "Hi*yo#";
		t.sound = new AudioClip("blip");
		EngineHost.Step(1);
		Assert.Equal("H", t.label.text);
		EngineHost.StepSeconds(0.3f);
		Assert.Equal("Hi", t.label.text);
		// The collider stays off while typing, so a press cannot skip the text.
		Assert.False(d.GetComponent<BoxCollider2D>().enabled);
		EngineHost.StepSeconds(1.2f);
		Assert.Equal("Hi\nyo", t.label.text);
		Assert.Equal(6, t.GetComponent<AudioSource>().played.Count);
		Assert.True(d.GetComponent<BoxCollider2D>().enabled);
		Assert.True(d.GetComponent<Animator>().GetBool("waitingForPress"));
	}

	[Fact]
	public void TappingAWindowByNameDrivesTheIntro()
	{
		// The camera is tagged MainCamera so touchInfo can turn screen clicks into world points.
		var cam = new GameObject("Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		var c = Intro();
		c.ChiefSpeaking();
		c.EsphinxSpeaking();
		// The sphinx moves to x = 3 so the two clicks below land on different windows: (400, 240)
		// on the captain at the origin, (544, 240) on the sphinx.
		c.ventanaSphinx.transform.position = new Vector3(3, 0, 0);
		c.ventanaCapitan.GetComponent<BoxCollider2D>().enabled = true;
		var d = c.ventanaSphinx.GetComponent<dialogueTrigger>();
		d.numeroDeLabels = 2;
		d.WaitingForPress();
		Make<touchInfo>().titleAnimator = c.animacion;
		EngineHost.Click(new Vector2(400, 240));
		EngineHost.Step(1);
		Assert.True(c.animacion.GetBool("EsfingeExplosion"));
		EngineHost.Click(new Vector2(544, 240));
		EngineHost.Step(1);
		Assert.True(d.label2.gameObject.activeSelf);
		// The first click on the sphinx only advances to its second label, and a further click
		// after WaitingForPress starts the killing.
		Assert.False(c.animacion.GetBool("StartTheKilling"));
		d.WaitingForPress();
		EngineHost.Click(new Vector2(544, 240));
		EngineHost.Step(1);
		Assert.True(c.animacion.GetBool("StartTheKilling"));
	}
}
