/*
 * Exercises the runner level end to end. Level loads the mode's scene, seeds PlayerPrefs for
 * stage, difficulty and equipped hero, marks the network reachable and builds the level. Each test
 * then changes runner or manager fields, presses keys or makes contacts, and steps the engine. It
 * asserts on the runner, manager, audio, parallax, pause menu and recorded analytics or Play
 * calls. Press, Lift, Spawn, Thing and Count are small helpers for input, leaving the ground,
 * making contact targets and counting clones. Because the class is disposable, xUnit runs Dispose
 * after every test, so any logged engine exception fails that test too.
 */
using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The runner level: setup, scoring, controls, contacts, death and pause.</summary>
public class RunTests : EngineTest, System.IDisposable
{
	/// <summary>The example's runner level on its start zone, stepped once. Outside Arcade the manager is made again
	/// with the scene's fields so its Awake sees the mode; set runs before that Awake (in Arcade, before Start).</summary>
	private static Scenes.ArcadeLevel Level(string difficulty = "Easy", string mode = "Arcade", System.Action<SuperHelmetsGameManager> set = null, string stage = "City")
	{
		EngineHost.LoadScene("SuperHelmetsLevel_" + mode);
		PlayerPrefs.SetString("StageSelected", stage);
		PlayerPrefs.SetString("Difficulty", difficulty);
		PlayerPrefs.SetString("PlayerEquiped", "The Hero");
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		var l = Scenes.BuildArcadeLevel();
		if (mode != "Arcade")
		{
			var old = l.manager;
			old.gameObject.SetActive(false);
			var go = new GameObject("GameManager");
			go.SetActive(false);
			go.AddComponent<InternetCheck>();
			var m = l.manager = go.AddComponent<SuperHelmetsGameManager>();
			// GetFields returns public fields only, so the new manager gets the scene's references
			// and settings but none of the old one's private state; static fields are shared and
			// are skipped.
			foreach (var f in typeof(SuperHelmetsGameManager).GetFields())
				if (!f.IsStatic) f.SetValue(m, f.GetValue(old));
			m.GamePlayMode = mode;
			// 300 is the bar length that Story stages later read back as sliderMetros.maxValue.
			m.MetrosNecesarios = 300;
			m.bossLevelName = "";
			// Without this the achievements manager would still refer to the disabled manager.
			l.achievements.helmetsOnFireGM = m;
			// The copied slider still carries listeners added for the old manager; they are
			// replaced so that a value change updates the new one.
			m.sliderMetros.onValueChanged.RemoveAllListeners();
			m.sliderMetros.onValueChanged.AddListener(v => m.UpdateSliderValue());
			set?.Invoke(m);
			go.SetActive(true);
		}
		else set?.Invoke(l.manager);
		EngineHost.Step();
		return l;
	}

