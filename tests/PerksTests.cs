/*
 * Checks the character perks screen. Build wires a MainMenuController with twelve perk buttons and
 * their ButtonTools, the hero names from the GDE Character schema and a CharacterForCustomization.
 * Open seeds PlayerPrefs before opening the screen on one hero. Tests act through the controller's
 * touch and selection methods, the Jump button or the hero's own methods. They then read labels,
 * bar fills, equip markers and the PlayerPrefs keys holding workers, levels, unlocks and the
 * equipped skill, mostly named "<hero>_<key>". A second Open builds a fresh menu, showing what
 * persists across a reload.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PerksTests : EngineTest
{
	/// <summary>
	/// Index i names the perk at PerksAndSkills[i], and the hero's button fields below follow the
	/// same order.
	/// </summary>
	static readonly string[] PerkNames =
	{
		"Make it Rain", "Acceleration", "Energy Spawn Ratio", "Infinite Energy", "Recovery", "Helmet Spawn Ratio",
		"Energy is Life", "Jump Strength", "Heavy Armor Spawn Ratio", "Human Resources", "Slide Recovery", "Shroom Spawn Ratio"
	};

	/// <summary>The main menu with its perks screen as the scene holds it, after its first frame.</summary>
	private static MainMenuController Build()
	{
		var go = new GameObject("MainMenu");
		go.AddComponent<AudioSource>();
		var menu = go.AddComponent<MainMenuController>();
		menu.IntroHolder = new GameObject("IntroHolder");
		menu.MainMenuHolder = new GameObject("MainMenuHolder");
		menu.SelectStageHolder = new GameObject("SelectStageHolder");
		menu.OptionsMenuHolder = new GameObject("OptionsMenuHolder");
		menu.CharacterPerksHolder = new GameObject("CharacterPerksHolder");
		menu.CanvasTooltip = new GameObject("CanvasTooltip");
		// Only the intro and main menu holders stay active, so it can be seen when SelectCharacter
		// shows the perks screen or the tooltip.
		foreach (var hidden in new[] { menu.SelectStageHolder, menu.OptionsMenuHolder, menu.CharacterPerksHolder, menu.CanvasTooltip })
			hidden.SetActive(false);
		menu.NameLabel = Make<Text>("Name");
		menu.PerkTitleLabel = Make<Text>("PerkTitle");
		menu.DescriptionLabel = Make<Text>("Description");
		menu.CostLabel = Make<Text>("Cost");
		menu.UpgradeUnlockLabel = Make<Text>("UpgradeUnlock");
		menu.PerksAndSkills = new Button[12];
		menu.PerksAndSkillsOutlines = new GameObject[12];
		for (int i = 0; i < 12; i++)
		{
			var b = new GameObject(PerkNames[i]);
			b.AddComponent<Image>();
			menu.PerksAndSkills[i] = b.AddComponent<Button>();
			var tools = b.AddComponent<ButtonTools>();
			tools.Name = PerkNames[i];
			tools.slider = Make<Image>("Bar");
			// Only indices 0, 3, 6 and 9 get a SET label: Make it Rain, Infinite Energy, Energy is
			// Life and Human Resources, the four skills with Equip markers.
			tools.SetButton = i % 3 == 0 ? Make<Text>("SetLabel").gameObject : null;
			menu.PerksAndSkillsOutlines[i] = new GameObject("Outline");
			// Parented to the perks holder so they show and hide with it.
			b.transform.SetParent(menu.CharacterPerksHolder.transform);
		}
		GDEDataManager.Init("hofdt");
		List<string> keys;
		// Heroes are the Character schema's keys in returned order. The tests expect 0 The Hero, 1
		// Romario, 2 Fluigi, 3 Fairy Boy, 5 Trippy Runner and 12 SuperBot as the last, since
		// forward from 12 wraps to 0.
		GDEDataManager.GetAllDataKeysBySchema("Character", out keys);
		menu.CharacterNames = keys.ToArray();
		menu.characterAnimations = new RuntimeAnimatorController[keys.Count];

		var c = new GameObject("Character");
		c.AddComponent<Animator>();
		c.AddComponent<SpriteRenderer>();
		var hero = c.AddComponent<CharacterForCustomization>();
		hero.controller = menu;
		hero.pressToUnlockButton = Make<Button>("PressToUnlock");
		hero.pressToUnlockText = Make<Text>("PressToUnlockText");
		hero.descriptionOfUnlock = Make<Text>("UnlockDescription");
		hero.sourceAudio = c.AddComponent<AudioSource>();
		hero.errorSound = new AudioClip("error");
		hero.unlockSound = new AudioClip("unlock");
		var p = menu.PerksAndSkills;
		hero.MakeItRainBtn = p[0];
		hero.AccelBtn = p[1];
		hero.EnergySpawnBtn = p[2];
		hero.InfiniteEnergyBtn = p[3];
		hero.RecovBtn = p[4];
		hero.HelmetSpawnBtn = p[5];
		hero.EnergyIsLifeBtn = p[6];
		hero.JumpStrBtn = p[7];
		hero.ArmorSpawnBtn = p[8];
		hero.HumanResourcesBtn = p[9];
		hero.SlideRecoveryBtn = p[10];
		hero.ShroomSpawnBtn = p[11];
		hero.MakeItRainEquip = new GameObject("RainEquipped");
		hero.InfiniteEnergyEquip = new GameObject("EnergyEquipped");
		hero.EnergyIsLifeEquip = new GameObject("LifeEquipped");
		hero.HumanResourcesEquip = new GameObject("ResourcesEquipped");
		menu.characterForCustomization = hero;
		EngineHost.Step();
		return menu;
	}

	/// <summary>The perks screen opened on the hero at that index, with that many saved workers.</summary>
	private static MainMenuController Open(int hero = 0, int saved = 0)
	{
		// The tooltip is marked hidden so SelectCharacter opens the perks screen straight away.
		PlayerPrefs.SetInt("ArcadeTooltipHidden", 1);
		PlayerPrefs.SetInt("HeroSelected", hero);
		PlayerPrefs.SetInt("Saved", saved);
		var menu = Build();
		menu.SelectCharacter();
		return menu;
	}

	/// <summary>A tap on a perk button, as its onClick does.</summary>
	private static void Pick(MainMenuController menu, int index)
	{
		menu.TouchSelectionSystem(index);
		menu.ActivateBtn(index);
	}

	private static string SetLabel(MainMenuController menu, int index)
	{
		// Only the SET-label perks, 0, 3, 6 and 9, can be read; other indices have a null
		// SetButton.
		return menu.PerksAndSkills[index].GetComponent<ButtonTools>().SetButton.GetComponent<Text>().text;
	}

	private static bool[] Markers(CharacterForCustomization hero)
	{
		return new[] { hero.MakeItRainEquip.activeSelf, hero.InfiniteEnergyEquip.activeSelf, hero.EnergyIsLifeEquip.activeSelf, hero.HumanResourcesEquip.activeSelf };
	}

	[Fact]
	public void TooltipComesFirstThenTheHintOpensThePerksScreen()
	{
		// Without ArcadeTooltipHidden the first SelectCharacter shows the tooltip. Hiding it
		// leaves the canvas reference reading as null after a frame and opens the perks screen.
		// Acceleration level 3 of 5 fills its bar to 0.6, and the 200 cost against 100 workers
		// shows in red.
		PlayerPrefs.SetInt("Saved", 100);
		PlayerPrefs.SetInt("The Hero_AccelerationLvl", 3);
		var menu = Build();
		var hint = Make<HintHelperArcade>();
		hint.canvas = menu.CanvasTooltip;
		hint.menuController = menu;

		menu.SelectCharacter();
		Assert.True(menu.CanvasTooltip.activeSelf);
		Assert.False(menu.CharacterPerksHolder.activeSelf);

		hint.HideAndNeverShowAgain();
		EngineHost.Step();
		Assert.True(menu.CanvasTooltip == null);
		Assert.True(menu.CharacterPerksHolder.activeSelf);
		Assert.Equal("The Hero", menu.NameLabel.text);
		Assert.Equal("Make it Rain", menu.PerkTitleLabel.text);
		Assert.Equal("Helmets rain from the sky for a few seconds.", menu.DescriptionLabel.text);
		Assert.Equal("<color=red>200</color>/100", menu.CostLabel.text);
		Assert.Equal("Press again to unlock", menu.UpgradeUnlockLabel.text);
		Assert.Equal(0.6f, menu.PerksAndSkills[1].GetComponent<ButtonTools>().slider.fillAmount);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void PickingAPerkShowsItsTextAndAnAffordableCost()
	{
		// 300 workers cover the 100 cost, so it shows plain as 100/300.
		var menu = Open(saved: 300);

		Pick(menu, 1);

		Assert.Equal("Acceleration", menu.PerkTitleLabel.text);
		Assert.Equal("Reach top speed sooner.", menu.DescriptionLabel.text);
		Assert.Equal("100/300", menu.CostLabel.text);
		Assert.Equal("Press again to upgrade", menu.UpgradeUnlockLabel.text);
	}

	[Fact]
	public void BrowsingWrapsBothWaysAndSavesOnlyUnlockedHeroes()
	{
		// SuperBot is unlocked by its key, and forward from 12 wraps to 0 and back again. Stepping
		// to the locked hero at 11 shows ??? and a black sprite but keeps PlayerEquiped and
		// HeroSelected on SuperBot, so SelectCharacter reopens there.
		PlayerPrefs.SetInt("SuperBot_Unlocked", 1);
		var menu = Open(hero: 12);
		var sprite = menu.characterForCustomization.GetComponent<SpriteRenderer>();
		Assert.Equal("SuperBot", menu.NameLabel.text);

		menu.TouchForward();
		Assert.Equal("The Hero", menu.NameLabel.text);
		Assert.Equal("The Hero", PlayerPrefs.GetString("PlayerEquiped"));
		Assert.Equal(0, PlayerPrefs.GetInt("HeroSelected"));

		menu.TouchPrevious();
		Assert.Equal("SuperBot", PlayerPrefs.GetString("PlayerEquiped"));
		Assert.Equal(12, PlayerPrefs.GetInt("HeroSelected"));
		Assert.Equal(Color.white, sprite.color);

		menu.TouchPrevious();
		Assert.Equal("???", menu.NameLabel.text);
		Assert.Equal("Unlock this character first", menu.UpgradeUnlockLabel.text);
		Assert.Equal(Color.black, sprite.color);
		Assert.Equal("SuperBot", PlayerPrefs.GetString("PlayerEquiped"));
		Assert.Equal(12, PlayerPrefs.GetInt("HeroSelected"));

		menu.SelectCharacter();
		Assert.Equal("SuperBot", menu.NameLabel.text);
		menu.TouchForward();
		Assert.Equal("The Hero", menu.NameLabel.text);
	}

	[Fact]
	public void TouchUpgradeBuysOneLevelPerPressWhileWorkersLast()
	{
		// One press at Acceleration level 0 spends 100 of 300, raises it to 1 (fill 0.2) and shows
		// the next cost, 250, in red against 200. The second press cannot afford it and changes
		// nothing.
		var menu = Open(saved: 300);
		Pick(menu, 1);

		menu.TouchUpgradeSystem();
		Assert.Equal(200, PlayerPrefs.GetInt("Saved"));
		Assert.Equal(1, PlayerPrefs.GetInt("The Hero_AccelerationLvl"));
		Assert.Equal(0.2f, menu.PerksAndSkills[1].GetComponent<ButtonTools>().slider.fillAmount);
		Assert.Equal("<color=red>250</color>/200", menu.CostLabel.text);

		menu.TouchUpgradeSystem();
		Assert.Equal(200, PlayerPrefs.GetInt("Saved"));
		Assert.Equal(1, menu.characterForCustomization.AccelLevel);
	}

	[Fact]
	public void JumpBuysTheSkillUnderTheCursor()
	{
		// The cursor starts on perk 0, so Jump buys Make it Rain for 200 of 250. The learned skill
		// gets its SET label and the next level costs 400.
		var menu = Open(saved: 250);

		EngineHost.PressButton("Jump");
		EngineHost.Step();

		Assert.Equal(50, PlayerPrefs.GetInt("Saved"));
		Assert.Equal(1, PlayerPrefs.GetInt("The Hero_MakeItRainLvl"));
		Assert.True(menu.PerksAndSkills[0].interactable);
		Assert.Equal("SET", SetLabel(menu, 0));
		Assert.Equal("<color=red>400</color>/50", menu.CostLabel.text);
	}

	[Fact]
	public void LockedHeroBuysNothingByTouchOrJump()
	{
		// Hero 3 is locked, so neither touch nor Jump spends any of the 9999 workers.
		var menu = Open(hero: 3, saved: 9999);
		Pick(menu, 1);

		menu.TouchUpgradeSystem();
		EngineHost.PressButton("Jump");
		EngineHost.Step();

		Assert.Equal(9999, PlayerPrefs.GetInt("Saved"));
		Assert.Equal(0, menu.characterForCustomization.AccelLevel);
	}

	[Theory]
	[InlineData(1, "AccelerationLvl", 5)]
	[InlineData(6, "EnergyIsLifeLvl", 3)]
	public void TopLevelShowsMaxAndSpendsNothing(int button, string levelKey, int top)
	{
		// Acceleration tops out at 5 and Energy is Life at 3. At the top the cost reads MAX and a
		// press spends nothing.
		PlayerPrefs.SetInt("The Hero_" + levelKey, top);
		var menu = Open(saved: 9999);
		Pick(menu, button);

		menu.TouchUpgradeSystem();

		Assert.Equal(9999, PlayerPrefs.GetInt("Saved"));
		Assert.Equal(top, PlayerPrefs.GetInt("The Hero_" + levelKey));
		Assert.Equal("<color=red>MAX</color>/9999", menu.CostLabel.text);
	}

	[Fact]
	public void BoughtHeroStaysUnlockedAfterReloadUntilProgressionIsReset()
	{
		// Unlocking hero 3 costs all 500 workers, counts one unlock and plays the unlock clip
		// once. A fresh Open still finds it unlocked, and ResetCharacterProgression locks it for
		// later opens too.
		var menu = Open(hero: 3, saved: 500);
		var hero = menu.characterForCustomization;
		Assert.Equal("???", menu.NameLabel.text);
		Assert.Equal("Press to unlock", hero.pressToUnlockText.text);

		hero.TryToUnlock();
		Assert.Equal(0, PlayerPrefs.GetInt("Saved"));
		Assert.Equal(1, PlayerPrefs.GetInt("CharactersUnlocked"));
		Assert.Equal("Fairy Boy", menu.NameLabel.text);
		Assert.Equal("unlock", Assert.Single(hero.sourceAudio.played).clip.name);
		Assert.False(hero.pressToUnlockButton.interactable);

		var again = Open(hero: 3).characterForCustomization;
		Assert.True(again.Unlocked);
		Assert.Equal("Fairy Boy", again.Name);

		again.ResetCharacterProgression();
		Assert.False(again.Unlocked);
		Assert.Equal("???", again.Name);
		Assert.Equal("Press to unlock", again.pressToUnlockText.text);
		Assert.False(Open(hero: 3).characterForCustomization.Unlocked);
	}

	[Fact]
	public void TooFewWorkersOnlyPlaysTheErrorSound()
	{
		// 499 is one short of the 500 price, so only the error clip plays and nothing is saved.
		var hero = Open(hero: 3, saved: 499).characterForCustomization;

		hero.TryToUnlock();

		Assert.Equal("error", Assert.Single(hero.sourceAudio.played).clip.name);
		Assert.Equal(499, PlayerPrefs.GetInt("Saved"));
		Assert.Equal(0, PlayerPrefs.GetInt("CharactersUnlocked"));
		Assert.False(hero.Unlocked);
	}

	[Theory]
	[InlineData(1, "Romario", "FinishedStory", 1, 1)]
	[InlineData(2, "Fluigi", "FinishedStory", 1, 1)]
	[InlineData(12, "SuperBot", "CharactersUnlocked", 11, 12)]
	[InlineData(12, "???", "CharactersUnlocked", 10, 10)]
	[InlineData(5, "Trippy Runner", "RecordRunTrippy", 1, 1)]
	public void RuleUnlocksItsHeroOnce(int index, string shown, string key, int value, int unlocks)
	{
		// Finishing the story unlocks heroes 1 and 2, and a trippy run record unlocks 5. For
		// SuperBot 11 unlocks suffice while 10 leave it as ???. Though the screen was already
		// opened, RefreshStuff counts each unlock once: 0 to 1, or 11 to 12.
		PlayerPrefs.SetInt(key, value);
		var menu = Open(hero: index);

		menu.characterForCustomization.RefreshStuff();

		Assert.Equal(shown, menu.NameLabel.text);
		Assert.Equal(shown != "???", menu.characterForCustomization.Unlocked);
		Assert.Equal(unlocks, PlayerPrefs.GetInt("CharactersUnlocked"));
	}

	[Fact]
	public void EquippingASkillShowsOneMarkerAndSavesTheChoice()
	{
		// With both skills learned, equipping one shows only its marker, drops its SET label and
		// saves it as The Hero_SkillOnUse; equipping another moves both. Energy is Life, index 6,
		// is unlearned and shows no SET.
		PlayerPrefs.SetInt("The Hero_MakeItRainLvl", 1);
		PlayerPrefs.SetInt("The Hero_InfiniteEnergyLvl", 1);
		var menu = Open();
		var hero = menu.characterForCustomization;
		Assert.Equal(new[] { false, false, false, false }, Markers(hero));
		Assert.Equal("SET", SetLabel(menu, 0));

		hero.EquipSkill("MakeItRain");
		Assert.Equal(new[] { true, false, false, false }, Markers(hero));
		Assert.Equal(string.Empty, SetLabel(menu, 0));
		Assert.Equal("SET", SetLabel(menu, 3));

		hero.EquipSkill("InfiniteEnergy");
		Assert.Equal(new[] { false, true, false, false }, Markers(hero));
		Assert.Equal("Infinite Energy", PlayerPrefs.GetString("The Hero_SkillOnUse"));
		Assert.Equal("SET", SetLabel(menu, 0));
		Assert.Equal(string.Empty, SetLabel(menu, 3));
		Assert.Equal(string.Empty, SetLabel(menu, 6));
	}

	[Theory]
	[InlineData(0, "The Hero_EnergyIsLifeLvl")]
	[InlineData(3, "Fairy Boy_MakeItRainLvl")]
	public void LockedHeroOrUnlearnedSkillEquipsNothing(int index, string learned)
	{
		// Hero 0 learned Energy is Life but not Make it Rain, and hero 3 learned Make it Rain but
		// is locked; either way SkillOnUse stays "None".
		PlayerPrefs.SetInt(learned, 1);
		var hero = Open(hero: index).characterForCustomization;

		hero.EquipSkill("MakeItRain");

		Assert.Equal(new[] { false, false, false, false }, Markers(hero));
		Assert.Equal("None", hero.SkillOnUse);
	}

	[Fact]
	public void SavedSkillShowsItsMarkerWhenTheScreenOpens()
	{
		// A saved skill learned to level 2 shows its marker and no SET label as the screen opens,
		// and its button stays usable.
		PlayerPrefs.SetInt("The Hero_HumanResourcesLvl", 2);
		PlayerPrefs.SetString("The Hero_SkillOnUse", "Human Resources");

		var menu = Open();

		Assert.Equal(new[] { false, false, false, true }, Markers(menu.characterForCustomization));
		Assert.Equal(string.Empty, SetLabel(menu, 9));
		Assert.True(menu.PerksAndSkills[9].interactable);
	}

	/// <summary>
	/// Distinct colours let the list test tell unlocked (yellow) from locked (black) looks, and the
	/// animator starts off so enabling it shows.
	/// </summary>
	private static CharacterHolder Card(string name)
	{
		var card = Make<CharacterHolder>(name);
		card.Name = name;
		card.UnlockedColor = Color.yellow;
		card.LockedColor = Color.black;
		card.nameLabel = Make<Text>();
		card.Upgrade_Unlock = Make<Text>();
		card.Background = Make<Image>();
		card.Sprite = Make<Image>();
		card.Animator = card.gameObject.AddComponent<Animator>();
		card.Animator.enabled = false;
		return card;
	}

	[Fact]
	public void CharacterListShowsOwnedCountAndLockedLooks()
	{
		// The count label reads CharacterCount over AvailableCharacters. The list fills in once
		// its fields are set and the object is activated, and only Fairy Boy's unlock key is set.
		PlayerPrefs.SetInt("CharacterCount", 2);
		PlayerPrefs.SetInt("AvailableCharacters", 13);
		PlayerPrefs.SetInt("Fairy Boy_Unlocked", 1);
		var go = new GameObject("CharacterList");
		go.SetActive(false);
		var list = go.AddComponent<CharacterSelectionController>();
		list.characterCount = Make<Text>();
		list.characters = new[] { Card("Fairy Boy"), Card("Merc"), Card("Nobody") };

		go.SetActive(true);

		Assert.Equal("OWNED 2/13", list.characterCount.text);
		var owned = list.characters[0];
		Assert.Equal(("Fairy Boy", "Upgrade", Color.yellow, true), (owned.nameLabel.text, owned.Upgrade_Unlock.text, owned.Sprite.color, owned.Animator.enabled));
		var locked = list.characters[1];
		Assert.Equal(("Merc", "Unlock", Color.black, false), (locked.nameLabel.text, locked.Upgrade_Unlock.text, locked.Background.color, locked.Animator.enabled));
		Assert.Equal(string.Empty, list.characters[2].Upgrade_Unlock.text);
		Assert.Empty(EngineHost.Exceptions);
	}
}
