/*
 * Holds one skill record's sixteen values (a flag, a max level, a cooldown, five integer costs,
 * five float values and three strings) in memory and mirrors changes into GDEDataManager. Every
 * property setter writes through under a storage key built from the inherited _key, an underscore
 * and the field's key string, and skips the write when the value is unchanged. LoadFromDict first
 * fills the fields from a dictionary and then calls LoadFromSavedData, which reads each field
 * again from GDEDataManager with the current value as the second argument. The Reset methods tell
 * GDEDataManager to restore defaults and then copy the restored values back into the fields.
 */
namespace GameDataEditor
{
	using System.Collections.Generic;
	using UnityEngine;
	
	#region Data Class
	
	/// <summary>
	/// A record is identified only by _key. Both constructors set it and both load methods
	/// overwrite it, and every stored value for this record lives under that key plus a suffix.
	/// </summary>
	public class GDESkillData :
		IGDEData
	{
		#region Keys
		
		/// <summary>
		/// These strings serve twice: as the lookup names inside the dictionary passed to
		/// LoadFromDict, and as the suffix of the storage key. With _key "skillA", for example, the
		/// cooldown is stored under "skillA_Cooldown". Renaming one changes both where dictionary
		/// values are read and where stored values are found.
		/// </summary>
		private static string TimeBasedKey = "TimeBased";
		private static string MaxLevelKey = "MaxLevel";
		private static string CostLvl2Key = "CostLvl2";
		private static string CostLvl3Key = "CostLvl3";
		private static string CostLvl4Key = "CostLvl4";
		private static string CostLvl5Key = "CostLvl5";
		private static string CooldownKey = "Cooldown";
		private static string CostLvl1Key = "CostLvl1";
		private static string ValueLvl1Key = "ValueLvl1";
		private static string ValueLvl2Key = "ValueLvl2";
		private static string ValueLvl3Key = "ValueLvl3";
		private static string ValueLvl4Key = "ValueLvl4";
		private static string ValueLvl5Key = "ValueLvl5";
		private static string NameKey = "Name";
		private static string DescriptionKey = "Description";
		private static string Lang_NameKey = "Lang_Name";
		
		#endregion
		
		#region Members
		
		private bool _TimeBased;
		public bool TimeBased
		{
			get { return _TimeBased; }
			set
			{
				// Writing only on change avoids a store call when the same value is assigned
				// again. The field and its stored copy move together only when assignment goes
				// through the property, so assigning the backing field directly changes memory
				// alone.
				if(_TimeBased != value)
				{
					_TimeBased = value;
					GDEDataManager.SetBool( _key + "_" + TimeBasedKey, _TimeBased);
				}
			}
		}
		
		private int _MaxLevel;
		public int MaxLevel
		{
			get { return _MaxLevel; }
			set
			{
				if(_MaxLevel != value)
				{
					_MaxLevel = value;
					GDEDataManager.SetInt( _key + "_" + MaxLevelKey, _MaxLevel);
				}
			}
		}
		
		private int _CostLvl2;
		public int CostLvl2
		{
			get { return _CostLvl2; }
			set
			{
				if(_CostLvl2 != value)
				{
					_CostLvl2 = value;
					GDEDataManager.SetInt( _key + "_" + CostLvl2Key, _CostLvl2);
				}
			}
		}
		
		private int _CostLvl3;
		public int CostLvl3
		{
			get { return _CostLvl3; }
			set
			{
				if(_CostLvl3 != value)
				{
					_CostLvl3 = value;
					GDEDataManager.SetInt( _key + "_" + CostLvl3Key, _CostLvl3);
				}
			}
		}
		
		private int _CostLvl4;
		public int CostLvl4
		{
			get { return _CostLvl4; }
			set
			{
				if(_CostLvl4 != value)
				{
					_CostLvl4 = value;
					GDEDataManager.SetInt( _key + "_" + CostLvl4Key, _CostLvl4);
				}
			}
		}
		
		private int _CostLvl5;
		public int CostLvl5
		{
			get { return _CostLvl5; }
			set
			{
				if(_CostLvl5 != value)
				{
					_CostLvl5 = value;
					GDEDataManager.SetInt( _key + "_" + CostLvl5Key, _CostLvl5);
				}
			}
		}
		
		private int _Cooldown;
		public int Cooldown
		{
			get { return _Cooldown; }
			set
			{
				if(_Cooldown != value)
				{
					_Cooldown = value;
					GDEDataManager.SetInt( _key + "_" + CooldownKey, _Cooldown);
				}
			}
		}
		
		private int _CostLvl1;
		public int CostLvl1
		{
			get { return _CostLvl1; }
			set
			{
				if(_CostLvl1 != value)
				{
					_CostLvl1 = value;
					GDEDataManager.SetInt( _key + "_" + CostLvl1Key, _CostLvl1);
				}
			}
		}
		
		private float _ValueLvl1;
		public float ValueLvl1
		{
			get { return _ValueLvl1; }
			set
			{
				// Floats are compared exactly here, so any difference at all, even one from
				// rounding, triggers a write.
				if(_ValueLvl1 != value)
				{
					_ValueLvl1 = value;
					GDEDataManager.SetFloat( _key + "_" + ValueLvl1Key, _ValueLvl1);
				}
			}
		}
		
		private float _ValueLvl2;
		public float ValueLvl2
		{
			get { return _ValueLvl2; }
			set
			{
				if(_ValueLvl2 != value)
				{
					_ValueLvl2 = value;
					GDEDataManager.SetFloat( _key + "_" + ValueLvl2Key, _ValueLvl2);
				}
			}
		}
		
		private float _ValueLvl3;
		public float ValueLvl3
		{
			get { return _ValueLvl3; }
			set
			{
				if(_ValueLvl3 != value)
				{
					_ValueLvl3 = value;
					GDEDataManager.SetFloat( _key + "_" + ValueLvl3Key, _ValueLvl3);
				}
			}
		}
		
		private float _ValueLvl4;
		public float ValueLvl4
		{
			get { return _ValueLvl4; }
			set
			{
				if(_ValueLvl4 != value)
				{
					_ValueLvl4 = value;
					GDEDataManager.SetFloat( _key + "_" + ValueLvl4Key, _ValueLvl4);
				}
			}
		}
		
		private float _ValueLvl5;
		public float ValueLvl5
		{
			get { return _ValueLvl5; }
			set
			{
				if(_ValueLvl5 != value)
				{
					_ValueLvl5 = value;
					GDEDataManager.SetFloat( _key + "_" + ValueLvl5Key, _ValueLvl5);
				}
			}
		}
		
		private string _Name;
		public string Name
		{
			get { return _Name; }
			set
			{
				// In C#, string != compares contents rather than references, so assigning an equal
				// string built elsewhere does not write. Assigning null over a non-null value does
				// write.
				if(_Name != value)
				{
					_Name = value;
					GDEDataManager.SetString( _key + "_" + NameKey, _Name);
				}
			}
		}
		
		private string _Description;
		public string Description
		{
			get { return _Description; }
			set
			{
				if(_Description != value)
				{
					_Description = value;
					GDEDataManager.SetString( _key + "_" + DescriptionKey, _Description);
				}
			}
		}
		
		private string _Lang_Name;
		public string Lang_Name
		{
			get { return _Lang_Name; }
			set
			{
				if(_Lang_Name != value)
				{
					_Lang_Name = value;
					GDEDataManager.SetString( _key + "_" + Lang_NameKey, _Lang_Name);
				}
			}
		}
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// The key stays empty until a load method assigns one, so setters called before loading
		/// write under a key that has no record name.
		/// </summary>
		public GDESkillData()
		{
			_key = string.Empty;
		}
		
		public GDESkillData(string key)
		{
			_key = key;
		}
		
		#endregion
		
		#region Load/Init Methods
		
		/// <summary>
		/// Loads in two passes. Fields are first taken from dict by their key strings, then
		/// LoadFromSavedData reads each one again from GDEDataManager. A null dict skips the first
		/// pass entirely, so the fields keep whatever they held before as the values passed on.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
			// The TryGet calls write straight into the backing fields and bypass the setters, so
			// loading never triggers a store write.
			dict.TryGetBool(TimeBasedKey, out _TimeBased);
			dict.TryGetInt(MaxLevelKey, out _MaxLevel);
			dict.TryGetInt(CostLvl2Key, out _CostLvl2);
			dict.TryGetInt(CostLvl3Key, out _CostLvl3);
			dict.TryGetInt(CostLvl4Key, out _CostLvl4);
			dict.TryGetInt(CostLvl5Key, out _CostLvl5);
			dict.TryGetInt(CooldownKey, out _Cooldown);
			dict.TryGetInt(CostLvl1Key, out _CostLvl1);
			dict.TryGetFloat(ValueLvl1Key, out _ValueLvl1);
			dict.TryGetFloat(ValueLvl2Key, out _ValueLvl2);
			dict.TryGetFloat(ValueLvl3Key, out _ValueLvl3);
			dict.TryGetFloat(ValueLvl4Key, out _ValueLvl4);
			dict.TryGetFloat(ValueLvl5Key, out _ValueLvl5);
			dict.TryGetString(NameKey, out _Name);
			dict.TryGetString(DescriptionKey, out _Description);
			dict.TryGetString(Lang_NameKey, out _Lang_Name);
			// This must run after the dict pass because it reads the fields just filled in;
			// calling it first would hand GDEDataManager the previous values instead.
			LoadFromSavedData(dataKey);
		}
		
