/*
 * Drives the boss fight, the Story transitions and the tutorial on a level made by Level(). Each
 * test advances time with Step (in frames) or StepSeconds, then checks game fields, animator
 * histories, the last sound played, PlayerPrefs and the clones left in the scene. Sphinx and
 * Tutorial set the gameplay mode and wire extra components before the level's first frame, so the
 * game code reads a finished setup when it starts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.EngineHost;
using static LevelTests;

/// <summary>The Sphinx boss battle, the Story transitions and the tutorial, on the built level.</summary>
public class BossTests : EngineTest
{
	/// <summary>The level as a Story boss level holding the Sphinx, before its first frame.</summary>
	private static Sphinx_Controller Sphinx(Scenes.ArcadeLevel l, int difficulty)
	{
		// These manager fields go in before the first Step, so the level's first frame already
		// runs as a Story boss level.
		l.manager.GamePlayMode = "Story";
		l.manager.titleName = "BossLevel";
		l.manager.bossLevelName = "";
		var go = new GameObject("Sphinx");
		// The object stays inactive while its references are filled in, because Unity runs Awake
		// on a component only once its object is active. The closing SetActive(true) then starts
		// the Sphinx with its bar, hands, cutscene and spit point already set.
		go.SetActive(false);
		var s = go.AddComponent<Sphinx_Controller>();
		s.sphinxDifficulty = difficulty;
		s.sliderGO = new GameObject("BossBar");
		// The bar starts hidden; the first test expects the Sphinx's first frame to show it.
		s.sliderGO.SetActive(false);
		s.backGroundGO = new GameObject("BossBarBack");
		s.animatorEsfinge = go.AddComponent<Animator>();
		s.colLeftHand = new GameObject("LeftHand").AddComponent<BoxCollider2D>();
		s.colRightHand = new GameObject("RightHand").AddComponent<BoxCollider2D>();
		// Both hands start off; the attack test expects them to switch on only between 11.5 and
		// 12.1 seconds in.
		s.colLeftHand.enabled = s.colRightHand.enabled = false;
		s.cinematicaBoss = new GameObject("Cutscene");
		// The cutscene stays inactive so the end-of-fight test can see it switched on.
		s.cinematicaBoss.SetActive(false);
		s.spitPoint = go.transform;
		s.vesselToSpit = Prefab("Vessel", "Vessel");
		go.SetActive(true);
		// Manager and generator must hold the same Sphinx, because health changes reach both the
		// bar and the wave size.
		l.manager.boss = l.generator.boss = s;
		return s;
	}

	private static string State(Sphinx_Controller s)
	{
		// The tests read entry 0 of the animator's states as the Sphinx's current state.
		return s.animatorEsfinge.states[0];
	}

	// Boss battle

	[Fact]
	public void TheSphinxAttacksAfterItsEntranceAndLosesHealthOnlyWhileVulnerable()
	{
		var l = Level();
		var s = Sphinx(l, 1);
		var bar = l.manager.sliderMetros;
		Step(1);
		Assert.True(s.sliderGO.activeSelf);
		Assert.Equal(3, bar.value);
		StepSeconds(11.5f);
		Assert.False(s.colLeftHand.enabled);
		StepSeconds(0.6f);
		Assert.True(s.colLeftHand.enabled && s.colRightHand.enabled);
		Assert.Contains("Prepare", State(s));
		// Before Vulnerable a hit does nothing, so health stays 3.
		s.HitSphinx();
		Assert.Equal(3, s.SphinxHealth);
		// One Vulnerable admits one hit: of these two hits only the first counts, and health goes
		// from 3 to 2.
		s.Vulnerable();
		s.HitSphinx();
		s.HitSphinx();
		Assert.Equal(2, s.SphinxHealth);
		Assert.Equal(2, bar.value);
		// At health 2 the bar turns orange (1, 0.47, 0), and the generator's wave drops to 2
		// blocks.
		Assert.Equal(new Color(1f, 0.47f, 0f), bar.image.color);
		Assert.Equal(2, l.generator.BlocksToGenOnThisWave);
		Assert.Empty(Exceptions);
	}

	/// <summary>
	/// Attacks run from state 2 to lastAttack. Range(2, lastAttack - 1) for difficulty 1 is 2..7,
	/// and for 5 it is 2..9. Follow-up counts run from minCombo to maxCombo, so difficulty 1 never
	/// chains (0..0) and difficulty 5 gives 0..4. 80 draws, one frame apart, are expected to hit
	/// every value.
	/// </summary>
	[Theory]
	[InlineData(1, 7, 0, 0)]
	[InlineData(3, 8, 1, 2)]
	[InlineData(5, 9, 2, 4)]
	public void AttacksAndComboLengthsGrowWithDifficulty(int difficulty, int lastAttack, int minCombo, int maxCombo)
	{
		var s = Sphinx(Level(), difficulty);
		Step(1);
		var attacks = new HashSet<int>();
		var combos = new HashSet<int>();
		for (int i = 0; i < 80; i++)
		{
			s.RandomizeAttack();
			Step(1);
			attacks.Add((int)s._state);
			combos.Add(s.animatorEsfinge.GetInteger("remainingAttacks"));
		}
		Assert.Equal(Enumerable.Range(2, lastAttack - 1), attacks.OrderBy(a => a));
		Assert.Equal(Enumerable.Range(minCombo, maxCombo - minCombo + 1), combos.OrderBy(c => c));
	}

	[Fact]
	public void AComboReadiesEachFollowUpWithANewComboUntilNoneRemainAndIdlingResetsIt()
	{
		var s = Sphinx(Level(), 4);
		var anim = s.animatorEsfinge;
		Step(1);
		s.RandomizeAttack();
		Step(1);
		// ready counts the opening attack plus one per remaining follow-up; with left = 2 that is
		// 3 AttackReady triggers.
		int left = anim.GetInteger("remainingAttacks"), ready = 1 + left;
		// The loop runs left + 1 times. Each 2.05-second wait must pick a new toCombo before
		// PrepareNextAttack moves on to the next follow-up.
		for (int i = 0; i <= left; i++)
		{
			var combo = anim.GetInteger("toCombo");
			StepSeconds(2.05f);
			Assert.NotEqual(combo, anim.GetInteger("toCombo"));
			s.PrepareNextAttack();
		}
		StepSeconds(2.05f);
		Assert.Equal(0, anim.GetInteger("remainingAttacks"));
		Assert.Equal(ready, anim.history.Count(h => h == "AttackReady"));
		// Going idle brings back the orbit state and clears toCombo to 0.
		s.ToIdle();
		Assert.Equal("OrbitManos", State(s));
		Assert.Equal(0, anim.GetInteger("toCombo"));
	}

	/// <summary>
	/// Three vulnerable hits drain health from 3 to 0. Difficulty 1 ends by preparing to spit a
	/// vessel; difficulty 5 ends for good. Either way the cutscene starts and the runner ignores
	/// everything.
	/// </summary>
	[Theory]
	[InlineData(1, "PrepareSpitVessel")]
	[InlineData(5, "PrepareDieForever")]
	public void TheLastHitEndsTheFightWithAVesselOrForGood(int difficulty, string end)
	{
		var l = Level();
		var s = Sphinx(l, difficulty);
		Step(1);
		for (int i = 0; i < 3; i++)
		{
			s.Vulnerable();
			s.HitSphinx();
		}
		Assert.Equal(end, State(s));
		Assert.Equal(0, l.manager.sliderMetros.value);
		Assert.Contains("WhiteFlash", l.manager.WhiteFlashAnimator.history);
		Assert.True(l.runner.DisableControls);
		// Below difficulty 5, the runner must touch the spat vessel, which is gone by the next
		// frame.
		if (difficulty < 5)
		{
			s.SpitVessel();
			Touch(l, Clones("Vessel").Single().gameObject);
			Step(1);
			Assert.Empty(Clones("Vessel"));
		}
		else
			s.DieForever();
		Assert.True(s.cinematicaBoss.activeSelf);
		Assert.True(l.runner.IgnoreEverything);
	}

	/// <summary>
	/// Killing the runner while the Sphinx idles plays DeathLaugh once and swaps both parallax
	/// layers to their destroyed sprites. After 3.9 seconds the final score is still hidden; 5
	/// frames later it shows.
	/// </summary>
	[Fact]
	public void WhenTheRunnerDiesTheSphinxLaughsFromIdleTheWorldLooksDestroyedAndTheGameEnds()
	{
		var l = Level();
		var s = Sphinx(l, 2);
		Step(1);
		s.ToIdle();
		Kill(l);
		Assert.Equal("DeathLaugh", State(s));
		Assert.Equal("City background destroyed", l.parallax.fondo.sprite.name);
		Assert.Equal("City layer 3 destroyed", l.parallax.capa3.sprite.name);
		StepSeconds(3.9f);
		Assert.False(l.manager.finalScoreGO.activeSelf);
		Step(5);
		Assert.True(l.manager.finalScoreGO.activeSelf);
		Assert.Single(s.animatorEsfinge.history, "DeathLaugh");
	}

	/// <summary>
	/// Traced at running speed 12: boss segments are placed 24 units apart (6, 30, then 54) at y
	/// -2.6, and each one adds to the wave count. Once the Sphinx wants to fight, an Empty base
	/// block comes next at 78 and the count resets to 0. GenerateObstacles clears both flags, so
	/// the next segment lands at 102 with no second Empty, and the count is 1 again.
	/// </summary>
	[Fact]
	public void BossSegmentsCountTowardTheWaveAndTheArenaStaysEmptyWhileTheSphinxFights()
	{
		var l = Level();
		var s = Sphinx(l, 1);
		var g = l.generator;
		g.forceBoss = true;
		g.bossBlock1 = g.bossBlock2 = g.bossBlock3 = g.bossBlock4 = g.bossBlock5 = g.bossBlock6 = new[] { Prefab("Segment") };
		g.bossBlockBase = new[] { Prefab("Empty") };
		l.runner.runningSpeed = 12;
		StepSeconds(2.5f);
		Assert.Equal(new[] { 6f, 30f }, Clones("Segment").Select(t => t.position.x));
		Assert.Equal(-2.6f, Clones("Segment")[0].position.y);
		Assert.Equal(1, g.blocksGenerated);
		s.wantsToFight = true;
		StepSeconds(4);
		Assert.Equal(54f, Clones("Segment").Last().position.x);
		Assert.Equal(new[] { 78f }, Clones("Empty").Select(t => t.position.x));
		Assert.Equal(0, g.blocksGenerated);
		s.GenerateObstacles();
		Assert.False(s.wantsToFight || g.generateBossEmpty);
		StepSeconds(2);
		Assert.Equal(102f, Clones("Segment").Last().position.x);
		Assert.Single(Clones("Empty"));
		Assert.Equal(1, g.blocksGenerated);
	}

	/// <summary>
	/// A trigger entry is ignored until CountGenerate finishes the wave. After that, the same entry
	/// starts the fight and resets the count. The attack draw logs "Radomize Called" once, between
	/// 7.9 and 8.1 seconds later.
	/// </summary>
	[Fact]
	public void TheAttackTriggerStartsAFightOnlyOnceTheWaveIsComplete()
	{
		var l = Level();
		var s = Sphinx(l, 1);
		var trigger = new GameObject("AttackTrigger");
		trigger.transform.SetParent(s.transform);
		trigger.AddComponent<boss_triggerAttacks>().sphinx = s;
		var mark = Prefab("Mark", "TriggerAttack").GetComponent<Collider2D>();
		Step(1);
		trigger.SendMessage("OnTriggerEnter2D", mark);
		Assert.False(s.wantsToFight);
		l.generator.CountGenerate();
		trigger.SendMessage("OnTriggerEnter2D", mark);
		Assert.True(s.wantsToFight && l.generator.generateBossEmpty);
		Assert.Equal(0, l.generator.blocksGenerated);
		StepSeconds(7.9f);
		Assert.DoesNotContain(Logs, x => x.StartsWith("Radomize Called"));
		StepSeconds(0.2f);
		Assert.Single(Logs, x => x.StartsWith("Radomize Called"));
	}

	/// <summary>
	/// Picking up one hammer sets the label to 1. X then throws it with force (350, 180) and torque
	/// 25, drops the label to 0 and plays the throw sound. A second X with none left throws
	/// nothing. The last check expects recoverySpeed at 1 after 10 seconds.
	/// </summary>
	[Fact]
	public void XThrowsAHammerWhileAnyAreLeft()
	{
		var l = Level();
		var battle = l.runner.gameObject.AddComponent<runner_bossBattle>();
		battle.ThrowHammerPrefab = Prefab("Thrown");
		battle.ThrowHammerPrefab.AddComponent<Rigidbody2D>();
		battle.HammerSpawnPoint = l.runner.transform;
		Step(1);
		Touch(l, Spawn("Hammer", "Hammer"));
		Assert.Equal("1", l.manager.HammerCountLabel.text);
		Press(KeyCode.X);
		Step(2);
		var body = Clones("Thrown").Single().GetComponent<Rigidbody2D>();
		Assert.Equal(new Vector2(350, 180), body.forces.Single());
		Assert.Equal(25f, body.torques.Single());
		Assert.Equal("0", l.manager.HammerCountLabel.text);
		Assert.Equal(l.audio.throHammer, l.audio.runnerSource.LastPlayed);
		Press(KeyCode.X);
		Step(2);
		Assert.Single(Clones("Thrown"));
		StepSeconds(10);
		Assert.Equal(1f, l.runner.recoverySpeed);
	}

	/// <summary>
	/// The hammer hits a BossEnemy-tagged child of the Sphinx. A vulnerable Sphinx takes 1 damage,
	/// plays Damaged, spawns one spark and plays the snake sound. Otherwise health stays 3 and the
	/// no-damage sound plays. The hammer shows its broken sprite in both cases.
	/// </summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void AThrownHammerBreaksOnTheSphinxAndHurtsItOnlyWhileVulnerable(bool vulnerable)
	{
		var l = Level();
		var s = Sphinx(l, 1);
		var part = new GameObject("Body");
		part.tag = "BossEnemy";
		part.AddComponent<SpriteRenderer>();
		part.transform.SetParent(s.transform);
		var hammer = new GameObject("Hammer");
		hammer.AddComponent<SpriteRenderer>();
		var util = hammer.AddComponent<HammerUtil>();
		util.hammerRoto = new Sprite("broken hammer");
		util.Destello = Prefab("Spark");
		Step(1);
		if (vulnerable) s.Vulnerable();
		hammer.SendMessage("OnCollisionEnter2D", new Collision2D(part.AddComponent<BoxCollider2D>()));
		Assert.Equal(vulnerable ? 2 : 3, s.SphinxHealth);
		Assert.Equal(vulnerable, s.animatorEsfinge.history.Contains("Damaged"));
		Assert.Equal(vulnerable ? 1 : 0, Clones("Spark").Length);
		Assert.Equal(vulnerable ? l.audio.sphinxSnakeAh : l.audio.sphinxNoDamage, l.audio.runnerSource.LastPlayed);
		Assert.Equal("broken hammer", hammer.GetComponent<SpriteRenderer>().sprite.name);
	}

	/// <summary>
	/// With the current world set to "Boss Future", the cutscene's animator gets bossFightStage 3
	/// on its first frame. PlayEndingMusic marks FinishedStory as 1, and ToNextLevel both saves and
	/// loads nextLevelName.
	/// </summary>
	[Fact]
	public void TheVesselCutscenePlaysTheBossWorldStageAndSavesTheNextLevel()
	{
		var l = Level();
		l.audio.gameObject.AddComponent<AudioSource>();
		l.manager.mundoActual = "Boss Future";
		l.manager.nextLevelName = "SuperHelmetsLevel_2";
		var go = new GameObject("Cutscene");
		var anim = go.AddComponent<Animator>();
		var cutscene = go.AddComponent<HelperCinematicaVessel>();
		Step(1);
		Assert.Equal(3, anim.GetInteger("bossFightStage"));
		cutscene.DisableUI();
		Assert.False(l.manager.MainControlCanvases[0].activeSelf);
		cutscene.PlayEndingMusic();
		Assert.Equal(1, PlayerPrefs.GetInt("FinishedStory"));
		cutscene.ToNextLevel();
		Assert.Equal("SuperHelmetsLevel_2", PlayerPrefs.GetString("SavedStage"));
		Assert.Equal("SuperHelmetsLevel_2", LastSceneAsked);
	}

	// Story transitions

	[Fact]
	public void ReachingTheStoryDistanceStartsTheBossTransitionAndTheBossLevelBanksTheSavedWorkers()
	{
		// Ten workers are already banked; the 4 saved in this run must be added when the boss
		// level loads, giving 14.
		PlayerPrefs.SetInt("Saved", 10);
		var l = Level();
		var m = l.manager;
		m.GamePlayMode = "Story";
		m.MetrosNecesarios = 20;
		m.bossLevelName = "Boss City";
		var camera = l.camera.GetComponent<Animator>();
		Step(1);
		m.obrerosSalvados = 4;
		// With MetrosNecesarios at 20, the camera has not yet gone to the boss after 1 second but
		// has after 2. The runner becomes kinematic and ignores everything.
		StepSeconds(1);
		Assert.DoesNotContain("ToBoss", camera.history);
		StepSeconds(1);
		Assert.Contains("ToBoss", camera.history);
		Assert.True(l.runner.IgnoreEverything && l.runner.GetComponent<Rigidbody2D>().isKinematic);
		var points = m.puntos;
		var x = l.runner.transform.position.x;
		l.camera.GetComponent<Camara>().PlayerToBoss();
		Step(3);
		Assert.Equal(points, m.puntos);
		// PlayerToBoss moves the runner 0.15 * 25 * 0.1 = 0.375 units in 3 frames while points
		// stay the same.
		Assert.Equal(x + 0.15f * 25 * 0.1f, l.runner.transform.position.x, 3);
		l.camera.GetComponent<Camara>().LoadBossLevel();
		Assert.Equal(14, PlayerPrefs.GetInt("Saved"));
		Assert.Equal("Boss City", LastSceneAsked);
	}

	[Fact]
	public void TheTransitionLiftsTheRunnerOverEverythingAndGivesControlBackAfter()
	{
		var l = Level();
		var t = new GameObject("Transitions").AddComponent<Helper_Transiciones>();
		t.runner = l.runner;
		var ghost = l.runner.ghostingParticle.gameObject;
		Step(1);
		t.ToBossFight();
		t.PlayAudioToBossBattle();
		// During the transition the runner sorts at 32767, the highest sorting order, with its
		// ghost just below at 32765. MakePlayerPlayable restores -20 and -25 and hides the ghost.
		Assert.Equal(32767, l.runner.GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Equal(32765, ghost.GetComponent<Renderer>().sortingOrder);
		Assert.True(ghost.activeSelf && l.runner.IgnoreEverything);
		Assert.Equal(l.audio.toBossBattle, l.audio.runnerSource.LastPlayed);
		t.MakePlayerPlayable();
		Assert.Equal(-20, l.runner.GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Equal(-25, ghost.GetComponent<Renderer>().sortingOrder);
		Assert.False(ghost.activeSelf || l.runner.IgnoreEverything);
	}

	[Fact]
	public void TheTeleportDestroysEverythingTheLevelCreated()
	{
		var l = Level();
		Step(1);
		var worker = Hazard(l, 2);
		Step(1);
		Assert.Contains(worker, l.manager.listaObjetosCreados);
		new GameObject("Teleport").AddComponent<TeleportScript>().DestroyWorld();
		// DestroyWorld empties the list at once, but the worker object only compares as destroyed
		// after the next frame.
		Assert.Empty(l.manager.listaObjetosCreados);
		Step(1);
		Assert.False(worker);
	}

	[Fact]
	public void TheArcadeHintShowsOnTheFirstThreeRunsOnly()
	{
		var after = new RuntimeAnimatorController();
		// Each run builds a fresh, inactive IntroTitle. Runs 1 to 3 keep the hint and clear the
		// animator's controller. Run 4 removes the hint and switches to the after-tutorial
		// controller. The stored counter stops at 3.
		for (int run = 1; run <= 4; run++)
		{
			var go = new GameObject("IntroTitle");
			go.SetActive(false);
			var h = go.AddComponent<IntroTitleHelper>();
			h.isArcade = true;
			h.hintGO = new GameObject("Hint");
			h.beforeTutorialAnimator = go.AddComponent<Animator>();
			h.afterTutorialAnimator = after;
			go.SetActive(true);
			Step(1);
			Assert.Equal(run <= 3, (bool)h.hintGO);
			Assert.Equal(run <= 3 ? null : after, h.beforeTutorialAnimator.runtimeAnimatorController);
		}
		Assert.Equal(3, PlayerPrefs.GetInt("ArcadeTutorialFinished"));
	}

	[Theory]
	[InlineData("Human Resources", true)]
	[InlineData("Make it Rain", false)]
	public void TheIntroTitleSwitchesTheHUDOnWithTheBoostBarOnlyForHumanResources(string skill, bool bar)
	{
		// The skill in use is read from this PlayerPrefs key. Only "Human Resources" leaves the
		// boost bar on once the HUD objects are switched on.
		PlayerPrefs.SetString("The Hero_SkillOnUse", skill);
		var l = Level();
		var button = l.pause.pause;
		button.SetActive(false);
		l.runner.IgnoreEverything = true;
		Step(1);
		var h = new GameObject("IntroTitle").AddComponent<IntroTitleHelper>();
		h.isArcade = true;
		h.toActivate = new[] { button, l.manager.sliderMetros.gameObject };
		h.Activate();
		h.ActivatePlayerAndCamera();
		Step(1);
		Assert.True(button.activeSelf);
		Assert.Equal(bar, l.manager.sliderMetros.gameObject.activeSelf);
		// The helper destroys itself after giving control back, so it compares as destroyed.
		Assert.False(h);
		Assert.False(l.runner.IgnoreEverything);
	}

	// Tutorial

	private static Scenes.ArcadeLevel Tutorial(out TutorialRunnerHelper helper)
	{
		var l = Level();
		// Tutorial mode must be set before the first Step, so the runner helper starts in tutorial
		// mode.
		l.manager.GamePlayMode = "Tutorial";
		helper = l.runner.gameObject.AddComponent<TutorialRunnerHelper>();
		Step(1);
		return l;
	}

	[Fact]
	public void AFallenTutorialRunnerComesBackAtTheLastCheckpoint()
	{
		var l = Tutorial(out var helper);
		var point = Spawn("Checkpoint", "Checkpoint");
		point.transform.position = new Vector3(4, -2.2f, 0);
		var arrow = new GameObject("Arrow");
		point.AddComponent<CheckPointHelper>().toDisable = new[] { arrow };
		Touch(l, point);
		Assert.Same(point.transform, helper.CheckPoint);
		// The checkpoint's arrow stays on for 1.4 seconds and is off by 1.6.
		StepSeconds(1.4f);
		Assert.True(arrow.activeSelf);
		StepSeconds(0.2f);
		Assert.False(arrow.activeSelf);
		// One life left: Kill leaves the runner dead and stops the generator. 1.6 seconds later
		// the runner is back near the checkpoint at x 4 with 2 lives, and the camera has followed
		// with a fade. Two hazard touches kill it again, and the next respawn also restores 2
		// lives.
		l.runner.vidaPlayer = 1;
		Kill(l);
		Assert.False(l.runner.AskIfIsAlive() || l.generator.gameObject.activeSelf);
		StepSeconds(1.6f);
		Assert.True(l.runner.AskIfIsAlive());
		Assert.Equal(2, l.runner.vidaPlayer);
		Assert.InRange(l.runner.transform.position.x, 4f, 4.2f);
		Assert.InRange(l.camera.transform.position.x, 4f, 4.2f);
		Assert.Contains("fadeInOut", l.camera.GetComponent<Animator>().history);
		Touch(l, Hazard(l, 0));
		Touch(l, Hazard(l, 0));
		Assert.False(l.runner.AskIfIsAlive());
		StepSeconds(1.6f);
		Assert.Equal(2, l.runner.vidaPlayer);
	}

	[Fact]
	public void TutorialTriggersCountEnergyAndAWellDoneTriggerPraisesStartsGenerationAndRefillsEnergy()
	{
		var l = Tutorial(out var helper);
		Touch(l, Spawn("Energy", "EnergyDrink"));
		Assert.Equal(1, helper.botellasEnergiaTaken);
		l.generator.gameObject.SetActive(false);
		var trigger = Spawn("WellDoneTrigger", "TriggerPlayer");
		var w = trigger.AddComponent<WellDoneTrigger_Tutorial>();
		w.WellDone = new GameObject("WellDone").AddComponent<Text>();
		w.WellDone.gameObject.SetActive(false);
		w.activatesRandomGen = w.recoverEnergy = true;
		w.randomGen = l.generator.gameObject;
		w.posPrimerBloque = 40;
		// The trigger should refill extraJumps from 0 to 3. It should also place the generator's
		// next block at posPrimerBloque, here 40.
		l.runner.extraJumps = 0;
		Touch(l, trigger);
		Assert.True(w.WellDone.gameObject.activeSelf);
		Assert.False(trigger.activeSelf);
		Assert.True(l.generator.gameObject.activeSelf);
		Assert.Equal(40, l.generator.ultimaPosicionDeBloque);
		Assert.Equal(3, l.runner.extraJumps);
		Assert.Equal(l.audio.wellDoneSFX, l.audio.runnerSource.LastPlayed);
	}

	[Fact]
	public void TutorialSignsShowTheirTextWithOneAppearAndTheLastOneReturnsToTheMenu()
	{
		var l = Tutorial(out _);
		PlayerPrefs.SetFloat("MusicVolume", 0.5f);
		var label = new GameObject("TutorialLabel").AddComponent<Text>();
		var main = label.gameObject.AddComponent<TutorialLabelMainController>();
		main.anim = label.gameObject.AddComponent<Animator>();
		GameObject old = new GameObject("OldHint"), next = new GameObject("NextHint");
		next.SetActive(false);
		var sensor = Prefab("RunnerSensor", "TutorialHelper").GetComponent<Collider2D>();
		// The first object in swap is disabled and any later ones are enabled, so a sign with no
		// swap changes nothing.
		TutorialTextController Sign(string key, params GameObject[] swap)
		{
			var sign = new GameObject(key).AddComponent<TutorialTextController>();
			sign.TranslationString = key;
			sign.labelMain = main;
			sign.elementsToDisable = swap.Take(1).ToArray();
			sign.elementsToEnable = swap.Skip(1).ToArray();
			return sign;
		}
		var first = Sign("TUTORIAL_JUMP", old, next);
		first.doesSound = true;
		first.source = label.gameObject.AddComponent<AudioSource>();
		first.welldoneSound = new AudioClip("well done");
		first.SendMessage("OnTriggerEnter2D", sensor);
		// The sign shows the current language's text for its key, not the key itself.
		Assert.Equal("Press C to jump.", label.text);
		Assert.False(old.activeSelf);
		Assert.True(next.activeSelf);
		// The well-done sound plays at the stored music volume, 0.5.
		Assert.Equal(0.5f, first.source.played.Single().volume);
		var last = Sign("TUTORIAL_SLIDE");
		last.toMenu = true;
		last.SendMessage("OnTriggerEnter2D", sensor);
		Assert.Equal("Hold V to slide.", label.text);
		// Two signs trigger Appear only once. The last sign, with toMenu, records TutorialDone as
		// "1" and sends the camera to its boss transition.
		Assert.Single(main.anim.history, "Appear");
		Assert.Equal("1", PlayerPrefs.GetString("TutorialDone"));
		Assert.Contains("ToBoss", l.camera.GetComponent<Animator>().history);
		Assert.True(l.runner.IgnoreEverything);
	}
}
