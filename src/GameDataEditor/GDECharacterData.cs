/*
 * Maps one character record between an in-memory object and the GDEDataManager store. Each field
 * is read and written under a saved key built as the item key, an underscore and the field name,
 * so item "Romario" keeps its level under "Romario_Level". Loading runs in two layers:
 * LoadFromDict fills the fields from the item's default dictionary, then LoadFromSavedData reads
 * the saved-data key for each field. Property setters send a value to GDEDataManager only when it
 * differs from the current one. The Reset_ methods and ResetAll restore defaults in the store and
 * then reread them into the fields, and the Skills and Stats resets go on into those nested
 * objects.
 */
using System; using System.Collections; using System.Collections.Generic;using GameDataEditor; using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// This is not an editable class.
	/// It defines what keys are saved
	/// and loaded from GDE.
	/// </summary>
	public class GDECharacterData : IGDEData
	{
		/// <summary>
		/// Starts with an empty item key, so the saved keys built before LoadFromDict or
		/// LoadFromSavedData set one all begin with "_".
		/// </summary>
		public GDECharacterData()
		{
			_key = string.Empty;
		}
		
		/// <summary>
		/// Sets only the item key and loads nothing, so every field keeps its type default until a
		/// load method runs.
		/// </summary>
		public GDECharacterData(string key)
		{
			_key = key;	
		}
		
		/// <summary>
		/// Backing fields for the properties below. The load and reset methods assign them
		/// directly, which skips the setters, so loading or resetting never writes a value back
		/// through SetInt, SetBool or SetString.
		/// </summary>
		private bool _Unlocked;
		private int _Level;
		private int _Price;
		private int _InfiniteEnergyLvl;
		private int _EnergyIsLifeLvl;
		private int _HumanResourcesLvl;
		private int _AccelerationLvl;
		private int _RecoveryLvl;
		private int _JumpStrengthLvl;
		private int _SlideRecoveryLvl;
		private int _EnergySpawnRatioLvl;
		private int _HelmetSpawnRatioLvl;
		private int _HeavyArmorSpawnRatioLvl;
		private int _ShroomSpawnRatioLvl;
		private int _MakeItRainLvl;
		private string _Name;
		private string _SkillOnUse;
		private string _StoreDescription;
		private GDESkillsData _Skills;
		private GDEStatPerksData _Stats;

		/// <summary>
		/// Field names shared by both sources: used as-is as dictionary keys and appended after the
		/// item key and an underscore for saved-data keys. Renaming one changes both lookups at
		/// once, and values saved under the old name are no longer found.
		/// </summary>
		static string UnlockedKey = "Unlocked";
		static string LevelKey = "Level";
		static string PriceKey = "Price";
		static string InfiniteEnergyLvlKey = "InfiniteEnergyLvl";
		static string EnergyIsLifeLvlKey = "EnergyIsLifeLvl";
		static string HumanResourcesLvlKey = "HumanResourcesLvl";
		static string AccelerationLvlKey = "AccelerationLvl";
		static string RecoveryLvlKey = "RecoveryLvl";
		static string JumpStrengthLvlKey = "JumpStrengthLvl";
		static string SlideRecoveryLvlKey = "SlideRecoveryLvl";
		static string EnergySpawnRatioLvlKey = "EnergySpawnRatioLvl";
		static string HelmetSpawnRatioLvlKey = "HelmetSpawnRatioLvl";
		static string HeavyArmorSpawnRatioLvlKey = "HeavyArmorSpawnRatioLvl";
		static string ShroomSpawnRatioLvlKey = "ShroomSpawnRatioLvl";
		static string MakeItRainLvlKey = "MakeItRainLvl";
		static string NameKey = "Name";
		static string SkillOnUseKey = "SkillOnUse";
		static string StoreDescriptionKey = "StoreDescription";
		static string SkillsKey = "Skills";
		static string StatsKey = "Stats";

		public bool Unlocked
		{
			get { 
				return _Unlocked;
			}	

			set { 
				// The change check means assigning the current value again makes no store call;
				// only a real change is written, under "<item key>_Unlocked".
				if(_Unlocked != value)
				{
					_Unlocked = value;
					GDEDataManager.SetBool(_key + "_" + UnlockedKey, _Unlocked);
				}
				
			}
		}
		/// <summary>
		/// Same pattern as Unlocked: the field is updated and written with SetInt only when the new
		/// value differs, so repeated assignments of one level cost nothing.
		/// </summary>
		public int Level
		{
			get { 
				return _Level;  
			}	

			set { 
				if(_Level != value)
				{
					_Level = value;
					GDEDataManager.SetInt(_key + "_" + LevelKey, _Level);
				}
				
			}
		}
		public int Price
		{
			get { 
				return _Price;  
			}	

			set { 
				if(_Price != value)
				{
					_Price = value;
					GDEDataManager.SetInt(_key + "_" + PriceKey, _Price);
				}
				
			}
		}
		public int InfiniteEnergyLvl
		{
			get { 
				return _InfiniteEnergyLvl;  
			}	

			set { 
				if(_InfiniteEnergyLvl != value)
				{
					_InfiniteEnergyLvl = value;
					GDEDataManager.SetInt(_key + "_" + InfiniteEnergyLvlKey, _InfiniteEnergyLvl);
				}
				
			}
		}
		public int EnergyIsLifeLvl
		{
			get { 
				return _EnergyIsLifeLvl;  
			}	

			set { 
				if(_EnergyIsLifeLvl != value)
				{
					_EnergyIsLifeLvl = value;
					GDEDataManager.SetInt(_key + "_" + EnergyIsLifeLvlKey, _EnergyIsLifeLvl);
				}
				
			}
		}
		public int HumanResourcesLvl
		{
			get { 
				return _HumanResourcesLvl;  
			}	

			set { 
				if(_HumanResourcesLvl != value)
				{
					_HumanResourcesLvl = value;
					GDEDataManager.SetInt(_key + "_" + HumanResourcesLvlKey, _HumanResourcesLvl);
				}
				
			}
		}
		public int AccelerationLvl
		{
			get { 
				return _AccelerationLvl;  
			}	

			set { 
				if(_AccelerationLvl != value)
				{
					_AccelerationLvl = value;
					GDEDataManager.SetInt(_key + "_" + AccelerationLvlKey, _AccelerationLvl);
				}
				
			}
		}
		public int RecoveryLvl
		{
			get { 
				return _RecoveryLvl;  
			}	

			set { 
				if(_RecoveryLvl != value)
				{
					_RecoveryLvl = value;
					GDEDataManager.SetInt(_key + "_" + RecoveryLvlKey, _RecoveryLvl);
				}
				
			}
		}
		public int JumpStrengthLvl
		{
			get { 
				return _JumpStrengthLvl;  
			}	

			set { 
				if(_JumpStrengthLvl != value)
				{
					_JumpStrengthLvl = value;
					GDEDataManager.SetInt(_key + "_" + JumpStrengthLvlKey, _JumpStrengthLvl);
				}
				
			}
		}
		public int SlideRecoveryLvl
		{
			get { 
				return _SlideRecoveryLvl;  
			}	

			set { 
				if(_SlideRecoveryLvl != value)
				{
					_SlideRecoveryLvl = value;
					GDEDataManager.SetInt(_key + "_" + SlideRecoveryLvlKey, _SlideRecoveryLvl);
				}
				
			}
		}
		public int EnergySpawnRatioLvl
		{
			get { 
				return _EnergySpawnRatioLvl;  
			}	

			set { 
				if(_EnergySpawnRatioLvl != value)
				{
					_EnergySpawnRatioLvl = value;
					GDEDataManager.SetInt(_key + "_" + EnergySpawnRatioLvlKey, _EnergySpawnRatioLvl);
				}
				
			}
		}
		public int HelmetSpawnRatioLvl
		{
			get { 
				return _HelmetSpawnRatioLvl;  
			}	

			set { 
				if(_HelmetSpawnRatioLvl != value)
				{
					_HelmetSpawnRatioLvl = value;
					GDEDataManager.SetInt(_key + "_" + HelmetSpawnRatioLvlKey, _HelmetSpawnRatioLvl);
				}
				
			}
		}
		public int HeavyArmorSpawnRatioLvl
		{
			get { 
				return _HeavyArmorSpawnRatioLvl;  
			}	

			set { 
				if(_HeavyArmorSpawnRatioLvl != value)
				{
					_HeavyArmorSpawnRatioLvl = value;
					GDEDataManager.SetInt(_key + "_" + HeavyArmorSpawnRatioLvlKey, _HeavyArmorSpawnRatioLvl);
				}
				
			}
		}
		public int ShroomSpawnRatioLvl
		{
			get { 
				return _ShroomSpawnRatioLvl;  
			}	

			set { 
				if(_ShroomSpawnRatioLvl != value)
				{
					_ShroomSpawnRatioLvl = value;
					GDEDataManager.SetInt(_key + "_" + ShroomSpawnRatioLvlKey, _ShroomSpawnRatioLvl);
				}
				
			}
		}
		public int MakeItRainLvl
		{
			get { 
				return _MakeItRainLvl;  
			}	

			set { 
				if(_MakeItRainLvl != value)
				{
					_MakeItRainLvl = value;
					GDEDataManager.SetInt(_key + "_" + MakeItRainLvlKey, _MakeItRainLvl);
				}
				
			}
		}
		public string Name
		{
			get { 
				return _Name;  
			}	

			set { 
				// For strings != compares contents, so assigning equal text does not write;
				// assigning null over a non-null name counts as a change and is passed to
				// SetString.
				if(_Name != value)
				{
					_Name = value;
					GDEDataManager.SetString(_key + "_" + NameKey, _Name);
				}
				
			}
		}
		public string SkillOnUse
		{
			get { 
				return _SkillOnUse;  
			}	

			set { 
				if(_SkillOnUse != value)
				{
					_SkillOnUse = value;
					GDEDataManager.SetString(_key + "_" + SkillOnUseKey, _SkillOnUse);
				}
				
			}
		}
		public string StoreDescription
		{
			get { 
				return _StoreDescription;  
			}	

			set { 
				if(_StoreDescription != value)
				{
					_StoreDescription = value;
					GDEDataManager.SetString(_key + "_" + StoreDescriptionKey, _StoreDescription);
				}
				
			}
		}
		/// <summary>
		/// Holds a nested data object rather than a plain value; the setter passes the whole object
		/// to SetCustom under "&lt;item key&gt;_Skills".
		/// </summary>
		public GDESkillsData Skills
		{
			get { 
				return _Skills;  
			}	

			set { 
				if(_Skills != value)
				{
					_Skills = value;
					GDEDataManager.SetCustom<GDESkillsData>(_key + "_" + SkillsKey, _Skills);
				}
				
			}
		}
		public GDEStatPerksData Stats
		{
			get { 
				return _Stats;  
			}	

			set { 
				if(_Stats != value)
				{
					_Stats = value;
					GDEDataManager.SetCustom<GDEStatPerksData>(_key + "_" + StatsKey, _Stats);
				}
				
			}
		}

		/// <summary>
		/// Fills the fields from the item's dictionary and then applies saved data on top, so a
		/// saved value wins over the dictionary value when both exist.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
		{
			_key = dataKey;

			// With no dictionary there is no default layer, so only the saved-data pass runs,
			// starting from whatever the fields already hold.
			if(dict == null)
			{
				// Loads data from the most
				// up to date source
             	LoadFromSavedData(dataKey);
				return;
			}

			// Each call reads one entry into its backing field; reading straight into the fields
			// keeps the setters, and their writes to the store, out of the load.
			dict.TryGetBool(UnlockedKey, out _Unlocked);
			dict.TryGetInt(LevelKey, out _Level);
			dict.TryGetInt(PriceKey, out _Price);
			dict.TryGetInt(InfiniteEnergyLvlKey, out _InfiniteEnergyLvl);
			dict.TryGetInt(EnergyIsLifeLvlKey, out _EnergyIsLifeLvl);
			dict.TryGetInt(HumanResourcesLvlKey, out _HumanResourcesLvl);
			dict.TryGetInt(AccelerationLvlKey, out _AccelerationLvl);
			dict.TryGetInt(RecoveryLvlKey, out _RecoveryLvl);
			dict.TryGetInt(JumpStrengthLvlKey, out _JumpStrengthLvl);
			dict.TryGetInt(SlideRecoveryLvlKey, out _SlideRecoveryLvl);
			dict.TryGetInt(EnergySpawnRatioLvlKey, out _EnergySpawnRatioLvl);
			dict.TryGetInt(HelmetSpawnRatioLvlKey, out _HelmetSpawnRatioLvl);
			dict.TryGetInt(HeavyArmorSpawnRatioLvlKey, out _HeavyArmorSpawnRatioLvl);
			dict.TryGetInt(ShroomSpawnRatioLvlKey, out _ShroomSpawnRatioLvl);
			dict.TryGetInt(MakeItRainLvlKey, out _MakeItRainLvl);
			dict.TryGetString(NameKey, out _Name);
			dict.TryGetString(SkillOnUseKey, out _SkillOnUse);
			dict.TryGetString(StoreDescriptionKey, out _StoreDescription);
			// The dictionary holds a string key for Skills, not the object; that key is looked up
			// in GDEDataManager.DataDictionary to get the GDESkillsData instance. Stats below is
			// resolved the same way.
			string tSkills; 
			dict.TryGetString(SkillsKey, out tSkills);
			GDEDataManager.DataDictionary.TryGetCustom<GDESkillsData>(tSkills, out _Skills);
			string tStats; 
			dict.TryGetString(StatsKey, out tStats);
			GDEDataManager.DataDictionary.TryGetCustom<GDEStatPerksData>(tStats, out _Stats);

			// Runs last so that saved values replace the defaults read above.
			LoadFromSavedData(dataKey);
		}

		/// <summary>
		/// Reads each field from its "&lt;item key&gt;_&lt;field&gt;" saved key, passing the
		/// field's current value as the second argument, which is the value filled in by
		/// LoadFromDict when called from there.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			_Unlocked = GDEDataManager.GetBool(_key + "_" + UnlockedKey, _Unlocked);
			_Level = GDEDataManager.GetInt(_key + "_" + LevelKey, _Level);
			_Price = GDEDataManager.GetInt(_key + "_" + PriceKey, _Price);
			_InfiniteEnergyLvl = GDEDataManager.GetInt(_key + "_" + InfiniteEnergyLvlKey, _InfiniteEnergyLvl);
			_EnergyIsLifeLvl = GDEDataManager.GetInt(_key + "_" + EnergyIsLifeLvlKey, _EnergyIsLifeLvl);
			_HumanResourcesLvl = GDEDataManager.GetInt(_key + "_" + HumanResourcesLvlKey, _HumanResourcesLvl);
			_AccelerationLvl = GDEDataManager.GetInt(_key + "_" + AccelerationLvlKey, _AccelerationLvl);
			_RecoveryLvl = GDEDataManager.GetInt(_key + "_" + RecoveryLvlKey, _RecoveryLvl);
			_JumpStrengthLvl = GDEDataManager.GetInt(_key + "_" + JumpStrengthLvlKey, _JumpStrengthLvl);
			_SlideRecoveryLvl = GDEDataManager.GetInt(_key + "_" + SlideRecoveryLvlKey, _SlideRecoveryLvl);
			_EnergySpawnRatioLvl = GDEDataManager.GetInt(_key + "_" + EnergySpawnRatioLvlKey, _EnergySpawnRatioLvl);
			_HelmetSpawnRatioLvl = GDEDataManager.GetInt(_key + "_" + HelmetSpawnRatioLvlKey, _HelmetSpawnRatioLvl);
			_HeavyArmorSpawnRatioLvl = GDEDataManager.GetInt(_key + "_" + HeavyArmorSpawnRatioLvlKey, _HeavyArmorSpawnRatioLvl);
			_ShroomSpawnRatioLvl = GDEDataManager.GetInt(_key + "_" + ShroomSpawnRatioLvlKey, _ShroomSpawnRatioLvl);
			_MakeItRainLvl = GDEDataManager.GetInt(_key + "_" + MakeItRainLvlKey, _MakeItRainLvl);
			_Name = GDEDataManager.GetString(_key + "_" + NameKey, _Name);
			_SkillOnUse = GDEDataManager.GetString(_key + "_" + SkillOnUseKey, _SkillOnUse);
			_StoreDescription = GDEDataManager.GetString(_key + "_" + StoreDescriptionKey, _StoreDescription);
			// The nested objects are read with GetCustom under their own saved keys, using the
			// instance resolved from the dictionary as the second argument.
			_Skills = GDEDataManager.GetCustom<GDESkillsData>(_key + "_" + SkillsKey, _Skills);
			_Stats = GDEDataManager.GetCustom<GDEStatPerksData>(_key + "_" + StatsKey, _Stats);
		}

		/// <summary>
		/// Restores the Unlocked entry to its default in the store, then fetches the item's
		/// dictionary again and rereads that one entry into the field. Every Reset_ method for a
		/// plain field below follows this sequence.
		/// </summary>
		public void Reset_Unlocked()
		{
			GDEDataManager.ResetToDefault(_key, UnlockedKey);
			Dictionary<string,object> dict;
			// The re-fetch is needed because ResetToDefault changes the store only; without it the
			// field would keep the old value until the next load.
			GDEDataManager.Get(_key, out dict);
			dict.TryGetBool(UnlockedKey, out _Unlocked);
		}

		public void Reset_Level()
		{
			GDEDataManager.ResetToDefault(_key, LevelKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(LevelKey, out _Level);
		}

		public void Reset_Price()
		{
			GDEDataManager.ResetToDefault(_key, PriceKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(PriceKey, out _Price);
		}

		public void Reset_InfiniteEnergyLvl()
		{
			GDEDataManager.ResetToDefault(_key, InfiniteEnergyLvlKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(InfiniteEnergyLvlKey, out _InfiniteEnergyLvl);
		}

		public void Reset_EnergyIsLifeLvl()
		{
			GDEDataManager.ResetToDefault(_key, EnergyIsLifeLvlKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(EnergyIsLifeLvlKey, out _EnergyIsLifeLvl);
		}

		public void Reset_HumanResourcesLvl()
		{
			GDEDataManager.ResetToDefault(_key, HumanResourcesLvlKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(HumanResourcesLvlKey, out _HumanResourcesLvl);
		}

		public void Reset_AccelerationLvl()
		{
			GDEDataManager.ResetToDefault(_key, AccelerationLvlKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(AccelerationLvlKey, out _AccelerationLvl);
		}

		public void Reset_RecoveryLvl()
		{
			GDEDataManager.ResetToDefault(_key, RecoveryLvlKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(RecoveryLvlKey, out _RecoveryLvl);
		}

		public void Reset_JumpStrengthLvl()
		{
			GDEDataManager.ResetToDefault(_key, JumpStrengthLvlKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(JumpStrengthLvlKey, out _JumpStrengthLvl);
		}

		public void Reset_SlideRecoveryLvl()
		{
			GDEDataManager.ResetToDefault(_key, SlideRecoveryLvlKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(SlideRecoveryLvlKey, out _SlideRecoveryLvl);
		}

		public void Reset_EnergySpawnRatioLvl()
		{
			GDEDataManager.ResetToDefault(_key, EnergySpawnRatioLvlKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(EnergySpawnRatioLvlKey, out _EnergySpawnRatioLvl);
		}

		public void Reset_HelmetSpawnRatioLvl()
		{
			GDEDataManager.ResetToDefault(_key, HelmetSpawnRatioLvlKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(HelmetSpawnRatioLvlKey, out _HelmetSpawnRatioLvl);
		}

		public void Reset_HeavyArmorSpawnRatioLvl()
		{
			GDEDataManager.ResetToDefault(_key, HeavyArmorSpawnRatioLvlKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(HeavyArmorSpawnRatioLvlKey, out _HeavyArmorSpawnRatioLvl);
		}

		public void Reset_ShroomSpawnRatioLvl()
		{
			GDEDataManager.ResetToDefault(_key, ShroomSpawnRatioLvlKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(ShroomSpawnRatioLvlKey, out _ShroomSpawnRatioLvl);
		}

		public void Reset_MakeItRainLvl()
		{
			GDEDataManager.ResetToDefault(_key, MakeItRainLvlKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(MakeItRainLvlKey, out _MakeItRainLvl);
		}

		public void Reset_Name()
		{
			GDEDataManager.ResetToDefault(_key, NameKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(NameKey, out _Name);
		}

		public void Reset_SkillOnUse()
		{
			GDEDataManager.ResetToDefault(_key, SkillOnUseKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(SkillOnUseKey, out _SkillOnUse);
		}

		public void Reset_StoreDescription()
		{
			GDEDataManager.ResetToDefault(_key, StoreDescriptionKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(StoreDescriptionKey, out _StoreDescription);
		}

		/// <summary>
		/// Rebuilds Skills in the same order LoadFromDict uses: reset the entry, resolve the
		/// reference key from the dictionary, then read saved data, and finally resets every field
		/// inside the nested object.
		/// </summary>
		public void Reset_Skills()
		{
			GDEDataManager.ResetToDefault(_key, SkillsKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			string tReferenceKey;
			dict.TryGetString(SkillsKey, out tReferenceKey);
			GDEDataManager.DataDictionary.TryGetCustom<GDESkillsData>(tReferenceKey, out _Skills);
			// Assigned through the property rather than the field, so when GetCustom returns a
			// different object than the one resolved, the setter also writes it back with
			// SetCustom.
			Skills = GDEDataManager.GetCustom<GDESkillsData>(_key + "_" + SkillsKey, _Skills);
			// Clears the nested object's own fields; resetting the reference entry alone would
			// leave the values inside GDESkillsData unchanged.
			Skills.ResetAll();
		}

		/// <summary>
		/// Same sequence as Reset_Skills, applied to the GDEStatPerksData object under the Stats
		/// key.
		/// </summary>
		public void Reset_Stats()
		{
			GDEDataManager.ResetToDefault(_key, StatsKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			string tReferenceKey;
			dict.TryGetString(StatsKey, out tReferenceKey);
			GDEDataManager.DataDictionary.TryGetCustom<GDEStatPerksData>(tReferenceKey, out _Stats);
			Stats = GDEDataManager.GetCustom<GDEStatPerksData>(_key + "_" + StatsKey, _Stats);
			Stats.ResetAll();
		}

		/// <summary>
		/// Resets every field entry for this item in the store, then cascades into the nested
		/// Skills and Stats objects, and finally reloads all fields through LoadFromDict so the
		/// object matches the store.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, NameKey);
			GDEDataManager.ResetToDefault(_key, UnlockedKey);
			GDEDataManager.ResetToDefault(_key, LevelKey);
			GDEDataManager.ResetToDefault(_key, PriceKey);
			GDEDataManager.ResetToDefault(_key, SkillsKey);
			GDEDataManager.ResetToDefault(_key, StatsKey);
			GDEDataManager.ResetToDefault(_key, InfiniteEnergyLvlKey);
			GDEDataManager.ResetToDefault(_key, EnergyIsLifeLvlKey);
			GDEDataManager.ResetToDefault(_key, HumanResourcesLvlKey);
			GDEDataManager.ResetToDefault(_key, AccelerationLvlKey);
			GDEDataManager.ResetToDefault(_key, RecoveryLvlKey);
			GDEDataManager.ResetToDefault(_key, JumpStrengthLvlKey);
			GDEDataManager.ResetToDefault(_key, SlideRecoveryLvlKey);
			GDEDataManager.ResetToDefault(_key, EnergySpawnRatioLvlKey);
			GDEDataManager.ResetToDefault(_key, HelmetSpawnRatioLvlKey);
			GDEDataManager.ResetToDefault(_key, HeavyArmorSpawnRatioLvlKey);
			GDEDataManager.ResetToDefault(_key, ShroomSpawnRatioLvlKey);
			GDEDataManager.ResetToDefault(_key, SkillOnUseKey);
			GDEDataManager.ResetToDefault(_key, MakeItRainLvlKey);
			GDEDataManager.ResetToDefault(_key, StoreDescriptionKey);
			// These calls reset the Skills and Stats entries again and also clear the nested
			// objects' own fields, which the ResetToDefault calls above do not reach.
			Reset_Skills();
			Reset_Stats();

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			// A full reload rather than per-field rereads; it also runs LoadFromSavedData, so any
			// saved values still present in the store are applied over the defaults.
			LoadFromDict(_key, dict);
		}
	}
}