		/// <summary>
		/// Can also be called on its own. It then passes the current field contents, which on a
		/// fresh instance are the C# defaults (false, 0, 0f, null), as each getter's second
		/// argument.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			// Assigning to the backing fields here, rather than the properties, keeps the reload
			// from writing each value straight back to the store.
			_TimeBased = GDEDataManager.GetBool( _key + "_" + TimeBasedKey, _TimeBased);
			_MaxLevel = GDEDataManager.GetInt( _key + "_" + MaxLevelKey, _MaxLevel);
			_CostLvl2 = GDEDataManager.GetInt( _key + "_" + CostLvl2Key, _CostLvl2);
			_CostLvl3 = GDEDataManager.GetInt( _key + "_" + CostLvl3Key, _CostLvl3);
			_CostLvl4 = GDEDataManager.GetInt( _key + "_" + CostLvl4Key, _CostLvl4);
			_CostLvl5 = GDEDataManager.GetInt( _key + "_" + CostLvl5Key, _CostLvl5);
			_Cooldown = GDEDataManager.GetInt( _key + "_" + CooldownKey, _Cooldown);
			_CostLvl1 = GDEDataManager.GetInt( _key + "_" + CostLvl1Key, _CostLvl1);
			_ValueLvl1 = GDEDataManager.GetFloat( _key + "_" + ValueLvl1Key, _ValueLvl1);
			_ValueLvl2 = GDEDataManager.GetFloat( _key + "_" + ValueLvl2Key, _ValueLvl2);
			_ValueLvl3 = GDEDataManager.GetFloat( _key + "_" + ValueLvl3Key, _ValueLvl3);
			_ValueLvl4 = GDEDataManager.GetFloat( _key + "_" + ValueLvl4Key, _ValueLvl4);
			_ValueLvl5 = GDEDataManager.GetFloat( _key + "_" + ValueLvl5Key, _ValueLvl5);
			_Name = GDEDataManager.GetString( _key + "_" + NameKey, _Name);
			_Description = GDEDataManager.GetString( _key + "_" + DescriptionKey, _Description);
			_Lang_Name = GDEDataManager.GetString( _key + "_" + Lang_NameKey, _Lang_Name);
		}
		
		#endregion
		
		#region Save Methods
	
		#endregion
		
		#region Reset Methods
		
		/// <summary>
		/// Each Reset_ method follows the same three steps. It restores the stored value for one
		/// key, fetches this record's whole dictionary by _key, and copies just that key back into
		/// the backing field. Other fields are left untouched, and the setter is bypassed, so
		/// nothing is written back.
		/// </summary>
		public void Reset_TimeBased()
		{
			GDEDataManager.ResetToDefault(_key, TimeBasedKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetBool(TimeBasedKey, out _TimeBased);
		}
		
		public void Reset_MaxLevel()
		{
			GDEDataManager.ResetToDefault(_key, MaxLevelKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetInt(MaxLevelKey, out _MaxLevel);
		}
		
		public void Reset_CostLvl2()
		{
			GDEDataManager.ResetToDefault(_key, CostLvl2Key);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetInt(CostLvl2Key, out _CostLvl2);
		}
		
		public void Reset_CostLvl3()
		{
			GDEDataManager.ResetToDefault(_key, CostLvl3Key);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetInt(CostLvl3Key, out _CostLvl3);
		}
		
		public void Reset_CostLvl4()
		{
			GDEDataManager.ResetToDefault(_key, CostLvl4Key);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetInt(CostLvl4Key, out _CostLvl4);
		}
		
		public void Reset_CostLvl5()
		{
			GDEDataManager.ResetToDefault(_key, CostLvl5Key);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetInt(CostLvl5Key, out _CostLvl5);
		}
		
		public void Reset_Cooldown()
		{
			GDEDataManager.ResetToDefault(_key, CooldownKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetInt(CooldownKey, out _Cooldown);
		}
		
		public void Reset_CostLvl1()
		{
			GDEDataManager.ResetToDefault(_key, CostLvl1Key);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetInt(CostLvl1Key, out _CostLvl1);
		}
		
		public void Reset_ValueLvl1()
		{
			GDEDataManager.ResetToDefault(_key, ValueLvl1Key);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetFloat(ValueLvl1Key, out _ValueLvl1);
		}
		
		public void Reset_ValueLvl2()
		{
			GDEDataManager.ResetToDefault(_key, ValueLvl2Key);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetFloat(ValueLvl2Key, out _ValueLvl2);
		}
		
		public void Reset_ValueLvl3()
		{
			GDEDataManager.ResetToDefault(_key, ValueLvl3Key);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetFloat(ValueLvl3Key, out _ValueLvl3);
		}
		
		public void Reset_ValueLvl4()
		{
			GDEDataManager.ResetToDefault(_key, ValueLvl4Key);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetFloat(ValueLvl4Key, out _ValueLvl4);
		}
		
		public void Reset_ValueLvl5()
		{
			GDEDataManager.ResetToDefault(_key, ValueLvl5Key);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetFloat(ValueLvl5Key, out _ValueLvl5);
		}
		
		public void Reset_Name()
		{
			GDEDataManager.ResetToDefault(_key, NameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(NameKey, out _Name);
		}
		
		public void Reset_Description()
		{
			GDEDataManager.ResetToDefault(_key, DescriptionKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(DescriptionKey, out _Description);
		}
		
		public void Reset_Lang_Name()
		{
			GDEDataManager.ResetToDefault(_key, Lang_NameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(Lang_NameKey, out _Lang_Name);
		}
		
		/// <summary>
		/// Restores all sixteen keys, in an order unlike the declaration order, and then reloads
		/// every field at once through LoadFromDict instead of calling the single-field resets one
		/// by one.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, MaxLevelKey);
			GDEDataManager.ResetToDefault(_key, CostLvl2Key);
			GDEDataManager.ResetToDefault(_key, CostLvl3Key);
			GDEDataManager.ResetToDefault(_key, CostLvl4Key);
			GDEDataManager.ResetToDefault(_key, CostLvl5Key);
			GDEDataManager.ResetToDefault(_key, ValueLvl1Key);
			GDEDataManager.ResetToDefault(_key, ValueLvl2Key);
			GDEDataManager.ResetToDefault(_key, ValueLvl3Key);
			GDEDataManager.ResetToDefault(_key, ValueLvl4Key);
			GDEDataManager.ResetToDefault(_key, ValueLvl5Key);
			GDEDataManager.ResetToDefault(_key, CooldownKey);
			GDEDataManager.ResetToDefault(_key, NameKey);
			GDEDataManager.ResetToDefault(_key, DescriptionKey);
			GDEDataManager.ResetToDefault(_key, TimeBasedKey);
			GDEDataManager.ResetToDefault(_key, CostLvl1Key);
			GDEDataManager.ResetToDefault(_key, Lang_NameKey);
	
	        // If Get leaves data null, LoadFromDict falls back to LoadFromSavedData alone.
	        // Otherwise it repeats the full dict-then-saved-data pass.
	        Dictionary<string, object> data;
	        GDEDataManager.Get(_key, out data);
	        LoadFromDict(_key, data);
		}
		
		#endregion
	}
	
	#endregion
}
