/*
 * Drives the title screen, the main menu controller and its helper components by building each
 * scene object in code, stepping frames through EngineHost and checking UI state, PlayerPrefs
 * values, requested scenes and played clips. Menu and Title assign the components' fields before
 * their first frame runs. Tests then act through public methods or through simulated axis, button
 * and key input. PlayerPrefs carries settings from setup to component, so tests write the keys
 * they need before building. NewsServer gives titulo a local HTTP address to fetch its news from.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
	/// <summary>
	/// Each button carries a Text label. With a key it also gets a LangStringObtainer holding that
	/// translation code, and the language test expects SetLanguage to rewrite that label.
	/// </summary>
	private static Button Btn(string name, string key = null)
	{
		var go = Obj(name, true);
		go.AddComponent<Text>();
		if (key != null) go.AddComponent<LangStringObtainer>().translationCode = key;
		return go.AddComponent<Button>();
	}

	private static Button[] Btns(string prefix, int n)
	{
		return Enumerable.Range(0, n).Select(i => Btn(prefix + i)).ToArray();
	}

	/// <summary>The main menu scene: screens, sub-menus and buttons, started on the frame stepped here.</summary>
	private static MainMenuController Menu(string place = "NoIntro")
	{
		// The controller reads this key at start-up. Menu defaults to "NoIntro" so most tests open
		// straight on the main menu.
		PlayerPrefs.SetString("MainMenuPlace", place);
		// The event system exists before the menu starts, so EventSystem.current is already set
		// when the volume menu selects its first slider.
		Make<EventSystem>();
		var m = Make<AudioSource>("Menu").gameObject.AddComponent<MainMenuController>();
		m.animadorFader = Obj("Fader").AddComponent<Animator>();
		m.sonidoEmpezar = new AudioClip("start");
		m.sonidoMover = new AudioClip("move");
		m.Intro = Obj("Intro");
		m.IntroHolder = Obj("IntroHolder", true);
		m.MainMenuHolder = Obj("MainMenuHolder");
		m.SelectStageHolder = Obj("SelectStageHolder");
		m.CharacterPerksHolder = Obj("CharacterPerksHolder");
		m.OptionsMenuHolder = Obj("OptionsMenuHolder");
		m.MainMenu = Obj("MainMenu", true);
		m.StoryChilds = Obj("Story");
		m.ArcadeChilds = Obj("Arcade");
		m.OptionsChilds = Obj("Options");
		m.LanguageChilds = Obj("Language");
		m.MoreOptions = Obj("MoreOptions");
		m.MainMenuButtons = new[] { Btn("Story", "MENU_STORY"), Btn("Arcade", "MENU_ARCADE"), Btn("Options", "MENU_OPTIONS") };
		m.StoryMenuButtons = Btns("StoryBtn", 2);
		m.ArcadeMenuButtons = Btns("ArcadeBtn", 2);
		m.OptionsMenuButtons = Btns("OptionsBtn", 2);
		m.LanguageButtons = Btns("LangBtn", 2);
		m.moreOptionsButtons = Btns("MoreBtn", 2);
		m.VolumeOptions = Btns("VolumeBtn", 2);
		m.SlidersOptions = new[] { Obj("Music", true).AddComponent<Slider>(), Obj("SFX", true).AddComponent<Slider>() };
		m.Stages = new[] { Btn("City"), Btn("VR") };
		m.Stages[1].interactable = false;
		m.StagesOutlines = new[] { Obj("CityOutline", true), Obj("VROutline") };
		m.EasyButton = Btn("Easy");
		m.MediumButton = Btn("Normal");
		m.HardButton = Btn("Hard");
		m.HellButton = Btn("Hell");
		EngineHost.Step(1);
		return m;
	}

	/// <summary>
	/// A positive direction moves the highlight up and wraps: from Story (index 0) it lands on
	/// Options (index 2), and two negative moves then go 2, 0, 1.
	/// </summary>
	private static void Move(float direction)
	{
		EngineHost.PressAxis("Vertical", direction);
		EngineHost.Step(2);
	}

	private static string Played(AudioSource s)
	{
		return string.Join(",", s.played.Select(p => p.clip.name));
	}

	/// <summary>
	/// Answers every request with the same text from a loopback HTTP prefix. Dispose closes the
	/// listener, which also ends the serving loop.
	/// </summary>
	private sealed class NewsServer : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		public readonly string Url;

		public NewsServer(string text)
		{
			// Binding a TcpListener to port 0 lets the OS pick a free port, which is read and
			// released so HttpListener can listen on it.
			var probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Url = "http://127.0.0.1:" + port + "/news/";
			listener.Prefixes.Add(Url);
			listener.Start();
			// Requests are served on a pool thread so the test thread stays free to step frames
			// while titulo waits for the reply.
			ThreadPool.QueueUserWorkItem(_ =>
			{
				try
				{
					while (true)
					{
						// GetContext blocks until a request comes in and throws once the listener
						// is closed; the empty catch turns that into the loop's exit.
						var ctx = listener.GetContext();
						var body = Encoding.UTF8.GetBytes(text);
						ctx.Response.OutputStream.Write(body, 0, body.Length);
						ctx.Response.Close();
					}
				}
				catch (Exception)
				{
				}
			});
		}

		public void Dispose()
		{
			listener.Close();
		}
	}

	/// <summary>
	/// Every UI field titulo touches is assigned before the object is activated at the end, so its
	/// start-up code finds them all set.
	/// </summary>
	private static titulo Title(NewsServer server)
	{
		var go = Obj("Title");
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<AudioSource>();
		var t = go.AddComponent<titulo>();
		t.urlTXT = server.Url;
		t.animator = go.AddComponent<Animator>();
		t.labelTouch = Obj("Touch", true).AddComponent<Image>();
		t.skipLabel = Obj("Skip");
		t.btnWorkDepot = Obj("WorkDepot", true);
		t.btnMissions = Obj("Missions", true);
		t.botonLeaderboard = Obj("Leaderboard", true);
		t.logros = Obj("Achievements", true);
		t.savedGO = Obj("SavedGO", true);
		t.latestNewsGO = Obj("News", true);
		t.labelHIScore = Obj("HiScore", true).AddComponent<Text>();
		t.salvados = Obj("Saved", true).AddComponent<Text>();
		t.news = Obj("NewsText", true).AddComponent<Text>();
		go.SetActive(true);
		return t;
	}

	[Fact]
	public void TitleShowsSavedLabelsAndTheFetchedNews()
	{
		PlayerPrefs.SetInt("HiScore", 1234);
		PlayerPrefs.SetInt("Saved", 56);
		using var server = new NewsServer("New stage out now");
		var t = Title(server);
		// The reply comes from another thread, so frames are stepped until the news label fills:
		// at most 200 passes with 10 ms sleeps, about two seconds.
		for (int i = 0; i < 200 && t.news.text == string.Empty; i++)
		{
			EngineHost.Step(1);
			Thread.Sleep(10);
		}
		// The high score gets a "HI SCORE: " prefix, while the saved count is shown bare.
		Assert.Equal("HI SCORE: 1234", t.labelHIScore.text);
		Assert.Equal("56", t.salvados.text);
		Assert.Equal("New stage out now", t.news.text);
	}

	[Fact]
	public void TitleStartGameHidesTheTitleUiAndButtonsReachTheirTargets()
	{
		using var server = new NewsServer("");
		var t = Title(server);
		t.StartGame();
		Assert.False(t.GetComponent<Renderer>().enabled);
		Assert.True(t.skipLabel.activeSelf);
		Assert.True(t.animator.GetBool("StartGame"));
		Assert.All(new[] { t.labelTouch.gameObject, t.btnMissions, t.btnWorkDepot, t.botonLeaderboard, t.labelHIScore.gameObject, t.logros, t.savedGO, t.latestNewsGO },
			go => Assert.False(go.activeSelf));
		t.WorkDepot();
		t.AbrirPuntuacion();
		t.AbrirLogros();
		// WorkDepot asks for scene "3", while the leaderboard and achievements calls go to
		// GooglePlayManager, recorded in call order.
		Assert.Equal(new[] { "3" }, EngineHost.ScenesAsked);
		Assert.Equal(new[] { "Leaderboard:YOUR_LEADERBOARD_ID", "Achievements" }, GooglePlayManager.Shown);
		EngineHost.Press(KeyCode.Escape);
		EngineHost.Step(1);
		Assert.True(EngineHost.QuitAsked);
	}

	[Theory]
	[InlineData("Intro")]
	[InlineData("")]
	public void MenuStartsOnTheIntroOnlyWhenTheBootAskedForIt(string place)
	{
		var m = Menu(place);
		// Only "Intro" shows the intro and its holder. Any other value, even empty, opens the main
		// menu and is stored back as "NoIntro".
		bool intro = place == "Intro";
		Assert.Equal(intro, m.Intro.activeSelf);
		Assert.Equal(!intro, m.MainMenuHolder.activeSelf);
		Assert.Equal(intro, m.IntroHolder.activeSelf);
		Assert.Equal(intro ? "Intro" : "NoIntro", PlayerPrefs.GetString("MainMenuPlace"));
	}

	[Fact]
	public void IntroHelperSetsTheMusicVolumeAndHandsOverToTheMenu()
	{
		// The saved music volume is written before IntroHelper's first frame, which applies it to
		// its own source. ExecuteMenu then swaps holders and stores "NoIntro", so the next start
		// skips the intro.
		PlayerPrefs.SetFloat("MusicVolume", 0.4f);
		var m = Menu("Intro");
		var h = Make<AudioSource>("IntroHelper").gameObject.AddComponent<IntroHelper>();
		h.menuController = m;
		EngineHost.Step(1);
		Assert.Equal(0.4f, h.GetComponent<AudioSource>().volume);
		h.ExecuteMenu();
		Assert.True(m.MainMenuHolder.activeSelf);
		Assert.False(m.IntroHolder.activeSelf);
		Assert.Equal("NoIntro", PlayerPrefs.GetString("MainMenuPlace"));
	}

	[Fact]
	public void SubMenusShowTheirPartAndToMenuRestoresTheMainMenu()
	{
		// Each sub-menu call swaps the shown child and points botones at that screen's buttons,
		// the array keyboard navigation walks. ToVolumeMenu instead switches holders and selects
		// the first slider in the event system.
		var m = Menu();
		m.ToArcadeMenu();
		Assert.True(m.ArcadeChilds.activeSelf);
		Assert.False(m.MainMenu.activeSelf);
		Assert.Same(m.ArcadeMenuButtons, m.botones);
		m.ToOptionsMenu();
		Assert.True(m.OptionsChilds.activeSelf);
		Assert.False(m.ArcadeChilds.activeSelf);
		Assert.Same(m.OptionsMenuButtons, m.botones);
		m.ToMoreOptionsMenu();
		Assert.True(m.MoreOptions.activeSelf);
		Assert.False(m.OptionsChilds.activeSelf);
		Assert.Same(m.moreOptionsButtons, m.botones);
		m.ToLanguageMenu();
		Assert.True(m.LanguageChilds.activeSelf);
		Assert.Same(m.LanguageButtons, m.botones);
		m.ToVolumeMenu();
		Assert.True(m.OptionsMenuHolder.activeSelf);
		Assert.False(m.MainMenuHolder.activeSelf);
		Assert.Same(m.SlidersOptions[0].gameObject, EventSystem.current.currentSelectedGameObject);
		// ToMenu has to close every screen opened above, not just the last one, and hand botones
		// back to the main menu buttons.
		m.ToMenu();
		Assert.True(m.MainMenuHolder.activeSelf && m.MainMenu.activeSelf);
		Assert.False(m.OptionsMenuHolder.activeSelf || m.LanguageChilds.activeSelf || m.StoryChilds.activeSelf);
		Assert.Same(m.MainMenuButtons, m.botones);
	}

	[Theory]
	[InlineData("", false)]
	[InlineData("SuperHelmetsLevel_Story Stage2", true)]
	public void ContinueIsEnabledOnlyWithASavedStage(string saved, bool enabled)
	{
		PlayerPrefs.SetString("SavedStage", saved);
		var m = Menu();
		// Each listener counts its own presses and the Func reads that count, so pressed[i]()
		// gives button i's clicks.
		var pressed = m.StoryMenuButtons.Select(b => { int n = 0; b.onClick.AddListener(() => n++); return (Func<int>)(() => n); }).ToArray();
		m.ToStoryMenu();
		Assert.True(m.StoryChilds.activeSelf);
		Assert.Equal(enabled, m.StoryMenuButtons[0].interactable);
		// Jump submits Continue when it is interactable and button 1 otherwise, so exactly one
		// counter reaches 1.
		EngineHost.PressButton("Jump");
		EngineHost.Step(2);
		Assert.Equal(enabled ? 1 : 0, pressed[0]());
		Assert.Equal(enabled ? 0 : 1, pressed[1]());
	}

	[Fact]
	public void KeyboardMovesTheHighlightWrappingAndJumpSubmitsIt()
	{
		var m = Menu();
		var clicked = new System.Collections.Generic.List<string>();
		foreach (var b in m.MainMenuButtons) b.onClick.AddListener(() => clicked.Add(b.name));
		Move(1f);
		Assert.True(m.MainMenuButtons[2].hovered);
		Assert.False(m.MainMenuButtons[0].hovered);
		Move(-1f);
		Move(-1f);
		Assert.True(m.MainMenuButtons[1].hovered);
		Assert.False(m.MainMenuButtons[2].hovered);
		// Jump submits the hovered Arcade button, and each of the three moves played one move
		// clip.
		EngineHost.PressButton("Jump");
		EngineHost.Step(2);
		Assert.Equal(new[] { "Arcade" }, clicked);
		Assert.Equal("move,move,move", Played(m.GetComponent<AudioSource>()));
	}

	[Fact]
	public void ZOnTheMenuKeepsTheSavedProgress()
	{
		PlayerPrefs.SetInt("Saved", 50);
		Menu();
		EngineHost.Press(KeyCode.Z);
		EngineHost.Step(2);
		Assert.Equal(50, PlayerPrefs.GetInt("Saved"));
	}

	[Fact]
	public void BackFromMoreOptionsShowsTheOptionsThenBackShowsTheMainMenuAlone()
	{
		// This menu comes from Scenes.BuildMainMenu, so the clicks run each button's own onClick
		// wiring: Options, then the third options button into more options, then the second
		// more-options button back.
		var m = Scenes.BuildMainMenu().menu;
		EngineHost.Step(2);
		m.MainMenuButtons[2].onClick.Invoke();
		m.OptionsMenuButtons[2].onClick.Invoke();
		m.moreOptionsButtons[1].onClick.Invoke();
		Assert.True(m.OptionsChilds.activeSelf);
		Assert.False(m.MoreOptions.activeSelf || m.MainMenu.activeSelf);
		Assert.Same(m.OptionsMenuButtons, m.botones);
		m.OptionsMenuButtons[3].onClick.Invoke();
		Assert.True(m.MainMenu.activeSelf);
		Assert.False(m.MoreOptions.activeSelf || m.OptionsChilds.activeSelf);
	}

	[Fact]
	public void CreditsAndCloseButtons()
	{
		var m = Menu();
		m.LoadCredits();
		m.CloseGame();
		Assert.Equal(new[] { "Credits" }, EngineHost.ScenesAsked);
		Assert.True(EngineHost.QuitAsked);
	}

	[Theory]
	[InlineData("NewGame", "SuperHelmetsLevel_Story Stage1")]
	[InlineData("LoadLevel", "SuperHelmetsLevel_Story Stage2")]
	[InlineData("ToClassicMode", "SuperHelmetsLevel_Infinite")]
	[InlineData("StartTutorial", "VR_HelmetsLevel")]
	public void LaunchersAskForTheirSceneAfterTheFadeAndIgnoreASecondPress(string launcher, string scene)
	{
		// A saved stage gives LoadLevel something to load; the other launchers expect their own
		// scenes regardless.
		PlayerPrefs.SetString("SavedStage", "SuperHelmetsLevel_Story Stage2");
		var m = Menu();
		var press = typeof(MainMenuController).GetMethod(launcher);
		press.Invoke(m, null);
		// At 2.4 s only the fader transition and the start clip have happened. By 5.0 s in total
		// exactly one scene has been asked for, though every launcher but StartTutorial was
		// invoked a second time in between.
		EngineHost.StepSeconds(2.4f);
		Assert.Empty(EngineHost.ScenesAsked);
		Assert.True(m.animadorFader.gameObject.activeSelf);
		Assert.Equal(new[] { "transicionMenu" }, m.animadorFader.history);
		Assert.Equal("start", Played(m.GetComponent<AudioSource>()));
		if (launcher != "StartTutorial")
			press.Invoke(m, null);
		EngineHost.StepSeconds(2.6f);
		Assert.Equal(new[] { scene }, EngineHost.ScenesAsked);
	}

	[Fact]
	public void ArcadeStartsOnlyAnInteractableStageAndStoresIt()
	{
		var m = Menu();
		// VR, index 1, is non-interactable: highlighting it moves the outline, but StartArcadeGame
		// neither loads nor stores a stage even after 3 s.
		m.SelectStageAndDifficulty();
		m.TouchSelectionSystem(1);
		Assert.True(m.StagesOutlines[1].activeSelf);
		Assert.False(m.StagesOutlines[0].activeSelf);
		m.StartArcadeGame();
		EngineHost.StepSeconds(3f);
		Assert.Empty(EngineHost.ScenesAsked);
		Assert.Equal("", PlayerPrefs.GetString("StageSelected"));
		// Moving up from VR highlights City. Two quick starts still ask for the arcade scene once
		// and store City.
		Move(1f);
		Assert.True(m.StagesOutlines[0].activeSelf);
		m.StartArcadeGame();
		m.StartArcadeGame();
		EngineHost.StepSeconds(3f);
		Assert.Equal("City", PlayerPrefs.GetString("StageSelected"));
		Assert.Equal(new[] { "SuperHelmetsLevel_Arcade" }, EngineHost.ScenesAsked);
	}

	[Theory]
	[InlineData("Normal", 15000)]
	[InlineData(null, 2000)]
	public void StageScreenOpensWithTheSavedDifficultyOrEasyHighlighted(string stored, int meters)
	{
		// With no stored difficulty the stage screen selects and saves Easy. MetersToRun follows
		// the choice: 2000 for Easy and 15000 for Normal.
		if (stored != null) PlayerPrefs.SetString("Difficulty", stored);
		var m = Menu();
		m.SelectStageAndDifficulty();
		Assert.True(m.SelectStageHolder.activeSelf);
		Assert.False(m.MainMenuHolder.activeSelf);
		Assert.Equal(Color.yellow, (stored == null ? m.EasyButton : m.MediumButton).GetComponent<Text>().color);
		Assert.Equal(stored ?? "Easy", PlayerPrefs.GetString("Difficulty"));
		Assert.Equal(meters, PlayerPrefs.GetInt("MetersToRun"));
		Assert.Same(m.Stages, m.botones);
	}

	[Theory]
	[InlineData("Easy", 0, "Easy", 2000)]
	[InlineData("Normal", 1, "Normal", 15000)]
	[InlineData("Hard", 2, "Hard", 7)]
	[InlineData("Hell", 3, "Hell", 7)]
	[InlineData("Insane", 1, "Normal", 7)]
	public void SetDifficultyMarksOneLabelAndSavesIt(string chosen, int yellow, string saved, int meters)
	{
		var m = Menu();
		// Normal is chosen first so the labels start from a known state, and 7 is written after it
		// to show which choices rewrite MetersToRun: Easy and Normal do, while Hard and Hell keep
		// 7. An unknown name such as "Insane" leaves Normal selected.
		m.SetDifficulty("Normal");
		PlayerPrefs.SetInt("MetersToRun", 7);
		m.SetDifficulty(chosen);
		var labels = new[] { m.EasyButton, m.MediumButton, m.HardButton, m.HellButton }.Select(b => b.GetComponent<Text>().color).ToArray();
		Assert.Equal(Enumerable.Range(0, 4).Select(i => i == yellow ? Color.yellow : Color.white), labels);
		Assert.Equal(saved, PlayerPrefs.GetString("Difficulty"));
		Assert.Equal(saved, m.DifficultySelected);
		Assert.Equal(meters, PlayerPrefs.GetInt("MetersToRun"));
	}

	[Fact]
	public void StageButtonsAreInteractableOnlyForUnlockedStages()
	{
		// The stage unlocker reads each stage's unlocked flag from GDE data. VR ends
		// non-interactable though it was set interactable, Natural is enabled by its flag, and
		// City stays interactable.
		GameDataEditor.GDEDataManager.Init("hofdt");
		GameDataEditor.GDEDataManager.SetBool("Natural_Unlocked", true);
		var u = Make<StageUnlocker>();
		u.stages = new[] { Btn("City"), Btn("VR"), Btn("Natural") };
		u.stages[1].interactable = true;
		EngineHost.Step(1);
		Assert.Equal(new[] { true, false, true }, u.stages.Select(b => b.interactable));
	}

	/// <summary>
	/// inGame chooses whether the sliders drive the menu music source given here or the shared
	/// sources in audioFiles.
	/// </summary>
	private static SliderVolumeController Sliders(bool inGame)
	{
		var s = Make<SliderVolumeController>();
		s.VolumenMusicaLabel = Make<Text>("MusicLabel");
		s.VolumenSFXLabel = Make<Text>("SFXLabel");
		s.MusicSlider = Make<Slider>("Music");
		s.SFXSlider = Make<Slider>("SFX");
		s.audioSource = Make<AudioSource>("MenuMusic");
		s.inGameOpts = inGame;
		EngineHost.Step(1);
		return s;
	}

	[Fact]
	public void VolumeSlidersShowPercentagesAndSaveAndApplyChanges()
	{
		// 0.756 shows as 76%, so the percentage is rounded, not cut off. ChangeVolume with an
		// unknown name like "Voice" leaves both values as set.
		PlayerPrefs.SetFloat("MusicVolume", 0.756f);
		PlayerPrefs.SetFloat("SFXVolume", 0.5f);
		var s = Sliders(false);
		Assert.Equal("76%", s.VolumenMusicaLabel.text);
		Assert.Equal("50%", s.VolumenSFXLabel.text);
		s.MusicSlider.value = 0.2f;
		s.ChangeVolume("Music");
		s.SFXSlider.value = 0.9f;
		s.ChangeVolume("SFX");
		s.ChangeVolume("Voice");
		Assert.Equal("20%", s.VolumenMusicaLabel.text);
		Assert.Equal("90%", s.VolumenSFXLabel.text);
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("MusicVolume"));
		Assert.Equal(0.9f, PlayerPrefs.GetFloat("SFXVolume"));
		Assert.Equal(0.2f, s.audioSource.volume);
	}

	[Fact]
	public void InGameVolumeSlidersDriveTheSharedSources()
	{
		// The audioFiles holder is active before the sliders start, and in game only its sources
		// change; the menu source keeps volume 1.
		var holder = Obj("Audio");
		var files = holder.AddComponent<audioFiles>();
		files.musicSource = Make<AudioSource>("MusicSource");
		files.runnerSource = Make<AudioSource>("RunnerSource");
		holder.SetActive(true);
		var s = Sliders(true);
		s.MusicSlider.value = 0.3f;
		s.ChangeVolume("Music");
		s.SFXSlider.value = 0.6f;
		s.ChangeVolume("SFX");
		Assert.Equal(0.3f, files.musicSource.volume);
		Assert.Equal(0.6f, files.runnerSource.volume);
		Assert.Equal(1f, s.audioSource.volume);
	}

	[Fact]
	public void MenuSetVolumeSavesOnlyTheEffectsVolume()
	{
		var m = Menu();
		m.SetVolume("SFX", 0.25f);
		m.SetVolume("Music", 0.75f);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("SFXVolume"));
		Assert.False(PlayerPrefs.HasKey("MusicVolume"));
	}

	[Fact]
	public void SetLanguageRefreshesTheButtonLabelsInEnglishAndSpanishAndIgnoresOthers()
	{
		var m = Menu();
		// The Back label stays inactive through both switches. Once activated it shows the current
		// language, Spanish, since FR changed nothing.
		var hidden = Obj("Back");
		hidden.AddComponent<Text>();
		hidden.AddComponent<LangStringObtainer>().translationCode = "MENU_BACK";
		string Labels() => string.Join("|", m.MainMenuButtons.Select(b => b.GetComponent<Text>().text));
		Assert.Equal("Story|Arcade|Options", Labels());
		m.SetLanguage("ES");
		Assert.Equal("Historia|Arcade|Opciones", Labels());
		m.SetLanguage("FR");
		Assert.Equal("Historia|Arcade|Opciones", Labels());
		hidden.SetActive(true);
		Assert.Equal("Volver", hidden.GetComponent<Text>().text);
		m.SetLanguage("EN");
		Assert.Equal("Story|Arcade|Options", Labels());
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void MusicIconFollowsTheSavedStatusAndEachSwapFlipsIt(int status)
	{
		// Status 0 shows the on icon and 1 the off icon. Each swap flips both icons and writes 1 -
		// status, so two swaps restore the start.
		PlayerPrefs.SetInt("MusicStatus", status);
		var go = Obj("Pause");
		var p = go.AddComponent<pauseMenu>();
		p.labelHIScore = Make<Text>("HiScore");
		p.salvados = Make<Text>("Saved");
		p.musicOn = Obj("MusicOn", true);
		p.musicOff = Obj("MusicOff", true);
		go.SetActive(true);
		Assert.Equal(status == 0, p.musicOn.activeSelf);
		Assert.Equal(status == 1, p.musicOff.activeSelf);
		p.SwapMusicSprite();
		Assert.Equal(status == 1, p.musicOn.activeSelf);
		Assert.Equal(status == 0, p.musicOff.activeSelf);
		Assert.Equal(1 - status, PlayerPrefs.GetInt("MusicStatus"));
		p.SwapMusicSprite();
		Assert.Equal(status, PlayerPrefs.GetInt("MusicStatus"));
		Assert.Equal(status == 0, p.musicOn.activeSelf);
	}

	[Fact]
	public void CreditsRunThreeTimesFasterWhileAKeyIsHeldAndReturnToTheMenu()
	{
		var c = Make<CreditsHelper>();
		c.anim = c.gameObject.AddComponent<Animator>();
		// Holding Space runs the credits animator at 3x and releasing brings it back to 1x;
		// Credits_Helper.ToMenu asks for scene "2".
		EngineHost.Hold(KeyCode.Space);
		EngineHost.Step(1);
		Assert.Equal(3f, c.anim.speed);
		EngineHost.Release(KeyCode.Space);
		EngineHost.Step(1);
		Assert.Equal(1f, c.anim.speed);
		Make<Credits_Helper>().ToMenu();
		Assert.Equal(new[] { "2" }, EngineHost.ScenesAsked);
	}
}