	public void Dispose()
	{
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>
	/// Every press is followed by two steps before asserting; tests needing a held key use Hold and
	/// Release instead.
	/// </summary>
	private static void Press(KeyCode key)
	{
		EngineHost.Press(key);
		EngineHost.Step(2);
	}

	/// <summary>
	/// Puts the runner at y = 0 on its current x, which the tests treat as airborne, since grounded
	/// things sit at y = -2.2.
	/// </summary>
	private static void Lift(ControladorRunner r)
	{
		r.transform.position = new Vector3(r.transform.position.x, 0, 0);
	}

	/// <summary>The example's block: its hazard spot (obstacle, bomb, worker) and power-up spot.</summary>
	private static PropGen[] Spots(Scenes.ArcadeLevel l)
	{
		// Only the first andamio10x8 prefab is searched, inactive children included.
		return l.generator.andamio10x8[0].GetComponentsInChildren<PropGen>(true);
	}

	private static GameObject Spawn(GameObject prefab, string tag = null)
	{
		// Clones spawn at (0, -2.2), the runner's ground height, and may get a new tag so that one
		// prefab can be reused under several hazard tags, as the mummy tests do.
		var go = UnityEngine.Object.Instantiate(prefab, new Vector3(0, -2.2f, 0), Quaternion.identity);
		if (tag != null) go.tag = tag;
		return go;
	}

	private static GameObject Thing(string tag)
	{
		// A bare tagged trigger with the SpriteRenderer and Animator that contact handling reads;
		// its name equals its tag, which Count can match.
		var go = new GameObject(tag);
		go.tag = tag;
		go.AddComponent<SpriteRenderer>();
		go.AddComponent<Animator>();
		go.AddComponent<BoxCollider2D>().isTrigger = true;
		return go;
	}

	private static int Count(string clone)
	{
		// Matches by name prefix because instantiated copies are named after their prefab with
		// (Clone) appended, e.g. Gases(Clone).
		return UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().Count(s => s.name.StartsWith(clone));
	}

	// Level setup

	[Fact]
	public void ArcadeLevelOpensOnTheChosenStageDifficultyAndHero()
	{
		// Hard on the VR stage gives limits 4.5 and 5.2 and a 750-long bar; the outfit sprite name
		// shows a fresh run's 2 lives and 2 energy.
		var l = Level("Hard", stage: "VR");
		var m = l.manager;
		Assert.Equal("Virtual Reality", m.StageTitle.text);
		Assert.Equal(new[] { "VR background", "VR layer 1", "VR layer 2", "VR layer 3" },
			new[] { l.parallax.fondo, l.parallax.capa1, l.parallax.capa2, l.parallax.capa3 }.Select(s => s.sprite.name));
		Assert.Equal("VR theme", l.audio.musicSource.clip.name);
		Assert.True(l.audio.musicSource.isPlaying);
		Assert.Equal(new[] { 4.5f, 5.2f, 750f }, new[] { l.runner.limiteSpeed, l.runner.limiteHardMode, m.sliderMetros.maxValue });
		Assert.Same(m.characterOutfits[0].SkinAnimator, l.runner.anim.runtimeAnimatorController);
		Assert.Equal("outfit 2 lives 2 energy", m.currentSprite.sprite.name);
		Assert.True(m.internet);
	}

	[Theory]
	[InlineData("Easy", 2.5f, 3f, 1250f)]
	[InlineData("Normal", 3.5f, 3.75f, 1000f)]
	[InlineData("Hell", 5f, 5.8f, 500f)]
	[InlineData("", 5f, 7.5f, 1f)]
	public void DifficultySetsSpeedLimitsAndBarLength(string difficulty, float limit, float hardLimit, float bar)
	{
		// An empty difficulty gets the top limits, 5 and 7.5, and a bar of only 1.
		var l = Level(difficulty);
		Assert.Equal(new[] { limit, hardLimit, bar }, new[] { l.runner.limiteSpeed, l.runner.limiteHardMode, l.manager.sliderMetros.maxValue });
	}

	[Theory]
	[InlineData("Arcade", "Rookie outfit")]
	[InlineData("Story", "outfit 2 lives 2 energy")]
	public void ArcadeDressesTheEquippedHeroOtherModesTheFirstOutfit(string mode, string sprite)
	{
		// Only Arcade dresses the runner from PlayerEquiped, so Story stays on the first outfit
		// even though Rookie is equipped and listed.
		var l = Level(mode: mode, set: m =>
		{
			var rookie = new CharactersForGameManager { uniqueName = "Rookie" };
			for (int i = 0; i < 4; i++) rookie.spriteRopa2UpOrdenados[i] = new Sprite("Rookie outfit");
			m.characterOutfits = new[] { m.characterOutfits[0], rookie };
			PlayerPrefs.SetString("PlayerEquiped", "Rookie");
		});
		Assert.Equal(sprite, l.manager.currentSprite.sprite.name);
	}

	[Fact]
	public void StoryStageKeepsItsWorldAndTitleAndUnlocksItsStage()
	{
		// Story keeps the manager's world and title instead of using StageSelected. It unlocks the
		// stage named by LevelNameToUnlock in the game data, and it uses speed limit 5 although
		// Level passes Easy.
		var l = Level(mode: "Story", set: m =>
		{
			m.mundoActual = "Egipto";
			m.titleName = "Egypt 1-1";
			m.LevelNameToUnlock = "Egipto";
		});
		GDEStageData egypt;
		GDEDataManager.DataDictionary.TryGetCustom("Egipto", out egypt);
		Assert.True(egypt.Unlocked);
		Assert.Equal("Egypt 1-1", l.manager.StageTitle.text);
		Assert.Equal("Egipto background", l.parallax.fondo.sprite.name);
		Assert.Equal(300f, l.manager.sliderMetros.maxValue);
		Assert.Equal(5f, l.runner.limiteSpeed);
	}

	[Fact]
	public void MutedMusicGetsTheStageThemeWithoutPlaying()
	{
		// MusicStatus 1 mutes the music source; the stage theme is still loaded but not started.
		PlayerPrefs.SetInt("MusicStatus", 1);
		var music = Level().audio.musicSource;
		Assert.True(music.mute);
		Assert.Equal("City theme", music.clip.name);
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void OfflineLevelSendsNoAnalytics()
	{
		// In Arcade the set callback runs before Start, so turning reachability off there leaves
		// internet false and ReturnHome sends no Home event.
		var l = Level(set: m => Application.internetReachability = NetworkReachability.NotReachable);
		l.manager.ReturnHome();
		Assert.False(l.manager.internet);
		Assert.DoesNotContain(AndroidGoogleAnalytics.Events, e => e.action == "Home");
	}

	// Scoring

	[Fact]
	public void RunningScoresAPointPerFifthOfAUnit()
	{
		var l = Level();
		// After 29 more steps, points and bar both read 12, with the label padded to six digits.
		EngineHost.Step(29);
		Assert.Equal("000012", l.manager.puntuacion.text);
		Assert.Equal(12f, l.manager.sliderMetros.value);
	}

	[Theory]
	[InlineData(0, "000001")]
	[InlineData(99, "000100")]
	[InlineData(999, "001000")]
	[InlineData(9999, "010000")]
	[InlineData(99999, "100000")]
	public void ScoreLabelHasSixDigits(int before, string label)
	{
		var l = Level();
		// Each start is one below a digit boundary and three steps add one point, e.g. 99 becomes
		// 000100 and 99999 becomes 100000, which still fits six digits.
		l.manager.puntos = before;
		EngineHost.Step(3);
		Assert.Equal(label, l.manager.puntuacion.text);
	}

	[Fact]
	public void NoScoreWhileTheRunnerIgnoresEverything()
	{
		var l = Level();
		// With IgnoreEverything set, 30 steps add no points.
		l.runner.IgnoreEverything = true;
		EngineHost.Step(30);
		Assert.Equal(0, l.manager.puntos);
	}

	[Fact]
	public void StoryBarFollowsThePoints()
	{
		var l = Level(mode: "Story");
		// In Story the bar value follows the points: 41 plus the one point that three steps add
		// gives 42.
		l.manager.puntos = 41;
		EngineHost.Step(3);
		Assert.Equal(42f, l.manager.sliderMetros.value);
	}

	[Fact]
	public void InfiniteRunSetsTheRecordFlagAt9999()
	{
		var l = Level(mode: "Infinite");
		// One step from 9998 does not reach the record yet; after two more, points are 9999,
		// RecordRunTrippy is 1 and the Infinite bar stays at 0.
		l.manager.puntos = 9998;
		EngineHost.Step();
		Assert.Equal(0, PlayerPrefs.GetInt("RecordRunTrippy"));
		EngineHost.Step(2);
		Assert.Equal(9999, l.manager.puntos);
		Assert.Equal(1, PlayerPrefs.GetInt("RecordRunTrippy"));
		Assert.Equal(0f, l.manager.sliderMetros.value);
	}

	[Theory]
	[InlineData(2, false, 3, "outfit 2 lives 3 energy")]
	[InlineData(1, false, 0, "outfit 1 life 0 energy")]
	[InlineData(1, true, 1, "outfit armour 1 energy")]
	public void OutfitShowsLivesArmourAndEnergy(int lives, bool armour, int energy, string sprite)
	{
		// Cases are 2 lives with 3 energy, 1 life with 0 energy, and armour, which replaces the
		// lives part of the sprite name.
		var l = Level();
		l.runner.vidaPlayer = lives;
		l.runner.sirArthurMode = armour;
		l.runner.extraJumps = energy;
		EngineHost.Step();
		Assert.Equal(sprite, l.manager.currentSprite.sprite.name);
	}

	// Runner controls

	[Theory]
	[InlineData("Arcade", 4.5f)]
	[InlineData("Story", 4f)]
	public void CJumpsOffTheGround(string mode, float strength)
	{
		// Jump strength is 4.5 in Arcade and 4 in Story; one press also sets the jumping flag and
		// plays the jump sound.
		var l = Level(mode: mode);
		Assert.True(l.runner.AskIfGrounded());
		Press(KeyCode.C);
		Assert.Equal(strength, l.runner.GetComponent<Rigidbody2D>().velocity.y);
		Assert.True(l.runner.anim.GetBool("jumping"));
		Assert.Equal(l.audio.sonidoSalto, l.audio.runnerSource.LastPlayed);
	}

	[Fact]
	public void InTheAirCDoubleJumpsThenBurnsEnergy()
	{
		var l = Level();
		var r = l.runner;
		var body = r.GetComponent<Rigidbody2D>();
		// The first press jumps off the ground; after Lift and a zeroed velocity, the second press
		// is a double jump at 4.5 with its own sound.
		Press(KeyCode.C);
		Lift(r);
		body.velocity = Vector2.zero;
		Press(KeyCode.C);
		Assert.False(r.AskIfGrounded());
		Assert.Equal(4.5f, body.velocity.y);
		Assert.Equal(l.audio.sonidoSaltoDoble, l.audio.runnerSource.LastPlayed);
		var energy = new List<int>();
		// From the fresh run's 2 energy, each further air press spends one, going 2 to 1 to 0. The
		// last press, with none left, does nothing, so velocity stays 0, and the two spent jumps
		// left two Gases clones.
		for (int i = 0; i < 3; i++)
		{
			body.velocity = Vector2.zero;
			Press(KeyCode.C);
			energy.Add(r.extraJumps);
		}
		Assert.Equal(new[] { 1, 0, 0 }, energy);
		Assert.Equal(0f, body.velocity.y);
		Assert.Equal(2, Count("Gases"));
	}

	[Fact]
	public void VSlidesOnTheGroundUntilReleased()
	{
		var r = Level().runner;
		// Holding V for two steps swaps runningSet for slidingSet; releasing it swaps back.
		EngineHost.Hold(KeyCode.V);
		EngineHost.Step(2);
		Assert.True(r.anim.GetBool("sliding"));
		Assert.True(r.slidingSet.activeSelf);
		Assert.False(r.runningSet.activeSelf);
		EngineHost.Release(KeyCode.V);
		EngineHost.Step(2);
		Assert.False(r.anim.GetBool("sliding"));
		Assert.True(r.runningSet.activeSelf);
	}

	[Fact]
	public void VInTheAirSlamsDown()
	{
		var r = Level().runner;
		Lift(r);
		EngineHost.Hold(KeyCode.V);
		// Off the ground, V forces a downward velocity of -7.5 and sets the getDown flag.
		EngineHost.Step();
		Assert.Equal(-7.5f, r.GetComponent<Rigidbody2D>().velocity.y);
		Assert.True(r.anim.GetBool("getDown"));
	}

	[Fact]
	public void HeldDashSlidesOnTheGroundAndSlamsInTheAirRefusingJumps()
	{
		var l = Level();
		var r = l.runner;
		var body = r.GetComponent<Rigidbody2D>();
		// DashMobile keeps dash held. On the ground a jump press slides with no upward velocity,
		// in the air it slams down at -7.5, and no double jump sound plays at all.
		r.DashMobile();
		Press(KeyCode.C);
		Assert.Equal(0f, body.velocity.y);
		Assert.True(r.anim.GetBool("sliding"));
		Assert.True(r.slidingSet.activeSelf);
		Lift(r);
		Press(KeyCode.C);
		Assert.Equal(-7.5f, body.velocity.y);
		Assert.DoesNotContain(l.audio.runnerSource.played, p => p.clip == l.audio.sonidoSaltoDoble);
		r.ReleaseDashButton();
		// Back at ground height and with dash released, two steps end the slide.
		r.transform.position = new Vector3(r.transform.position.x, -2.2f, 0);
		EngineHost.Step(2);
		Assert.False(r.anim.GetBool("sliding"));
		Assert.True(r.runningSet.activeSelf);
	}

	[Theory]
	[InlineData("Arcade", 0, 2)]
	[InlineData("Story", 0, 1)]
	[InlineData("Arcade", 2200, 0)]
	[InlineData("Arcade", 2600, 2)]
	public void SpeedGrowsEachFixedStep(string mode, int points, int growth)
	{
		var l = Level("Hell", mode);
		var r = l.runner;
		// Each step multiplies speed by 1 + rate × FrameTime. The rate is 0.02 in Arcade, 0.01 in
		// Story, and none at 2200 points with speed 2.5. It is 0.02 again at 2600 points with 5.5,
		// which is above Hell's limit of 5 but below its hard limit 5.8. E.g. 2.5 becomes 2.5 × (1
		// + 0.02 × FrameTime).
		r.PlayerData.AccelLevel = 5;
		l.manager.puntos = points;
		r.runningSpeed = points > 2500 ? 5.5f : 2.5f;
		float before = r.runningSpeed;
		EngineHost.Step();
		float rate = growth == 0 ? 0 : growth == 1 ? 0.01f : 0.02f;
		Assert.Equal(before * (1 + rate * EngineHost.FrameTime), r.runningSpeed, 5);
	}

	[Fact]
	public void SpeedPastTheHardLimitUnlocksLightning()
	{
		var l = Level("Hell");
		l.manager.puntos = 2600;
		// Starting just below Hell's hard limit of 5.8 at 2600 points, growth carries speed past
		// it within two steps, which unlocks the id that Lightning sends in the Play Services
		// tests.
		l.runner.runningSpeed = l.runner.limiteHardMode - 0.001f;
		EngineHost.Step(2);
		Assert.True(l.runner.runningSpeed > l.runner.limiteHardMode);
		Assert.Contains("YOUR_ACHIEVEMENT_ID_20", GooglePlayManager.Unlocked);
	}

	[Theory]
	[InlineData("Arcade", false, 0.3f)]
	[InlineData("Arcade", true, 0.18f)]
	[InlineData("Story", false, 0.15f)]
	public void BehindTheCameraTheRunnerCatchesUp(string mode, bool dashing, float speed)
	{
		var r = Level(mode: mode).runner;
		// At x = -3 with zero running speed, the runner still moves forward by its catch-up speed
		// × FrameTime: 0.3 in Arcade, 0.18 while dashing and 0.15 in Story, with these recovery
		// levels.
		r.PlayerData.RecoveryLevel = 5;
		r.PlayerData.SlideRecoveryLvl = 1;
		r.runningSpeed = 0;
		r.transform.position = new Vector3(-3f, -2.2f, 0);
		if (dashing) r.DashMobile();
		EngineHost.Step();
		Assert.Equal(-3f + speed * EngineHost.FrameTime, r.transform.position.x, 5);
	}

	// Pickups and hazards

	[Fact]
	public void EnergyDrinkAddsAJumpUpToThree()
	{
		var l = Level();
		var drink = Spawn(Spots(l)[1].energy);
		// One step registers the spawned drink in listaObjetosCreados; taking it at 2 energy gives
		// 3, destroys it and drops it from the list.
		EngineHost.Step();
		Assert.Contains(drink, l.manager.listaObjetosCreados);
		Touch(l, drink);
		EngineHost.Step();
		Assert.Equal(3, l.runner.extraJumps);
		Assert.Equal("outfit 2 lives 3 energy", l.manager.currentSprite.sprite.name);
		Assert.Equal(l.audio.energySound, l.audio.runnerSource.LastPlayed);
		Assert.False(drink);
		Assert.DoesNotContain(drink, l.manager.listaObjetosCreados);
		int sounds = l.audio.runnerSource.played.Count;
		// At 3 energy a second drink changes nothing and plays no sound, so the played count is
		// unchanged.
		Touch(l, Spawn(Spots(l)[1].energy));
		Assert.Equal(3, l.runner.extraJumps);
		Assert.Equal(sounds, l.audio.runnerSource.played.Count);
	}

	[Fact]
	public void HelmetGivesBackTheSecondLifeOnly()
	{
		var l = Level();
		l.runner.vidaPlayer = 1;
		// From 1 life a helmet restores 2; at 2 lives another helmet leaves the count at 2, and
		// the first one is destroyed.
		var helmet = Touch(l, Spawn(Spots(l)[1].helmet));
		Assert.Equal(2, l.runner.vidaPlayer);
		Assert.Equal(l.audio.sonidoVida, l.audio.runnerSource.LastPlayed);
		Touch(l, Spawn(Spots(l)[1].helmet));
		EngineHost.Step();
		Assert.Equal(2, l.runner.vidaPlayer);
		Assert.False(helmet);
	}

	[Fact]
	public void ObstacleTakesALifeTearsTheClothesAndEmptiesTheBar()
	{
		var l = Level();
		// Ten steps first give the bar progress for the hit to empty. The hit takes 2 lives to 1,
		// disables the rock's collider, triggers Stronk on the camera animator and drops one
		// BrokenClothes clone.
		EngineHost.Step(10);
		var rock = Touch(l, Spawn(Spots(l)[0].blockList[0]));
		Assert.Equal(1, l.runner.vidaPlayer);
		Assert.False(rock.GetComponent<Collider2D>().enabled);
		Assert.True(rock.GetComponent<Animator>().GetBool("touched"));
		Assert.Contains("Stronk", l.camera.GetComponent<Animator>().history);
		Assert.Equal(0f, l.manager.sliderMetros.value);
		Assert.Equal(1, Count("BrokenClothes"));
	}

	[Theory]
	[InlineData("HugeObstacle")]
	[InlineData("HandSphinx")]
	[InlineData("BossHitEnemy")]
	public void HeavyHitsTakeALifeAndTurnTheirColliderOff(string tag)
	{
		var l = Level();
		var hit = Thing(tag);
		hit.AddComponent<ColliderUtils>();
		// Each heavy tag costs one of the two lives and turns off the toucher's collider.
		Touch(l, hit);
		Assert.Equal(1, l.runner.vidaPlayer);
		Assert.False(hit.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void ArmourBlocksHitsBombsAndMummies()
	{
		var l = Level();
		var r = l.runner;
		var spots = Spots(l);
		// With heavyArmor on, an obstacle, a bomb, a mummy and a boss hit are all absorbed. The
		// runner keeps 2 lives, stays alive and keeps speed 2.5 although a mummy otherwise slows
		// it, yet the bomb still explodes.
		Touch(l, Spawn(spots[1].heavyArmor));
		Assert.True(r.sirArthurMode);
		Assert.True(r.anim.GetBool("arthur"));
		var bomb = Spawn(spots[0].blockList[1]);
		foreach (var hit in new[] { Spawn(spots[0].blockList[0]), bomb, Spawn(spots[0].blockList[2], "Mummy"), Thing("BossHitEnemy") })
		{
			hit.AddComponent<ColliderUtils>();
			Touch(l, hit);
		}
		EngineHost.Step();
		Assert.True(bomb.GetComponent<Animator>().GetBool("explode"));
		Assert.True(r.AskIfIsAlive());
		Assert.Equal(2, r.vidaPlayer);
		Assert.Equal(2.5f, r.runningSpeed);
		Assert.Equal("outfit armour 2 energy", l.manager.currentSprite.sprite.name);
	}

	[Fact]
	public void BombKills()
	{
		var l = Level();
		// Without armour a bomb kills at once, even with 2 lives.
		var bomb = Touch(l, Spawn(Spots(l)[0].blockList[1]));
		Assert.False(l.runner.AskIfIsAlive());
		Assert.True(bomb.GetComponent<Animator>().GetBool("explode"));
		Assert.Equal(l.audio.explosionBomba, l.audio.runnerSource.LastPlayed);
	}

	[Fact]
	public void WorkersAndNyanCatsAreSaved()
	{
		var l = Level();
		var worker = Spawn(Spots(l)[0].blockList[2]);
		var cat = Thing("Nyan");
		var nyan = cat.AddComponent<Nyan>();
		nyan.anim = cat.GetComponent<Animator>();
		nyan.main = cat.transform;
		// One step before touching lets both register. The worker and the cat each add to the
		// saved label, 2 in total, and both get the teleport flag.
		EngineHost.Step();
		Touch(l, worker);
		Assert.Equal(1, Count("ThankYou"));
		Assert.Equal(l.audio.thankYouClip, l.audio.runnerSource.LastPlayed);
		Touch(l, cat);
		Assert.Equal(l.audio.nyan, l.audio.runnerSource.LastPlayed);
		EngineHost.Step();
		Assert.Equal("2", l.manager.saved.text);
		Assert.True(worker.GetComponent<Animator>().GetBool("teleport"));
		Assert.True(cat.GetComponent<Animator>().GetBool("teleport"));
	}

	[Theory]
	[InlineData("Mummy", 0.35f, 1)]
	[InlineData("MummyBlind", 0f, 1)]
	[InlineData("MummySlow", 0.35f, 0)]
	public void MummiesSlowAndBlindTheRunnerOnce(string tag, float slower, int blinded)
	{
		var l = Level();
		var r = l.runner;
		var worker = Spots(l)[0].blockList[2];
		var mummy = Spawn(worker, tag);
		mummy.AddComponent<ColliderUtils>();
		// Mummy slows by 0.35 and blinds, MummyBlind only blinds, and MummySlow only slows. A
		// second plain Mummy slows again by 0.35, e.g. MummySlow gives 2.5, then 2.15, then 1.8,
		// but FishEye plays at most once across both touches.
		Touch(l, mummy);
		Assert.Equal(2.5f - slower, r.runningSpeed, 4);
		Assert.Equal(blinded, r.fishEye.history.Count(h => h == "FishEye"));
		Touch(l, Spawn(worker, "Mummy"));
		Assert.Equal(2.15f - slower, r.runningSpeed, 4);
		Assert.Equal(1, r.fishEye.history.Count(h => h == "FishEye"));
	}

	[Fact]
	public void DucksAreScaredAndCounted()
	{
		var l = Level();
		var duck = Thing("Pato");
		duck.AddComponent<PajaroBehaviour>();
		EngineHost.Step();
		// Scaring a duck adds 1 to PatosAsustados and disables its collider.
		Touch(l, duck);
		Assert.Equal(1, PlayerPrefs.GetInt("PatosAsustados"));
		Assert.False(duck.GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void HammerIsPickedUp()
	{
		var l = Level();
		// The hammer is counted in HammerCountLabel and destroyed.
		var hammer = Touch(l, Thing("Hammer"));
		EngineHost.Step();
		Assert.Equal("1", l.manager.HammerCountLabel.text);
		Assert.False(hammer);
	}

	[Fact]
	public void VesselStartsTheBossCinematicAndLaterContactsAreIgnored()
	{
		var l = Level();
		var film = new GameObject("Cinematic");
		film.SetActive(false);
		var sphinx = new GameObject("Sphinx");
		sphinx.SetActive(false);
		l.manager.boss = sphinx.AddComponent<Sphinx_Controller>();
		l.manager.boss.cinematicaBoss = film;
		// Touching the vessel activates the boss's cinematic, stops the music and destroys the
		// vessel; a KillingBottom touched right after leaves the runner alive.
		var vessel = Touch(l, Thing("Vessel"));
		Touch(l, Thing("KillingBottom"));
		EngineHost.Step();
		Assert.True(film.activeSelf);
		Assert.False(l.audio.musicSource.isPlaying);
		Assert.False(vessel);
		Assert.True(l.runner.AskIfIsAlive());
	}

	[Theory]
	[InlineData(false, 15f, false)]
	[InlineData(true, 25f, false)]
	[InlineData(false, 15f, true)]
	public void SpawnedThingsGoAfterTheirTimeWhileTheRunnerLives(bool bossModule, float seconds, bool dies)
	{
		var l = Level();
		// The rock still exists 0.2 s before its lifetime ends, 15 s or 25 s for a boss module,
		// and is gone 0.2 s after. If the runner died in between, it stays and remains listed.
		l.runner.runningSpeed = 0;
		var rock = Spawn(Spots(l)[0].blockList[0]);
		rock.GetComponent<DestructorDeMundos>().isBossModule = bossModule;
		EngineHost.StepSeconds(seconds - 0.2f);
		Assert.True(rock);
		if (dies) Touch(l, Thing("KillingBottom"));
		EngineHost.StepSeconds(0.4f);
		Assert.Equal(dies, (bool)rock);
		Assert.Equal(dies, l.manager.listaObjetosCreados.Contains(rock));
	}

	[Fact]
	public void PickupsOnAnObstacleAreRemoved()
	{
		var l = Level();
		var power = Spots(l)[1];
		var rock = Spawn(Spots(l)[0].blockList[0]).GetComponent<Collider2D>();
		var pickups = new[] { power.energy, power.helmet, power.heavyArmor, power.seta }.Select(p => Spawn(p)).ToArray();
		foreach (var p in pickups) p.SendMessage("OnTriggerEnter2D", rock);
		EngineHost.Step();
		Assert.All(pickups, p => Assert.False(p));
		Assert.True(rock);
	}

	// Death and game over

	[Theory]
	[InlineData(120, true)]
	[InlineData(80, false)]
	public void GameOverShowsTheScoreAndKeepsTheHiScore(int points, bool best)
	{
		// HiScore starts at 100 and Saved at 10. 120 points replace the hi score and show
		// newHiScore, while 80 leaves it; Saved becomes 10 + 3 = 13 either way.
		PlayerPrefs.SetInt("HiScore", 100);
		PlayerPrefs.SetInt("Saved", 10);
		var l = Level();
		var m = l.manager;
		m.puntos = points;
		m.obrerosSalvados = 3;
		Touch(l, Thing("KillingBottom"));
		EngineHost.Step(40);
		// Escape after game over does not hide the final score. Time is nearly stopped, the game
		// over music plays without looping, and a Total Meters event carries the points.
		Press(KeyCode.Escape);
		Assert.True(m.finalScoreGO.activeSelf);
		Assert.Equal(points.ToString(), m.finalScore.text);
		Assert.Equal(best, m.newHiScore.activeSelf);
		Assert.Equal(best ? 120 : 100, PlayerPrefs.GetInt("HiScore"));
		Assert.Equal(13, PlayerPrefs.GetInt("Saved"));
		Assert.Equal("gameOverMusic", l.audio.musicSource.clip.name);
		Assert.True(l.audio.musicSource.isPlaying);
		Assert.False(l.audio.musicSource.loop);
		Assert.True(Time.timeScale < 0.001f);
		Assert.Contains(AndroidGoogleAnalytics.Events, e => e.action == "Total Meters" && e.value == points);
	}

	[Theory]
	[InlineData("fall")]
	[InlineData("offscreen")]
	[InlineData("lastLife")]
	public void RunnerDiesAndTheGameIsOver(string how)
	{
		var l = Level();
		var r = l.runner;
		// There are three ways to die: falling to y = -3.2, being left at x = -20, or an obstacle
		// hitting on the last life. Each sets the dead flag, and 40 steps later the final score
		// shows.
		EngineHost.StepSeconds(0.6f);
		if (how == "fall") r.transform.position = new Vector3(r.transform.position.x, -3.2f, 0);
		if (how == "offscreen") r.transform.position = new Vector3(-20f, -2.2f, 0);
		if (how == "lastLife")
		{
			r.vidaPlayer = 1;
			Touch(l, Spawn(Spots(l)[0].blockList[0]));
		}
		EngineHost.Step();
		Assert.False(r.AskIfIsAlive());
		Assert.True(r.anim.GetBool("dead"));
		EngineHost.Step(40);
		Assert.True(l.manager.finalScoreGO.activeSelf);
	}

	[Theory]
	[InlineData("Egypt 1-1", true)]
	[InlineData("BossLevel", false)]
	public void StoryDeathLeavesTheSavedTotalAndBossLevelsHaveNoGameOver(string title, bool gameOver)
	{
		// A Story death adds none of the 5 saved workers to Saved, and a title of BossLevel shows
		// no game over screen.
		var l = Level(mode: "Story", set: m => m.titleName = title);
		l.manager.obrerosSalvados = 5;
		Touch(l, Thing("KillingBottom"));
		EngineHost.Step(60);
		Assert.False(l.runner.AskIfIsAlive());
		Assert.Equal(gameOver, l.manager.finalScoreGO.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Saved"));
	}

	// Pause

	[Fact]
	public void EscapePausesAndResumes()
	{
		PlayerPrefs.SetInt("HiScore", 500);
		PlayerPrefs.SetInt("Saved", 7);
		var l = Level();
		var m = l.manager;
		var music = l.audio.musicSource;
		// Pausing sets timeScale to 0.0000001 rather than 0, stops the music, plays closeSound on
		// the music source and fills the labels from HiScore and Saved.
		Press(KeyCode.Escape);
		Assert.True(m.pauseMenu.activeSelf);
		Assert.Equal(0.0000001f, Time.timeScale);
		Assert.False(music.isPlaying);
		Assert.Equal(l.audio.closeSound, music.LastPlayed);
		Assert.Equal("HI SCORE: 500", l.pause.labelHIScore.text);
		Assert.Equal("7", l.pause.salvados.text);
		// A jump press while paused leaves velocity at 0; Escape again resumes at timeScale 1 with
		// the music playing.
		Press(KeyCode.C);
		Assert.Equal(0f, l.runner.GetComponent<Rigidbody2D>().velocity.y);
		Press(KeyCode.Escape);
		Assert.False(m.pauseMenu.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void PauseMenuHidesAndShowsTheHud()
	{
		var p = Level().pause;
		var parts = new[] { p.hud, p.metros, p.saved, p.pause };
		// DisableUI and EnableUI switch the hud, metros, saved and pause objects together.
		p.DisableUI();
		Assert.All(parts, g => Assert.False(g.activeSelf));
		p.EnableUI();
		Assert.All(parts, g => Assert.True(g.activeSelf));
	}

	[Fact]
	public void PauseButtonsAreWalkedWithTheKeyboard()
	{
		PlayerPrefs.SetInt("Saved", 4);
		var l = Level();
		var menu = l.manager.pauseMenu.transform;
		var clicked = new List<string>();
		// Parented under the pause menu, these objects are active only while it is.
		var buttons = new[] { "Resume", "Retry", "Home" }.Select(n =>
		{
			var go = new GameObject(n);
			go.transform.SetParent(menu);
			var b = go.AddComponent<Button>();
			b.onClick.AddListener(() => clicked.Add(n));
			return b;
		}).ToArray();
		var nav = new GameObject("Navigation");
		nav.transform.SetParent(menu);
		var keys = nav.AddComponent<SHOFPause>();
		keys.botones = buttons;
		keys.saved = nav.AddComponent<Text>();
		keys.pauseOverlay = new GameObject("Options");
		keys.pauseOverlay.transform.SetParent(menu);
		keys.pauseOverlay.SetActive(false);
		// Opening the pause hovers the first button and shows the Saved pref.
		l.manager.CallPause();
		EngineHost.Step();
		Assert.True(buttons[0].hovered);
		Assert.Equal("4", keys.saved.text);
		var path = new List<int>();
		// Up (+1) from index 0 wraps to 2, then down (-1) wraps 2 to 0 and moves 0 to 1; exactly
		// one button is hovered each time.
		foreach (var axis in new[] { 1f, -1f, -1f })
		{
			EngineHost.PressAxis("Vertical", axis);
			EngineHost.Step();
			path.Add(System.Array.FindIndex(buttons, b => b.hovered));
			Assert.Single(buttons, b => b.hovered);
		}
		Assert.Equal(new[] { 2, 0, 1 }, path);
		// Jump on a non-interactable button does nothing; once it is interactable, the same press
		// clicks Retry once.
		buttons[1].interactable = false;
		EngineHost.PressButton("Jump");
		EngineHost.Step(2);
		buttons[1].interactable = true;
		EngineHost.PressButton("Jump");
		EngineHost.Step(2);
		Assert.Equal(new[] { "Retry" }, clicked);
		// OptionsOverlayToggle flips the overlay's active state.
		keys.OptionsOverlayToggle();
		Assert.True(keys.pauseOverlay.activeSelf);
		keys.OptionsOverlayToggle();
		Assert.False(keys.pauseOverlay.activeSelf);
	}

	[Fact]
	public void PauseMenuButtonsLeaveTheLevel()
	{
		var l = Level();
		var m = l.manager;
		// ResetGame, ReturnHome and CloseGame, each called while paused, restore timeScale to 1
		// and ask for a scene. Retry asks for the Arcade level and the other two for the main
		// menu, with Retry, Home and Quit analytics events in that order.
		m.CallPause();
		m.ResetGame();
		Assert.Equal("SuperHelmetsLevel_Arcade", EngineHost.LastSceneAsked);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(l.audio.musicSource.isPlaying);
		m.CallPause();
		m.ReturnHome();
		Assert.Equal("SuperHOF Main Menu", EngineHost.LastSceneAsked);
		Assert.Equal(1f, Time.timeScale);
		m.CallPause();
		m.CloseGame();
		Assert.Equal(new[] { "SuperHelmetsLevel_Arcade", "SuperHOF Main Menu", "SuperHOF Main Menu" }, EngineHost.ScenesAsked);
		Assert.Equal(1f, Time.timeScale);
		// Leaving also stores TutorialDone as "1".
		Assert.Equal("1", PlayerPrefs.GetString("TutorialDone"));
		Assert.Equal(new[] { "Retry", "Home", "Quit" }, AndroidGoogleAnalytics.Events.Select(e => e.action).Where(a => a == "Retry" || a == "Home" || a == "Quit"));
		// The pause menu's own CloseGame asks the application to quit.
		l.pause.CloseGame();
		Assert.True(EngineHost.QuitAsked);
	}
}
