/*
 * Drives whole arcade levels from Scenes.BuildArcadeLevel with the static EngineHost steps and
 * checks what appears in the scene. Level stores stage, difficulty and equipped character in prefs
 * before building, so each test picks its world. Prefab, Spawn and Clones make trigger-collider
 * prefabs and find their instances sorted by x, which is how placement, spacing and destruction
 * are asserted. Hazard pulls obstacle and worker prefabs from the first block's PropGen, Kill
 * drops the runner below the ground, and Touch sends the runner's trigger message. WithSkill and
 * GameOverBoard bring a level to the point where a skill is usable or the final leaderboard shows.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

/// <summary>Level generation, world and crowd, Happy Land, Arcade skills, local leaderboard.</summary>
public class LevelTests : EngineTest
{
	/// <summary>
	/// Prefs are written before the build so the level starts with this stage, Easy difficulty and
	/// The Hero.
	/// </summary>
	internal static Scenes.ArcadeLevel Level(string stage = "City")
	{
		PlayerPrefs.SetString("StageSelected", stage);
		PlayerPrefs.SetString("Difficulty", "Easy");
		PlayerPrefs.SetString("PlayerEquiped", "The Hero");
		return Scenes.BuildArcadeLevel();
	}

	internal static GameObject Prefab(string name, string tag = null)
	{
		var go = new GameObject(name);
		if (tag != null) go.tag = tag;
		// A trigger collider lets runner touches and hazard contacts arrive as OnTriggerEnter2D.
		go.AddComponent<BoxCollider2D>().isTrigger = true;
		return MakePrefab(go);
	}

	internal static GameObject Spawn(string name, string tag)
	{
		return Object.Instantiate(Prefab(name, tag), Vector3.zero, Quaternion.identity);
	}

	internal static Transform[] Clones(string name)
	{
		// Unity names instances "<name>(Clone)". Sorting by x lets tests read positions left to
		// right and measure gaps.
		return Object.FindObjectsOfType<Transform>().Where(t => t.name == name + "(Clone)").OrderBy(t => t.position.x).ToArray();
	}

	/// <summary>The level's obstacle, bomb and worker prefabs, from a block's hazard spot.</summary>
	internal static GameObject Hazard(Scenes.ArcadeLevel l, int i, float x = 30)
	{
		// The hazard list comes from the first scaffold block's PropGen, searched with inactive
		// children included. Tests use entry 0 as an obstacle and entry 2 as a worker.
		var prefab = l.generator.andamio10x8[0].GetComponentInChildren<PropGen>(true).blockList[i];
		return Object.Instantiate(prefab, new Vector3(x, -2.2f, 0), Quaternion.identity);
	}

	internal static void Kill(Scenes.ArcadeLevel l)
	{
		// Only the height changes, moving the runner below the level; one step lets the level
		// notice the death.
		l.runner.transform.position = new Vector3(l.runner.transform.position.x, -4, 0);
		Step(1);
	}

	// Level generation

	[Fact]
	public void BlocksOfTheStageWorldArePlacedAsTheCameraNearsTheNextSlot()
	{
		var l = Level("VR");
		var g = l.generator;
		// All six block families get the same seven World prefabs, so a placement shows up as a
		// World clone whichever family is picked.
		g.andamio10x8 = g.vigaSostenida4x2 = g.andamio10x8conViga = g.andamio10x8Alternate = g.andamioConTubos = g.andamioBaseXL =
			Enumerable.Range(0, 7).Select(i => Prefab("World" + i)).ToArray();
		Step(20);
		Assert.Empty(Clones("World2"));
		Step(15);
		// Nothing is placed in the first 20 steps; by 35 the first block sits at x = 6.
		Assert.Equal(6f, Clones("World2").Single().position.x);
		Step(150);
		var xs = Clones("World2").Select(t => t.position.x).ToArray();
		Assert.True(xs.Length >= 3);
		// Consecutive blocks are 2 to 5 units apart.
		Assert.All(xs.Zip(xs.Skip(1), (a, b) => b - a), gap => Assert.InRange(gap, 2f, 5f));
		// The total count of World objects equals the World2 clones, so only entry 2 was ever
		// placed for this stage.
		Assert.Equal(xs.Length, Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith("World")));
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void DisabledGenerationPlacesNothingAndEnablingStartsAgainAtTheFirstSlot()
	{
		var l = Level();
		Step(35);
		var placed = Clones("Block").Length;
		l.generator.DisableGeneration();
		// While disabled, 90 steps add no blocks.
		Step(90);
		Assert.Equal(placed, Clones("Block").Length);
		l.generator.EnableGeneration();
		Step(3);
		// On re-enabling, placement restarts at x = 6, so a second block appears at the slot the
		// first one used.
		Assert.Equal(2, Clones("Block").Count(t => t.position.x == 6));
	}

	[Fact]
	public void BlockGenSpawnsAtItsSpotAtThePaceOfTheRunnerUntilTheRunnerDies()
	{
		var l = Level();
		var gen = new GameObject("BlockGen").AddComponent<BlockGen>();
		// The first crate appears at the generator's position on the first step. The next comes
		// between 1.4 s and 2.1 s later, and after the runner dies no more follow.
		gen.transform.position = new Vector3(20, 1, 0);
		gen.blockSlowSpeed = new[] { Prefab("Crate") };
		gen.afectaSpeedPlayer = true;
		Step(1);
		Assert.Equal(new Vector3(20, 1, 0), Clones("Crate").Single().position);
		StepSeconds(1.4f);
		Assert.Single(Clones("Crate"));
		StepSeconds(0.7f);
		Assert.Equal(2, Clones("Crate").Length);
		Kill(l);
		Step(120);
		Assert.Equal(2, Clones("Crate").Length);
	}

	[Fact]
	public void ABlockGenThatMayLeaveGapsGoesOnRollingAfterAGap()
	{
		Level();
		var gen = new GameObject("BlockGen").AddComponent<BlockGen>();
		gen.blockSlowSpeed = new[] { Prefab("Crate") };
		// With empty rolls allowed, 40 s must still give at least four crates, so an empty roll
		// does not stop the cycle.
		gen.puedeSerVacio = true;
		StepSeconds(40);
		Assert.True(Clones("Crate").Length >= 4, Clones("Crate").Length + " crates");
	}

	/// <summary>
	/// Reset clears the engine so the helper can build a fresh level twice in one test. Each of 600
	/// spots may spawn energy or another item, and the returned energy count makes the comparison
	/// below statistical.
	/// </summary>
	private static int EnergiesFrom600Spots(int spawnLevel)
	{
		Reset();
		PlayerPrefs.SetInt("The Hero_EnergySpawnRatioLvl", spawnLevel);
		Level();
		Step(1);
		GameObject energy = Prefab("Energy"), other = Prefab("Other");
		for (int i = 0; i < 600; i++)
		{
			var spot = new GameObject("PowerUpSpot").AddComponent<PropGen>();
			spot.GeneratesPlayerStuff = spot.puedeSerVacio = true;
			spot.energy = energy;
			spot.helmet = spot.heavyArmor = spot.seta = other;
		}
		Step(1);
		return Clones("Energy").Length;
	}

	[Fact]
	public void PowerUpSpotsGiveEnergyMoreOftenWithTheHeroEnergySpawnLevel()
	{
		int plain = EnergiesFrom600Spots(0), upgraded = EnergiesFrom600Spots(5);
		Assert.True(plain > 0);
		Assert.True(upgraded > plain, upgraded + " <= " + plain);
	}

	[Fact]
	public void MummyRandomizerLeavesOneMummyOfEitherKindInItsPlace()
	{
		// Twenty spawners at x = 0 to 19 must each leave exactly one mummy at their own x and then
		// be destroyed. Between 1 and 9 are blind, so both kinds occur.
		GameObject walker = Prefab("Mummy"), blind = Prefab("BlindMummy");
		for (int i = 0; i < 20; i++)
		{
			var spawner = new GameObject("Spawner").AddComponent<MummyRandomizer>();
			spawner.transform.position = new Vector3(i, 1, 0);
			spawner.momia1 = walker;
			spawner.momia2 = blind;
		}
		Step(1);
		var mummies = Clones("Mummy").Concat(Clones("BlindMummy")).Select(t => t.position.x).OrderBy(x => x);
		Assert.Equal(Enumerable.Range(0, 20).Select(i => (float)i), mummies);
		Assert.InRange(Clones("BlindMummy").Length, 1, 9);
		Assert.Null(GameObject.Find("Spawner"));
	}

	// World and crowd

	[Fact]
	public void AWorkerWaitsForTheRunnerThenRunsInTheWorldLookHopsObstaclesAndTeleportsWhenSaved()
	{
		var l = Level("Egipto");
		Step(1);
		// The worker at x = 3 is close enough to start running, while the one at 30 stays put. The
		// running one gets the world and Worker animator flags and is tracked in
		// listaObjetosCreados.
		GameObject near = Hazard(l, 2, 3), far = Hazard(l, 2, 30);
		Step(15);
		var npc = near.GetComponent<otherRunners>();
		Assert.True(npc.anim.GetBool("Egipto") && npc.anim.GetBool("Worker"));
		Assert.Contains(near, l.manager.listaObjetosCreados);
		Assert.NotEqual(3f, near.transform.position.x);
		Assert.Equal(30f, far.transform.position.x);
		// grounded is forced so the obstacle contact makes the worker jump with velocity (0,
		// jumpStr).
		npc.grounded = true;
		near.SendMessage("OnTriggerEnter2D", Hazard(l, 0).GetComponent<Collider2D>());
		Assert.Equal(new Vector2(0, npc.jumpStr), near.GetComponent<Rigidbody2D>().velocity);
		// The runner's touch counts one rescue, starts the teleport animation and untracks the
		// worker; 0.45 s later it is destroyed.
		Touch(l, near);
		Step(1);
		Assert.Equal("1", l.manager.saved.text);
		Assert.True(npc.anim.GetBool("teleport"));
		Assert.DoesNotContain(near, l.manager.listaObjetosCreados);
		StepSeconds(0.45f);
		// Unity's bool conversion of a destroyed object is false.
		Assert.False(near);
		Assert.Empty(Exceptions);
	}

	[Fact]
	public void NyanRunsLeftUntilItTeleportsAway()
	{
		var go = new GameObject("Nyan");
		go.AddComponent<BoxCollider2D>();
		var nyan = go.AddComponent<Nyan>();
		nyan.anim = go.AddComponent<Animator>();
		nyan.main = go.transform;
		// Nyan moves left about 2.5 units in 30 steps. After StopRunning it stays there, sets
		// teleport and loses its collider.
		Step(30);
		Assert.InRange(go.transform.position.x, -2.6f, -2.4f);
		nyan.StopRunning();
		Step(30);
		Assert.InRange(go.transform.position.x, -2.6f, -2.4f);
		Assert.True(nyan.anim.GetBool("teleport"));
		Assert.Null(go.GetComponent<Collider2D>());
	}

	[Fact]
	public void ABirdIdlesOnceSettledAndFliesUpOnceScared()
	{
		var go = new GameObject("Bird");
		var anim = go.AddComponent<Animator>();
		var col = go.AddComponent<BoxCollider2D>();
		var bird = go.AddComponent<PajaroBehaviour>();
		Step(5);
		// The random bird kind is set at once, but no animation state plays until
		// FinishedTransition.
		Assert.True(anim.GetBool("Pajaro" + bird.pajaroRandom));
		Assert.Empty(anim.history);
		bird.FinishedTransition();
		Step(10);
		// Once settled the bird only cycles idle, peck and scratch states. Scare turns off its
		// collider and makes it fly upward.
		Assert.Subset(new[] { "Idle", "Picotear", "Rascarse" }.ToHashSet(), anim.history.ToHashSet());
		Assert.NotEmpty(anim.history);
		bird.Scare();
		Step(30);
		Assert.False(col.enabled);
		Assert.Equal("Volar", anim.history.Last());
		Assert.True(go.transform.position.y > 0.1f);
	}

	[Fact]
	public void ParallaxLayersScrollWithTheRoundedRunnerSpeedLoopAtTheirLinkAndStopWhenTheRunnerDies()
	{
		var l = Level();
		var layer = l.parallax.capa1.transform;
		Step(30);
		// The layer starts at x = 10 and moves 2 × 0.2 = 0.4 in 30 steps, giving 9.6.
		Assert.InRange(layer.position.x, 10 - 2 * 0.2f - 0.01f, 10 - 2 * 0.2f + 0.01f);
		// Setting it to the loop point makes the next step wrap it forward to just under 20.
		layer.localPosition = new Vector3(0, 0, 0);
		Step(1);
		Assert.InRange(layer.position.x, 19.9f, 20f);
		Kill(l);
		var x = layer.position.x;
		Step(10);
		// After death the layer no longer moves.
		Assert.Equal(x, layer.position.x);
	}

	/// <summary>
	/// Reads the sprite names of the background and three layers in that order.
	/// </summary>
	private static string[] Looks(parallaxingController p)
	{
		return new[] { p.fondo, p.capa1, p.capa2, p.capa3 }.Select(r => r.sprite.name).ToArray();
	}

	[Fact]
	public void TheParallaxShowsTheStageWorldAndKeepsItsDestroyedLook()
	{
		var l = Level("VR");
		Step(1);
		Assert.Equal(new[] { "VR background", "VR layer 1", "VR layer 2", "VR layer 3" }, Looks(l.parallax));
		l.parallax.DestroyNow();
		var destroyed = new[] { "VR background destroyed", "VR layer 1 destroyed", "VR layer 2 destroyed", "VR layer 3 destroyed" };
		Assert.Equal(destroyed, Looks(l.parallax));
		l.manager.SetMundoActual("City");
		l.manager.SetMundoActual("VR");
		// Leaving VR and coming back keeps the destroyed sprites that DestroyNow set.
		Assert.Equal(destroyed, Looks(l.parallax));
	}

	[Fact]
	public void TheCameraScrollsAtTheRunnerSpeedWithTheFisheyeOnTheRunnerAndHaltsWhileTheRunnerIgnoresEverything()
	{
		var l = Level();
		var cam = l.camera.transform;
		Step(30);
		Assert.InRange(cam.position.x, 2.45f, 2.6f);
		var uv = cam.GetComponent<Camara>().ojoDePez.uvRect.x;
		// The fisheye offset equals 0.4 minus the runner's viewport x, to four places.
		Assert.Equal(0.4f - l.camera.WorldToViewportPoint(l.runner.transform.position).x, uv, 4);
		l.runner.IgnoreEverything = true;
		var x = cam.position.x;
		Step(10);
		// While the runner ignores everything, the camera holds still.
		Assert.Equal(x, cam.position.x);
	}

	[Fact]
	public void TheMainHolderSticksToTheCameraExceptWhileTheWorldSwaps()
	{
		var l = Level();
		var holder = new GameObject("MainHolder").AddComponent<HelperMainHolder>().transform;
		Step(10);
		Assert.Equal(l.camera.transform.position, holder.position);
		// With the runner disabled and swapping worlds, the holder stops following a camera that
		// jumps to x = 50.
		l.runner.enabled = false;
		l.runner.swappingWorld = true;
		l.camera.transform.position = new Vector3(50, 0, -10);
		Step(1);
		Assert.NotEqual(l.camera.transform.position, holder.position);
	}

	[Fact]
	public void AHeadLabelStaysOnItsTargetScreenPoint()
	{
		var l = Level();
		var label = new GameObject("Label").AddComponent<followHeadText>();
		label.target = l.camera.transform;
		Step(5);
		// The camera's own position projects to (400, 240), the centre of the screen, and the
		// label takes that point.
		Assert.Equal(new Vector3(400, 240, 0), label.transform.position);
	}

	[Fact]
	public void ATornadoOrbitsItsPivotAtItsSpeedInDegreesASecond()
	{
		var tornado = new GameObject("Tornado").AddComponent<RotateTornado>().transform;
		tornado.position = new Vector3(10, 0, 0);
		StepSeconds(6);
		// Starting at x = 10, the tornado reaches x = −10 with z = 0 after 6 s: half a turn about
		// its pivot at the origin, 180 degrees in six seconds.
		Assert.Equal(-10f, tornado.position.x, 2);
		Assert.Equal(0f, tornado.position.z, 2);
	}

	// Happy Land

	[Fact]
	public void AShroomSwapsToHappyLandWhereFlatGroundIsPlacedFromTheFirstSlotAndSpeedDecays()
	{
		var l = Level();
		l.generator.mundoFelizSuelo = new[] { Prefab("HappyGround") };
		Step(60);
		var blocks = Clones("Block").Length;
		var shroom = Spawn("Shroom", "HappyLandShroom");
		// The shroom is consumed and the world switches to HappyLand: the start zone hides and the
		// camera plays Teleport. The runner goes back to about x = −1.4, and the camera goes back
		// near 0.
		Touch(l, shroom);
		Step(1);
		Assert.False(shroom);
		Assert.True(l.runner.enMundoFeliz);
		Assert.Equal("HappyLand", l.manager.mundoActual);
		Assert.False(l.startZone.activeSelf);
		Assert.Contains("Teleport", l.camera.GetComponent<Animator>().history);
		Assert.InRange(l.runner.transform.position.x, -1.5f, -1.3f);
		Assert.InRange(l.camera.transform.position.x, 0f, 0.2f);
		var speed = l.runner.runningSpeed;
		Step(90);
		// Speed must fall in Happy Land while no new city blocks appear.
		Assert.True(l.runner.runningSpeed < speed);
		Assert.Equal(blocks, Clones("Block").Length);
		var xs = Clones("HappyGround").Select(t => t.position.x).ToArray();
		// Flat ground is placed from the first slot at 6 and then every 2 units: 6, 8, 10, and so
		// on.
		Assert.Equal(Enumerable.Range(0, xs.Length).Select(i => 6f + 2 * i), xs);
		Assert.True(xs.Length >= 2);
		var again = Spawn("Shroom2", "HappyLandShroom");
		Touch(l, again);
		Step(1);
		// A shroom touched while already in Happy Land is not consumed.
		Assert.True(again && l.runner.enMundoFeliz);
	}

	[Fact]
	public void HappyLandGroundIsAlsoPlacedWhereBossSegmentsWouldBe()
	{
		var l = Level();
		l.generator.mundoFelizSuelo = new[] { Prefab("HappyGround") };
		// Even with boss segments forced, Happy Land lays ground at 6 and 8.
		l.generator.forceBoss = true;
		l.generator.SwapMundoFeliz();
		Step(60);
		Assert.Equal(new[] { 6f, 8f }, Clones("HappyGround").Take(2).Select(t => t.position.x));
	}

	[Fact]
	public void BackToTheCityHidesTheMountainsAndReturnsToTheStageWorldAndItsBlocks()
	{
		var l = Level("VR");
		Step(20);
		Touch(l, Spawn("Shroom", "HappyLandShroom"));
		Step(5);
		var camara = l.camera.GetComponent<Camara>();
		camara.EnableMountains();
		Assert.True(camara.happyMountains1.activeSelf && camara.happyMountains2.activeSelf);
		// BackToTheCity hides both mountain layers, plays Despierta and leaves Happy Land. The
		// stage's world, start zone and background come back, and blocks resume at x = 6.
		camara.BackToTheCity();
		Step(1);
		Assert.False(camara.happyMountains1.activeSelf || camara.happyMountains2.activeSelf);
		Assert.Contains("Despierta", l.camera.GetComponent<Animator>().history);
		Assert.False(l.runner.enMundoFeliz);
		Assert.Equal("VR", l.manager.mundoActual);
		Assert.True(l.startZone.activeSelf);
		Assert.Equal("VR background", l.parallax.fondo.sprite.name);
		Step(40);
		Assert.Equal(6f, Clones("Block").First().position.x);
	}

	// Arcade skills

	private static Scenes.ArcadeLevel WithSkill(string skill, string levelField, int level)
	{
		// Prefs pick the active skill and its level for The Hero; the level then runs 2.1 s before
		// the test acts.
		PlayerPrefs.SetString("The Hero_SkillOnUse", skill);
		PlayerPrefs.SetInt("The Hero_" + levelField, level);
		var l = Level();
		StepSeconds(2.1f);
		return l;
	}

	[Fact]
	public void MakeItRainOnXRainsThenCountsTheCooldownDownToAnEmptyLabel()
	{
		// X starts rain and locks the button. The 20-second countdown shows once the rain ends, a
		// press during cooldown does nothing, and the label goes empty when the button unlocks.
		var s = WithSkill("Make it Rain", "MakeItRainLvl", 1).skills;
		Press(KeyCode.X);
		Step(2);
		Assert.True(s.rainGO.activeSelf);
		Assert.False(s.skillbutton.interactable);
		StepSeconds(5);
		Assert.False(s.rainGO.activeSelf);
		Assert.Equal("20", s.cdText.text);
		Press(KeyCode.X);
		Step(2);
		Assert.False(s.rainGO.activeSelf);
		StepSeconds(10);
		Assert.Equal("10", s.cdText.text);
		StepSeconds(10);
		Assert.Equal("", s.cdText.text);
		Assert.True(s.skillbutton.interactable);
	}

	[Fact]
	public void InfiniteEnergyFillsEnergyToItsLevelForItsTimeThenCoolsDown()
	{
		// At level 2 the energy is filled to 2 and made unlimited; after about 4 s it ends and a
		// 30-second cooldown shows.
		var l = WithSkill("Infinite Energy", "InfiniteEnergyLvl", 2);
		l.runner.extraJumps = 0;
		l.skills.skillbutton.onClick.Invoke();
		Assert.True(l.runner.UnlimitedEnergy);
		Assert.Equal(2, l.runner.extraJumps);
		StepSeconds(4.1f);
		Assert.False(l.runner.UnlimitedEnergy);
		Assert.Equal("30", l.skills.cdText.text);
	}

	/// <summary>
	/// Level 1 trades 3 energy for a life with a 15 s cooldown, and level 3 trades 1 with 25 s. Too
	/// little energy changes nothing. At 2 lives nothing is traded and the error sound plays.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 3, 2, 0, "15")]
	[InlineData(3, 1, 3, 2, 2, "25")]
	[InlineData(1, 1, 2, 1, 2, "")]
	[InlineData(1, 2, 3, 2, 3, "")]
	public void EnergyIsLifeTradesEnergyForALostLife(int level, int lives, int energy, int livesAfter, int energyAfter, string cooldown)
	{
		var l = WithSkill("Energy Is Life", "EnergyIsLifeLvl", level);
		l.runner.vidaPlayer = lives;
		l.runner.extraJumps = energy;
		l.skills.skillbutton.onClick.Invoke();
		Assert.Equal(livesAfter, l.runner.vidaPlayer);
		Assert.Equal(energyAfter, l.runner.extraJumps);
		Assert.Equal(cooldown, l.skills.cdText.text);
		Assert.Equal(livesAfter == lives, l.skills.skillbutton.interactable);
		Assert.Equal(lives == 2, l.audio.runnerSource.LastPlayed == l.audio.errorSFX);
	}

	[Fact]
	public void AFullBoostBarMultipliesRescuesWithHumanResourcesUntilTheRunnerIsHit()
	{
		// The skill is passive: its button never unlocks and X does nothing. A full boost bar
		// turns on the ghost trail, shows x3 and plays the spit sound, so one rescue counts 3. Any
		// obstacle hit empties the bar and turns both off.
		var l = WithSkill("Human Resources", "HumanResourcesLvl", 2);
		var s = l.skills;
		Assert.False(s.skillbutton.interactable);
		Press(KeyCode.X);
		Step(2);
		Assert.False(s.savedLabelx2.gameObject.activeSelf);
		l.manager.sliderMetros.value = l.manager.sliderMetros.maxValue;
		Assert.True(l.runner.ghostingParticle.gameObject.activeSelf);
		Assert.True(s.savedLabelx2.gameObject.activeSelf);
		Assert.Equal("x3", s.savedLabelx2.text);
		Assert.Equal(l.audio.spitEnemy, l.audio.runnerSource.LastPlayed);
		Touch(l, Hazard(l, 2));
		Step(1);
		Assert.Equal("3", l.manager.saved.text);
		Touch(l, Hazard(l, 0));
		Assert.Equal(0, l.manager.sliderMetros.value);
		Assert.False(l.runner.ghostingParticle.gameObject.activeSelf);
		Assert.False(s.savedLabelx2.gameObject.activeSelf);
	}

	/// <summary>
	/// Counts per rescue: 1 without boost, and with a full bar 0, 2 and 4 for levels 0, 1 and 3.
	/// </summary>
	[Theory]
	[InlineData(0, false, 1)]
	[InlineData(0, true, 0)]
	[InlineData(1, true, 2)]
	[InlineData(3, true, 4)]
	public void EachRescueCountsByTheBoostAndTheHumanResourcesLevel(int level, bool boost, int saved)
	{
		PlayerPrefs.SetInt("The Hero_HumanResourcesLvl", level);
		var l = Level();
		Step(1);
		if (boost) l.manager.sliderMetros.value = l.manager.sliderMetros.maxValue;
		Touch(l, Hazard(l, 2));
		Step(1);
		Assert.Equal(saved.ToString(), l.manager.saved.text);
	}

	/// <summary>
	/// The jump's upward velocity equals the data strength: 4.5 at level 0 and 5.4 at level 3.
	/// </summary>
	[Theory]
	[InlineData(0, 4.5f)]
	[InlineData(3, 5.4f)]
	public void TheArcadeJumpTakesTheHeroJumpStrengthFromTheData(int level, float strength)
	{
		PlayerPrefs.SetInt("The Hero_JumpStrengthLvl", level);
		var l = Level();
		Step(5);
		Press(KeyCode.C);
		Step(1);
		Assert.Equal(strength, l.runner.GetComponent<Rigidbody2D>().velocity.y, 4);
	}

	// Local leaderboard

	private static LeaderBoardManaging GameOverBoard(int points, string mode = "Arcade")
	{
		// Points are set after the death but before the game-over screen builds, so they are the
		// score the board ranks; 40 steps bring that screen up.
		var l = Level();
		l.manager.GamePlayMode = mode;
		Step(1);
		Kill(l);
		l.manager.puntos = points;
		Step(40);
		Assert.True(l.manager.finalScoreGO.activeSelf);
		return l.leaderboard;
	}

	private static string Table(LeaderBoardManaging b)
	{
		// Joins each row as "name score" with commas so a whole table is compared as one string.
		return string.Join(",", b.rankNames.Zip(b.rankScores, (n, s) => n.text + " " + s.text));
	}

	[Fact]
	public void AGameOverScoreTakesItsPlaceInTheWorldAndDifficultyTableBelowAnEqualScore()
	{
		// 800 goes in below the existing 800s at index 3, pushing the 700 down. That row alone is
		// editable, and its score and number turn yellow.
		var b = GameOverBoard(800);
		Assert.Equal("City - Easy", b.LeaderboardTitle.text);
		Assert.StartsWith("Ana 1000,Ben 900,Carla 800,Dario 800,Dario 700,Elena 600,Fede 500,", Table(b));
		Assert.Equal(new[] { 3 }, Enumerable.Range(0, 10).Where(i => b.rankNames[i].interactable));
		Assert.Equal(Color.yellow, b.rankScores[3].color);
		Assert.Equal(Color.yellow, b.rankNumber[3].color);
		Assert.Equal(Color.white, b.rankScores[2].color);
	}

	[Fact]
	public void InfiniteShowsTheRetroTableAndAScoreBelowAllOpensNoRow()
	{
		// A score of 0 ranks below every row, so no row opens for a name.
		var b = GameOverBoard(0, "Infinite");
		Assert.Equal("Helmets On Fire - Retro", b.LeaderboardTitle.text);
		Assert.StartsWith("Ana 5000,Ben 4500,", Table(b));
		Assert.DoesNotContain(b.rankNames, n => n.interactable);
	}

	[Theory]
	[InlineData("Arcade", 800, "CityEasy_Ranks", "700")]
	[InlineData("Infinite", 3600, "InfiniteRetro_Ranks", "3500")]
	public void SaveHiScoresStoresTheShownTableAndResetHiScoresRestoresTheOriginal(string mode, int points, string table, string fourth)
	{
		// The renamed row is saved and locked, with the former fourth entry now fifth.
		// ResetHiScores brings back the table's original fourth row.
		var b = GameOverBoard(points, mode);
		b.rankNames[3].text = "Zoe";
		b.SaveHiScores();
		Assert.False(b.rankNames[3].interactable);
		GDERankingData saved;
		GDEDataManager.DataDictionary.TryGetCustom(table, out saved);
		Assert.Equal(new[] { "Zoe", points.ToString(), "Dario", fourth }, new[] { saved.rank4_name, saved.rank4_score, saved.rank5_name, saved.rank5_score });
		b.ResetHiScores();
		GDEDataManager.DataDictionary.TryGetCustom(table, out saved);
		Assert.Equal(new[] { "Dario", fourth }, new[] { saved.rank4_name, saved.rank4_score });
	}
}
