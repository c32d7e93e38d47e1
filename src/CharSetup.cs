/*
 * Works out which character's stats apply by loading that character's record from the
 * GameDataEditor data once, then turns each stat's stored level into the matching per-level value.
 * Awake reads the equipped hero name from PlayerPrefs, initializes the data manager and publishes
 * the static instance. GetData picks the record and copies its level fields. Outside Story and
 * Infinite modes it picks the equipped hero; in those two modes it always picks "The Hero". Each
 * stat getter calls GetData first, refills its five-slot array from the record's Lvl1 to Lvl5
 * values, and returns the slot for the current level. A getter therefore works even before Start,
 * as long as Awake has run and the game manager instance exists.
 */
using GameDataEditor;
using UnityEngine;

public class CharSetup: MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so if several objects carry this component, the last one to wake is the one
	/// others reach.
	/// </summary>
	public static CharSetup instance;

	/// <summary>
	/// Filled from PlayerPrefs in Awake. GetString gives an empty string when the key is absent,
	/// and GetData then falls back to "The Hero".
	/// </summary>
	string HeroEquipped;
	/// <summary>
	/// Stays null until GetData loads it. Once it is non-null, GetData skips all loading, so the
	/// levels below are read only once.
	/// </summary>
	public GDECharacterData	 ThisCharacter;
	/// <summary>
	/// Copied from the record in GetData. The getters map 1 to 5 onto a value and 0 onto a base
	/// value.
	/// </summary>
	public int	AccelLevel;
	public int 	RecoveryLevel;
	public int	JumpStrLvl; 
	public int	SlideRecoveryLvl;
	public int	EnergySpawnLvl; 
	public int	HelmetSpawnLvl; 
	public int	HeavyArmorSpawnLvl; 
	public int	ShroomSpawnLvl; 
	/// <summary>
	/// Slot 0 holds the level 1 value and slot 4 the level 5 value. Each getter overwrites all five
	/// slots on every call.
	/// </summary>
	public float[] AccelValues												= new float [5];
	public float[] RecoveryValues											= new float [5];
	public float[] JumpStrValues											= new float [5];
	public float[] SlideRecoveryValues										= new float [5];
	public float[] EnergySpawnValues										= new float [5];
	public float[] HelmetSpawnValues										= new float [5];
	public float[] HeavyArmorSpawnValues									= new float [5];
	public float[] ShroomSpawnValues										= new float [5];
	public string SkillOnUse;
	public int	MakeItRainLvl;
	/// <summary>
	/// Per-level values for levels 1 to 5 of this skill. They come from the field initializers or
	/// the Inspector, not from the record.
	/// </summary>
	public float MakeItRainLvl1 = 05;
	public float MakeItRainLvl2 = 09; 
	public float MakeItRainLvl3 = 13;
	public float MakeItRainLvl4 = 16;
	public float MakeItRainLvl5 = 20;
	public int	InfiniteEnergyLvl;
	public float InfiniteEnergyLvl1 = 2;
	public float InfiniteEnergyLvl2 = 4; 
	public float InfiniteEnergyLvl3 = 6;
	public float InfiniteEnergyLvl4 = 8;
	public float InfiniteEnergyLvl5 = 10;
	public int	EnergyIsLifeLvl;
	/// <summary>
	/// This skill has three levels, and its values fall from 3 to 1 as the level rises.
	/// </summary>
	public float EnergyIsLifeLvl1 = 3;
	public float EnergyIsLifeLvl2 = 2; 
	public float EnergyIsLifeLvl3 = 1;
	public int	HumanResourcesLvl;
	public float HumanResourcesLvl1 = 2;
	public float HumanResourcesLvl2 = 3; 
	public float HumanResourcesLvl3 = 4; 

	private void Awake()
	{
		HeroEquipped		= PlayerPrefs.GetString ("PlayerEquiped");
		// DataDictionary must be initialized before GetData looks anything up, and Awake runs
		// before Start.
		GDEDataManager.Init("hofdt");
		// Published last, after the name and data manager are ready, so anything that reaches the
		// instance finds them set.
		instance			= this;
	}

	public float Acceleration()
	{
		// Makes sure ThisCharacter and AccelLevel are loaded, because the lines below read both.
		GetData ();

		AccelValues [0] = ThisCharacter.Stats.Acceleration.ValueLvl1;
		AccelValues [1] = ThisCharacter.Stats.Acceleration.ValueLvl2;
		AccelValues [2] = ThisCharacter.Stats.Acceleration.ValueLvl3;
		AccelValues [3] = ThisCharacter.Stats.Acceleration.ValueLvl4;
		AccelValues [4] = ThisCharacter.Stats.Acceleration.ValueLvl5;

		// Level n returns slot n - 1. For example, AccelLevel 3 returns AccelValues[2], which is
		// ValueLvl3.
		if (AccelLevel == 0)
			return 0;
		else if (AccelLevel == 1)
			return AccelValues [0];
		else if (AccelLevel == 2)
			return AccelValues [1];
		else if (AccelLevel == 3)
			return AccelValues [2];
		else if (AccelLevel == 4)
			return AccelValues [3];
		else if (AccelLevel == 5)
			return AccelValues [4];
		// Any level outside 0 to 5, such as 6 or -1, ends here and yields 0.
		return 0;
	}


	public float Recovery()
	{
		GetData ();

		RecoveryValues [0] = ThisCharacter.Stats.Recovery.ValueLvl1;
		RecoveryValues [1] = ThisCharacter.Stats.Recovery.ValueLvl2;
		RecoveryValues [2] = ThisCharacter.Stats.Recovery.ValueLvl3;
		RecoveryValues [3] = ThisCharacter.Stats.Recovery.ValueLvl4;
		RecoveryValues [4] = ThisCharacter.Stats.Recovery.ValueLvl5;

		if (RecoveryLevel == 0)
			return 0;
		else if (RecoveryLevel == 1)
			return RecoveryValues [0];
		else if (RecoveryLevel == 2)
			return RecoveryValues [1];
		else if (RecoveryLevel == 3)
			return RecoveryValues [2];
		else if (RecoveryLevel == 4)
			return RecoveryValues [3];
		else if (RecoveryLevel == 5)
			return RecoveryValues [4];
		return 0;
	}
		
	/// <summary>
	/// Same lookup as Acceleration, except that level 0 returns a base strength of 4.5 rather than
	/// 0.
	/// </summary>
	public float JumpStrength()
	{
		GetData ();
		JumpStrValues [0] = ThisCharacter.Stats.JumpStrength.ValueLvl1;
		JumpStrValues [1] = ThisCharacter.Stats.JumpStrength.ValueLvl2;
		JumpStrValues [2] = ThisCharacter.Stats.JumpStrength.ValueLvl3;
		JumpStrValues [3] = ThisCharacter.Stats.JumpStrength.ValueLvl4;
		JumpStrValues [4] = ThisCharacter.Stats.JumpStrength.ValueLvl5;

		if (JumpStrLvl == 0)
			return 4.5f;
		else if (JumpStrLvl == 1)
			return JumpStrValues [0];
		else if (JumpStrLvl == 2)
			return JumpStrValues [1];
		else if (JumpStrLvl == 3)
			return JumpStrValues [2];
		else if (JumpStrLvl == 4)
			return JumpStrValues [3];
		else if (JumpStrLvl == 5)
			return JumpStrValues [4];
		// Only levels outside 0 to 5 reach this line, so they give 0 here even though level 0
		// gives 4.5.
		return 0;
	}


	/// <summary>
	/// Same lookup pattern as Acceleration, reading the SlideRecovery stat and level.
	/// </summary>
	public float SlideRecovery()
	{
		GetData ();
		SlideRecoveryValues [0] = ThisCharacter.Stats.SlideRecovery.ValueLvl1;
		SlideRecoveryValues [1] = ThisCharacter.Stats.SlideRecovery.ValueLvl2;
		SlideRecoveryValues [2] = ThisCharacter.Stats.SlideRecovery.ValueLvl3;
		SlideRecoveryValues [3] = ThisCharacter.Stats.SlideRecovery.ValueLvl4;
		SlideRecoveryValues [4] = ThisCharacter.Stats.SlideRecovery.ValueLvl5;
		if (SlideRecoveryLvl == 0)
			return 0;
		else if (SlideRecoveryLvl == 1)
			return SlideRecoveryValues [0];
		else if (SlideRecoveryLvl == 2)
			return SlideRecoveryValues [1];
		else if (SlideRecoveryLvl == 3)
			return SlideRecoveryValues [2];
		else if (SlideRecoveryLvl == 4)
			return SlideRecoveryValues [3];
		else if (SlideRecoveryLvl == 5)
			return SlideRecoveryValues [4];
		return 0;
	}


	/// <summary>
	/// Loads the character record and its levels once; later calls return at once while
	/// ThisCharacter is set.
	/// </summary>
	public void GetData()
	{

		
		if (ThisCharacter == null) 
		{	
			// Treats both a missing and an empty saved name as "no hero equipped".
			if (HeroEquipped == null || HeroEquipped == string.Empty) 
			{
				// Writes the default back to PlayerPrefs, so the next Awake reads "The Hero"
				// instead of an empty value.
				PlayerPrefs.SetString ("PlayerEquiped", "The Hero");
				HeroEquipped = "The Hero";
			}
			// The else-if tests the exact opposite condition, so exactly one lookup runs. Any mode
			// string other than "Story" or "Infinite" uses the equipped hero.
			if (SuperHelmetsGameManager.instance.GamePlayMode != "Story" && SuperHelmetsGameManager.instance.GamePlayMode != "Infinite") 
			{
				GDEDataManager.DataDictionary.TryGetCustom (HeroEquipped, out ThisCharacter);
			} else if (SuperHelmetsGameManager.instance.GamePlayMode == "Story" || SuperHelmetsGameManager.instance.GamePlayMode == "Infinite") 
			{
				GDEDataManager.DataDictionary.TryGetCustom ("The Hero", out ThisCharacter);
			}
			// These lines read ThisCharacter directly, so they need the lookup above to have found
			// a record under that name.
			SkillOnUse 					= ThisCharacter.SkillOnUse;
			AccelLevel 					= ThisCharacter.AccelerationLvl;
			RecoveryLevel 				= ThisCharacter.RecoveryLvl;
			JumpStrLvl 					= ThisCharacter.JumpStrengthLvl;
			SlideRecoveryLvl 			= ThisCharacter.SlideRecoveryLvl;
			EnergySpawnLvl				= ThisCharacter.EnergySpawnRatioLvl;
			HelmetSpawnLvl				= ThisCharacter.HelmetSpawnRatioLvl;
			HeavyArmorSpawnLvl			= ThisCharacter.HeavyArmorSpawnRatioLvl;
			ShroomSpawnLvl				= ThisCharacter.ShroomSpawnRatioLvl;
			// The skill levels are copied alongside the stat levels. They pair with the per-level
			// skill fields declared above.
			MakeItRainLvl				= ThisCharacter.MakeItRainLvl;
			InfiniteEnergyLvl			= ThisCharacter.InfiniteEnergyLvl;
			EnergyIsLifeLvl				= ThisCharacter.EnergyIsLifeLvl;
			HumanResourcesLvl			= ThisCharacter.HumanResourcesLvl;

		}
	}


	/// <summary>
	/// Same lookup pattern as Acceleration: level 0 and out-of-range levels give 0, and levels 1 to
	/// 5 give ShroomSpawnRatio's values.
	/// </summary>
	public float ShroomSpawn()
	{
		
		GetData ();
		ShroomSpawnValues [0] = ThisCharacter.Stats.ShroomSpawnRatio.ValueLvl1;
		ShroomSpawnValues [1] = ThisCharacter.Stats.ShroomSpawnRatio.ValueLvl2;
		ShroomSpawnValues [2] = ThisCharacter.Stats.ShroomSpawnRatio.ValueLvl3;
		ShroomSpawnValues [3] = ThisCharacter.Stats.ShroomSpawnRatio.ValueLvl4;
		ShroomSpawnValues [4] = ThisCharacter.Stats.ShroomSpawnRatio.ValueLvl5;

		if (ShroomSpawnLvl == 0)
			return 0;
		else if (ShroomSpawnLvl == 1)
			return ShroomSpawnValues [0];
		else if (ShroomSpawnLvl == 2)
			return ShroomSpawnValues [1];
		else if (ShroomSpawnLvl == 3)
			return ShroomSpawnValues [2];
		else if (ShroomSpawnLvl == 4)
			return ShroomSpawnValues [3];
		else if (ShroomSpawnLvl == 5)
			return ShroomSpawnValues [4];
		return 0;
	}

	/// <summary>
	/// Same lookup pattern as Acceleration, over the EnergySpawnRatio stat and EnergySpawnLvl.
	/// </summary>
	public float EnergySpawn()
	{
		GetData ();
		EnergySpawnValues [0] = ThisCharacter.Stats.EnergySpawnRatio.ValueLvl1;
		EnergySpawnValues [1] = ThisCharacter.Stats.EnergySpawnRatio.ValueLvl2;
		EnergySpawnValues [2] = ThisCharacter.Stats.EnergySpawnRatio.ValueLvl3;
		EnergySpawnValues [3] = ThisCharacter.Stats.EnergySpawnRatio.ValueLvl4;
		EnergySpawnValues [4] = ThisCharacter.Stats.EnergySpawnRatio.ValueLvl5;
		if (EnergySpawnLvl == 0)
			return 0;
		else if (EnergySpawnLvl == 1)
			return EnergySpawnValues [0];
		else if (EnergySpawnLvl == 2)
			return EnergySpawnValues [1];
		else if (EnergySpawnLvl == 3)
			return EnergySpawnValues [2];
		else if (EnergySpawnLvl == 4)
			return EnergySpawnValues [3];
		else if (EnergySpawnLvl == 5)
			return EnergySpawnValues [4];
		return 0;
	}


	/// <summary>
	/// Same lookup pattern as Acceleration, over the HelmetSpawnRatio stat and HelmetSpawnLvl.
	/// </summary>
	public float HelmetSpawn()
	{
		GetData ();
		HelmetSpawnValues [0] = ThisCharacter.Stats.HelmetSpawnRatio.ValueLvl1;
		HelmetSpawnValues [1] = ThisCharacter.Stats.HelmetSpawnRatio.ValueLvl2;
		HelmetSpawnValues [2] = ThisCharacter.Stats.HelmetSpawnRatio.ValueLvl3;
		HelmetSpawnValues [3] = ThisCharacter.Stats.HelmetSpawnRatio.ValueLvl4;
		HelmetSpawnValues [4] = ThisCharacter.Stats.HelmetSpawnRatio.ValueLvl5;
		if (HelmetSpawnLvl == 0)
			return 0;
		else if (HelmetSpawnLvl == 1)
			return HelmetSpawnValues [0];
		else if (HelmetSpawnLvl == 2)
			return HelmetSpawnValues [1];
		else if (HelmetSpawnLvl == 3)
			return HelmetSpawnValues [2];
		else if (HelmetSpawnLvl == 4)
			return HelmetSpawnValues [3];
		else if (HelmetSpawnLvl == 5)
			return HelmetSpawnValues [4];
		return 0;
	}

	/// <summary>
	/// Same lookup pattern as Acceleration, over the HeavyArmorSpawnRatio stat and
	/// HeavyArmorSpawnLvl.
	/// </summary>
	public float HeavyArmorSpawn()
	{
		GetData ();
		HeavyArmorSpawnValues [0] = ThisCharacter.Stats.HeavyArmorSpawnRatio.ValueLvl1;
		HeavyArmorSpawnValues [1] = ThisCharacter.Stats.HeavyArmorSpawnRatio.ValueLvl2;
		HeavyArmorSpawnValues [2] = ThisCharacter.Stats.HeavyArmorSpawnRatio.ValueLvl3;
		HeavyArmorSpawnValues [3] = ThisCharacter.Stats.HeavyArmorSpawnRatio.ValueLvl4;
		HeavyArmorSpawnValues [4] = ThisCharacter.Stats.HeavyArmorSpawnRatio.ValueLvl5;

		if (HeavyArmorSpawnLvl == 0)
			return 0;
		else if (HeavyArmorSpawnLvl == 1)
			return HeavyArmorSpawnValues [0];
		else if (HeavyArmorSpawnLvl == 2)
			return HeavyArmorSpawnValues [1];
		else if (HeavyArmorSpawnLvl == 3)
			return HeavyArmorSpawnValues [2];
		else if (HeavyArmorSpawnLvl == 4)
			return HeavyArmorSpawnValues [3];
		else if (HeavyArmorSpawnLvl == 5)
			return HeavyArmorSpawnValues [4];
		return 0;
	}

	// Use this for initialization
	void Start () 
	{
		// Loads the record at start so that the public level fields hold values even before any
		// getter is called.
		GetData ();
	}

}
