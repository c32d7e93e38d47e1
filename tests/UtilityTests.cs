/*
 * Tests a set of small game helpers: hashing, sprite flashing, collider and check-point timers,
 * explosions, audio, UI buttons, a coloured ProBuilder cube and a typewriter label. Most tests
 * create components with Make or new GameObject. They then move simulated engine time forward with
 * EngineHost.Step or StepSeconds and check state at chosen moments. Several tests share the
 * audioFiles built by Audio() and read back what its runnerSource played. The assertion on
 * audioFiles.instancia shows that building it registers a single shared instance.
 */
using System.Collections.Generic;
using System.Linq;
using ProBuilder2.Common;
using ProBuilder2.Examples;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UtilityTests : EngineTest
{
	/// <summary>
	/// Sits on the mummy parent and counts StopRunning calls, so the water test can show that the
	/// helper reaches its parent exactly once.
	/// </summary>
	private class StopReceiver : MonoBehaviour
	{
		public int stops;
		public void StopRunning()
		{
			stops++;
		}
	}

	/// <summary>
	/// The object stays inactive until both sources and all four clips are assigned, so any setup
	/// audioFiles runs on activation finds them filled in.
	/// </summary>
	private static audioFiles Audio()
	{
		var go = new GameObject("Audio");
		go.SetActive(false);
		var a = go.AddComponent<audioFiles>();
		a.musicSource = go.AddComponent<AudioSource>();
		a.runnerSource = go.AddComponent<AudioSource>();
		a.cash = new AudioClip("cash");
		a.thankYouClip = new AudioClip("thanks");
		a.powerUpEnding = new AudioClip("ending");
		a.sonidoMummy = new AudioClip("mummy");
		go.SetActive(true);
		return a;
	}

	[Fact]
	public void Md5SumGivesThe32LowercaseHexDigitsWithLeadingZeros()
	{
		// Two well-known MD5 digests, both compared as 32 lowercase hex characters.
		Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", MD5Utils.Md5Sum(""));
		Assert.Equal("5d41402abc4b2a76b9719d911017c592", MD5Utils.Md5Sum("hello"));
	}

	[Fact]
	public void FlashSpriteSwapsToTheFlashShaderAndBackTwiceWhenRepeated()
	{
		var utils = Make<AnimationUtils>("Runner");
		var sprite = utils.gameObject.AddComponent<SpriteRenderer>();
		EngineHost.Step();
		// With repeat on and a 0.2 s period, the sprite should alternate between the flash shader
		// and the default shader.
		utils.CallFlashSprite(0.2f, true);
		var seen = new List<string>();
		// The half-period offset makes the samples fall at 0.1, 0.3, 0.5 and 0.7 s, the middle of
		// each phase, so none lands on a switch.
		EngineHost.StepSeconds(0.1f);
		for (int i = 0; i < 4; i++)
		{
			seen.Add(sprite.material.shader.name);
			EngineHost.StepSeconds(0.2f);
		}
		Assert.Equal(new[] { "GUI/Text Shader", "Sprites/Default", "GUI/Text Shader", "Sprites/Default" }, seen);
	}

	[Fact]
	public void FlashOtherSpriteTintsItAndRestoresColourAndShader()
	{
		var utils = Make<AnimationUtils>("Runner");
		var other = Make<SpriteRenderer>("Armour");
		EngineHost.Step();
		// The tint and shader are already set right after the call, before any time passes; 0.25 s
		// is past the 0.2 s flash, so both are restored.
		utils.CallFlashOtherSprite(0.2f, other, false, 0f, Color.red);
		Assert.Equal(Color.red, other.material.color);
		Assert.Equal("GUI/Text Shader", other.material.shader.name);
		EngineHost.StepSeconds(0.25f);
		Assert.Equal(Color.white, other.material.color);
		Assert.Equal("Sprites/Default", other.material.shader.name);
	}

	[Fact]
	public void FlashOtherWithSoundPlaysTheEndingCueOnEachFlash()
	{
		var audio = Audio();
		var utils = Make<AnimationUtils>("Runner");
		var other = Make<SpriteRenderer>("Armour");
		EngineHost.Step();
		// Within 0.5 s this repeating flash plays the ending cue twice and still leaves the sprite
		// white.
		utils.CallFlashOtherWithSound(0.2f, other, true, 0.1f, Color.red);
		EngineHost.StepSeconds(0.5f);
		Assert.Equal(new[] { "ending", "ending" }, audio.runnerSource.played.Select(p => p.clip.name));
		Assert.Equal(Color.white, other.material.color);
	}

	[Fact]
	public void FlashWithoutExtraShaderOnlyTints()
	{
		var utils = Make<AnimationUtils>("Runner");
		var other = Make<SpriteRenderer>("Armour");
		EngineHost.Step();
		// This variant only changes colour, and the shader stays Sprites/Default throughout.
		utils.CallFlashOtherSpriteNoExtraShader(0.2f, other, false, 0f, Color.red);
		Assert.Equal(Color.red, other.material.color);
		Assert.Equal("Sprites/Default", other.material.shader.name);
		EngineHost.StepSeconds(0.25f);
		Assert.Equal(Color.white, other.material.color);
	}

	[Fact]
	public void DisableColliderForASecKeepsTheColliderOffFor065Seconds()
	{
		var box = Make<BoxCollider2D>("Obstacle");
		box.gameObject.AddComponent<ColliderUtils>();
		EngineHost.Step();
		box.GetComponent<ColliderUtils>().DisableColliderForASec();
		// The collider is still off at 0.6 s and back on at 0.7 s, so re-enabling happens between
		// those two times, which matches the 0.65 s in the test name.
		EngineHost.StepSeconds(0.6f);
		Assert.False(box.enabled);
		EngineHost.StepSeconds(0.1f);
		Assert.True(box.enabled);
	}

	[Fact]
	public void ColliderComesBackWhenItsObjectIsTurnedOffDuringTheWait()
	{
		var box = Make<BoxCollider2D>("Obstacle");
		box.gameObject.AddComponent<ColliderUtils>();
		EngineHost.Step();
		box.GetComponent<ColliderUtils>().DisableColliderForASec();
		// Turning the object off during the wait re-enables the collider at once, so it is not
		// left disabled when the wait ends early.
		box.gameObject.SetActive(false);
		Assert.True(box.enabled);
	}

	[Fact]
	public void CheckPointHelperDisablesItsObjectsAfter15Seconds()
	{
		var helper = Make<CheckPointHelper>("CheckPoint");
		var sign = new GameObject("Sign");
		helper.toDisable = new[] { sign };
		// Still active at 1.4 s and off at 1.55 s, so the objects are switched off within that
		// window.
		helper.Disable();
		EngineHost.StepSeconds(1.4f);
		Assert.True(sign.activeSelf);
		EngineHost.StepSeconds(0.15f);
		Assert.False(sign.activeSelf);
	}

	[Fact]
	public void ExplodeSetsTheAnimationAndRemovesTheObjectHalfASecondLater()
	{
		var bomb = Make<explosive>("Bomb");
		bomb.animador = bomb.gameObject.AddComponent<Animator>();
		bomb.destroyer = bomb.gameObject.AddComponent<DestroyAfterAnim>();
		// The destroyer is turned off, so only Explode's own delay can remove the object.
		bomb.destroyer.enabled = false;
		EngineHost.StepSeconds(1f);
		Assert.True(bomb.gameObject != null);
		bomb.Explode();
		Assert.True(bomb.animador.GetBool("explode"));
		EngineHost.StepSeconds(0.4f);
		Assert.True(bomb.gameObject != null);
		EngineHost.StepSeconds(0.2f);
		// Unity's overloaded == reports a destroyed object as null. The removal falls between 0.4
		// and 0.6 s after Explode.
		Assert.True(bomb == null);
	}

	[Fact]
	public void AnimatorUtilitiesTurnOffOnAndDestroyTheirObject()
	{
		var utils = Make<animatorUtilities>("Effect");
		utils.DisableThis();
		Assert.False(utils.gameObject.activeSelf);
		utils.ActivateThis();
		Assert.True(utils.gameObject.activeSelf);
		utils.DestroyThis();
		// Destroy is deferred, so one step is needed before the component reads as null.
		EngineHost.Step();
		Assert.True(utils == null);
	}

	[Fact]
	public void RandomizeQuoteShowsOneOfTheQuotes()
	{
		var quotes = Make<RandomQuotes>("Quote");
		var label = quotes.gameObject.AddComponent<Text>();
		quotes.quotes = new[] { "a", "b", "c" };
		// Ten draws, each checked to be one of the list entries; the distribution itself is not
		// tested.
		for (int i = 0; i < 10; i++)
		{
			quotes.RandomizeQuote();
			Assert.Contains(label.text, quotes.quotes);
		}
	}

	[Fact]
	public void TriggerSoundPlaysItsClipOnItsSource()
	{
		var trigger = Make<TriggerSound>("Door");
		var source = trigger.gameObject.AddComponent<AudioSource>();
		trigger.sfx = new AudioClip("door");
		trigger.Play();
		Assert.Equal("door", source.LastPlayed.name);
	}

	[Fact]
	public void RunnerCinematicaSpawnsSmokeBelowTheRunnerWithTheLandingSound()
	{
		var runner = Make<runnerCinematica>("Runner");
		var source = runner.gameObject.AddComponent<AudioSource>();
		runner.transform.position = new Vector3(2, 0, 0);
		runner.sonidoSuelo = new AudioClip("land");
		runner.sonidoSalto = new AudioClip("jump");
		var smoke = new GameObject("Smoke");
		smoke.transform.position = new Vector3(0, -1, 0);
		runner.prefabHumo = EngineHost.MakePrefab(smoke);
		runner.SpawnHumo();
		runner.JumpSound();
		// The clone ends at (2,-1,0): the runner's x of 2 together with the prefab's y of -1.
		Assert.Equal(new Vector3(2, -1, 0), GameObject.Find("Smoke(Clone)").transform.position);
		Assert.Equal(new[] { "land", "jump" }, source.played.Select(p => p.clip.name));
		// Both the landing and jump clips play at volume 0.4.
		Assert.All(source.played, p => Assert.Equal(0.4f, p.volume));
	}

	[Fact]
	public void WaterHitStopsTheMummyOnceWithItsSound()
	{
		var audio = Audio();
		var mummy = Make<StopReceiver>("Mummy");
		var helper = Make<MummyWaterHelper>("Head");
		helper.transform.SetParent(mummy.transform);
		var water = new GameObject("Water");
		// The second collision is ignored, so stops stays at 1 and the mummy clip is logged and
		// played only once.
		helper.gameObject.SendMessage("OnParticleCollision", water);
		helper.gameObject.SendMessage("OnParticleCollision", water);
		Assert.Equal(1, mummy.stops);
		Assert.Equal(new[] { "mummy" }, audio.runnerSource.played.Select(p => p.clip.name));
		Assert.Contains("Colision Water", EngineHost.Logs);
	}

	[Fact]
	public void BtnThresholdLetsClicksThroughBelowHalfAlpha()
	{
		var go = new GameObject("Button");
		var image = go.AddComponent<Image>();
		go.AddComponent<Button>();
		go.AddComponent<BtnThreshold>();
		// Adding BtnThreshold alone sets the sibling Image's threshold to 0.5, so pixels below
		// half alpha do not take clicks.
		Assert.Equal(0.5f, image.eventAlphaThreshold);
	}

	[Fact]
	public void ButtonToolsSwapsToThePressedSpritesOnlyWhenPressed()
	{
		var go = new GameObject("Skill");
		var image = go.AddComponent<Image>();
		var button = go.AddComponent<Button>();
		Sprite down = new Sprite("down"), over = new Sprite("over"), off = new Sprite("off");
		button.spriteState = new SpriteState { pressedSprite = down, highlightedSprite = over, disabledSprite = off };
		var tools = go.AddComponent<ButtonTools>();
		// When ButtonTools is added, it sets a 0.3 threshold and shows the highlighted sprite on
		// press. Only after pressed is true does SetButtonImages bring back the real pressed
		// sprite.
		Assert.Equal(0.3f, image.eventAlphaThreshold);
		Assert.Same(over, button.spriteState.pressedSprite);
		tools.pressed = true;
		tools.SetButtonImages();
		Assert.Same(down, button.spriteState.pressedSprite);
		Assert.Same(off, button.spriteState.disabledSprite);
	}

	[Fact]
	public void PlayCashPlaysTheCashClipOnTheEffectsSource()
	{
		var audio = Audio();
		audio.PlayCash();
		Assert.Equal("cash", audio.runnerSource.LastPlayed.name);
	}

	[Fact]
	public void AudioFilesTakeTheSavedVolumesAndMuteMusicToggles()
	{
		// The prefs are written before Audio() activates the component, so it picks up 0.3 for
		// music and 0.6 for effects.
		PlayerPrefs.SetFloat("MusicVolume", 0.3f);
		PlayerPrefs.SetFloat("SFXVolume", 0.6f);
		var audio = Audio();
		Assert.Equal(0.3f, audio.musicSource.volume);
		Assert.Equal(0.6f, audio.runnerSource.volume);
		Assert.Same(audio, audioFiles.instancia);
		// MuteMusic flips the mute state on each call.
		audio.MuteMusic();
		Assert.True(audio.musicSource.mute);
		audio.MuteMusic();
		Assert.False(audio.musicSource.mute);
	}

	[Fact]
	public void HueCubeGivesEachCornerItsOwnHue45DegreesApart()
	{
		Make<HueCube>("HueCube");
		EngineHost.Step();
		var cube = GameObject.Find("Cube").GetComponent<pb_Object>();
		// The cube holds 24 colour entries in 8 shared-index groups, one per corner. Each corner's
		// vertices must share a single colour.
		Assert.Equal(24, cube.colors.Length);
		Assert.Equal(8, cube.sharedIndices.Length);
		for (int i = 0; i < 8; i++)
		{
			// Corner i has hue i/8, so each step adds 0.125, which is 45 degrees. Channels are
			// compared to 4 decimal places.
			var hue = Color.HSVToRGB(i / 8f, 1f, 1f);
			foreach (int v in cube.sharedIndices[i].array)
			{
				Assert.Equal(hue.r, cube.colors[v].r, 4);
				Assert.Equal(hue.g, cube.colors[v].g, 4);
				Assert.Equal(hue.b, cube.colors[v].b, 4);
			}
		}
	}

	[Fact]
	public void TypeWritterWritesOneLetterPerPauseAndClicksEveryThirdLetter()
	{
		var writer = new GameObject("Writer");
		// The text fields are filled while the object is inactive, so typing starts only on
		// activation.
		writer.SetActive(false);
		var tw = writer.AddComponent<TypeWritter_Provisional>();
		var source = writer.AddComponent<AudioSource>();
		tw.label = writer.AddComponent<Text>();
		tw.label.text = "";
		tw.myText = "Hello";
		tw.sound = new AudioClip("click");
		writer.SetActive(true);
		EngineHost.Step();
		// One step shows "H" and 0.25 s more shows "He". After a further second all five letters
		// of "Hello" are shown, with 2 clicks played and the completion line logged.
		Assert.Equal("H", tw.label.text);
		EngineHost.StepSeconds(0.25f);
		Assert.Equal("He", tw.label.text);
		EngineHost.StepSeconds(1f);
		Assert.Equal("Hello", tw.label.text);
		Assert.Equal(2, source.played.Count);
		Assert.Contains("OK TODO DONE", EngineHost.Logs);
	}
}
