/*
 * Checks the game data layer built on GDEDataManager. It confirms that the data file loads each
 * character's defaults and that every generated data class writes its setters into the shared
 * DataDictionary. Each class must also be able to reset one field, or all of them, to the file
 * values. Load re-reads records by key so a check sees what the store holds, not just a held
 * instance. Further tests cover how CharSetup picks jump strength by play mode and level, which
 * buttons StageUnlocker enables, and GDECrypto decrypting AES text.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DataTests : EngineTest
{
	/// <summary>
	/// Fails the test if the key is absent. A second call after a change returns what the
	/// dictionary now holds, which is how a write-through is told apart from a change that only
	/// touched the held object.
	/// </summary>
	private static T Load<T>(string key) where T : class, new()
	{
		T item;
		Assert.True(GDEDataManager.DataDictionary.TryGetCustom(key, out item));
		return item;
	}

	/// <summary>
	/// One round trip per field: a change must differ from the file value and show up in a freshly
	/// loaded copy. The single-field reset must then restore the file value on both the held object
	/// and a fresh copy, and ResetAll must undo a second change the same way. read returns object,
	/// so ints, floats, strings and keys all compare through Equals.
	/// </summary>
	private static void SavesAndResets<T>(string key, Func<T, object> read, Action<T> change, Action<T> reset, Action<T> resetAll) where T : class, new()
	{
		T item = Load<T>(key);
		object original = read(item);
		change(item);
		object changed = read(item);
		// Without this, a change that equals the file value would let every later reset check pass
		// without doing anything.
		Assert.NotEqual(original, changed);
		Assert.Equal(changed, read(Load<T>(key)));
		reset(item);
		Assert.Equal(original, read(item));
		Assert.Equal(original, read(Load<T>(key)));
		// A second change, so ResetAll is checked on its own rather than after the single-field
		// reset has already restored the value.
		change(item);
		resetAll(item);
		Assert.Equal(original, read(item));
		Assert.Equal(original, read(Load<T>(key)));
	}

	private static CharSetup Setup(string mode)
	{
		// The manager's object is inactive before AddComponent, so Unity does not run its Awake.
		// It only carries the play mode for CharSetup to read when the step below starts the
		// runner.
		var gm = new GameObject("GameManager");
		gm.SetActive(false);
		SuperHelmetsGameManager.instance = gm.AddComponent<SuperHelmetsGameManager>();
		SuperHelmetsGameManager.instance.GamePlayMode = mode;
		var setup = Make<CharSetup>("Runner");
		EngineHost.Step();
		return setup;
	}

	[Fact]
	public void TheDataFileLoadsWithEachCharactersDefaults()
	{
		Assert.True(GDEDataManager.Init("hofdt"));
		var hero = Load<GDECharacterData>("The Hero");
		Assert.True(hero.Unlocked);
		Assert.Equal("None", hero.SkillOnUse);
		Assert.Equal(4.8f, hero.Stats.JumpStrength.ValueLvl1);
		Assert.Equal("Make it Rain", hero.Skills.Skill1.Name);
		Assert.Equal(500, Load<GDECharacterData>("Fairy Boy").Price);
		Assert.False(Load<GDECharacterData>("Fairy Boy").Unlocked);
	}

	[Fact]
	public void EachDataClassSavesItsSettersOverTheFileAndResetsToTheFile()
	{
		GDEDataManager.Init("hofdt");
		// An Entry record is put in by hand so GDERankEntryData has a key to load for its round
		// trip below.
		GDEDataManager.DataDictionary["Entry"] = new Dictionary<string, object> { { "score", 5 }, { "name", "Ana" } };
		SavesAndResets<GDECharacterData>("Fairy Boy", c => c.Unlocked, c => c.Unlocked = true, c => c.Reset_Unlocked(), c => c.ResetAll());
		SavesAndResets<GDEConfigData>("Configuration", c => c.CharacterCount, c => c.CharacterCount = 4, c => c.Reset_CharacterCount(), c => c.ResetAll());
		SavesAndResets<GDERankingData>("CityEasy_Ranks", r => r.rank1_name, r => r.rank1_name = "Zoe", r => r.Reset_rank1_name(), r => r.ResetAll());
		SavesAndResets<GDERankEntryData>("Entry", r => r.score, r => r.score = 9, r => r.Reset_score(), r => r.ResetAll());
		SavesAndResets<GDESkillData>("Make it Rain", s => s.ValueLvl1, s => s.ValueLvl1 = 7.5f, s => s.Reset_ValueLvl1(), s => s.ResetAll());
		// Reference fields compare by Key because each load yields a different object.
		SavesAndResets<GDESkillsData>("SkillSet", s => s.Skill1.Key, s => s.Skill1 = Load<GDESkillData>("Infinite Energy"), s => s.Reset_Skill1(), s => s.ResetAll());
		SavesAndResets<GDEStageData>("VR", s => s.EasyMeters, s => s.EasyMeters = 10, s => s.Reset_EasyMeters(), s => s.ResetAll());
		SavesAndResets<GDEStatPerksData>("CommonStats", p => p.JumpStrength.Key, p => p.JumpStrength = Load<GDEStatsData>("Recovery"), p => p.Reset_JumpStrength(), p => p.ResetAll());
		SavesAndResets<GDEStatsData>("Jump Strength", s => s.CostLvl2, s => s.CostLvl2 = 1, s => s.Reset_CostLvl2(), s => s.ResetAll());
	}

	[Fact]
	public void ResettingACharacterAlsoResetsItsStatsAndSkills()
	{
		GDEDataManager.Init("hofdt");
		var hero = Load<GDECharacterData>("The Hero");
		hero.Stats.JumpStrength.ValueLvl1 = 9f;
		hero.Skills.Skill1.Cooldown = 1;
		// ResetAll on a character must also reset the stats and skill records it points to, so
		// those are checked by loading them under their own keys.
		hero.ResetAll();
		Assert.Equal(4.8f, Load<GDEStatsData>("Jump Strength").ValueLvl1);
		Assert.Equal(20, Load<GDESkillData>("Make it Rain").Cooldown);
	}

	[Fact]
	public void CharSetupGivesTheHerosDataValuesForItsLevels()
	{
		// With the hero at its starting level jump is 4.5, and after raising JumpStrengthLvl to 3
		// in the data a new CharSetup gives 5.4.
		Assert.Equal(4.5f, Setup("Arcade").JumpStrength());
		Load<GDECharacterData>("The Hero").JumpStrengthLvl = 3;
		var setup = Setup("Arcade");
		Assert.Equal(5.4f, setup.JumpStrength());
		Assert.Equal(0f, setup.Acceleration());
	}

	/// <summary>
	/// In Arcade the equipped Fairy Boy at level 2 gives 5.1. In Story the hero's 4.5 is used
	/// whatever is equipped.
	/// </summary>
	[Theory]
	[InlineData("Arcade", 5.1f)]
	[InlineData("Story", 4.5f)]
	public void CharSetupUsesTheEquippedHeroOutsideStory(string mode, float jump)
	{
		GDEDataManager.Init("hofdt");
		Load<GDECharacterData>("Fairy Boy").JumpStrengthLvl = 2;
		PlayerPrefs.SetString("PlayerEquiped", "Fairy Boy");
		Assert.Equal(jump, Setup(mode).JumpStrength());
	}

	[Fact]
	public void StageUnlockerEnablesOnlyUnlockedStages()
	{
		var unlocker = Make<StageUnlocker>("Stages");
		var city = Make<Button>("City");
		var vr = Make<Button>("VR");
		// City starts disabled, so its becoming interactable proves StageUnlocker set it, while VR
		// stays off.
		city.interactable = false;
		unlocker.stages = new[] { city, vr };
		EngineHost.Step();
		Assert.True(city.interactable);
		Assert.False(vr.interactable);
	}

	private const string Plain = "{\"The Hero\": {\"Unlocked\": true, \"Price\": 0, \"Level\": 2}}";

	[Theory]
	[InlineData("secret", Plain)]
	[InlineData("wrong", "")]
	public void DecryptReadsTextEncryptedWithThePassSaltAndIv(string pass, string expected)
	{
		byte[] salt = Encoding.UTF8.GetBytes("saltsalt"), iv = new byte[16], plain = Encoding.UTF8.GetBytes(Plain);
		iv[3] = 7;
		// PBKDF2 with SHA-1 and 1000 iterations gives a 32-byte AES-256 key. Encryption always
		// uses the pass "secret", so only the first case's pass matches.
		byte[] key = new Rfc2898DeriveBytes("secret", salt, 1000, HashAlgorithmName.SHA1).GetBytes(32);
		byte[] cipher;
		using (var aes = Aes.Create())
			cipher = aes.CreateEncryptor(key, iv).TransformFinalBlock(plain, 0, plain.Length);
		// A wrong pass must come back as an empty string rather than throw, since the test
		// compares the result.
		Assert.Equal(expected, new GDECrypto { Pass = pass, Salt = salt, IV = iv }.Decrypt(cipher));
	}
}
