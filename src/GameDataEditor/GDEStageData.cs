/*
 * Holds one stage record: an unlock flag, four integer meter counts named by difficulty, and a
 * name. Each value is mirrored into GDEDataManager under the inherited _key, an underscore and the
 * field's key string, so "stageA" gives "stageA_HardMeters". Setters write only when the value
 * changes. LoadFromDict reads the fields from a dictionary and then LoadFromSavedData reads them
 * again from GDEDataManager with those values as the second argument, so the two steps must stay
 * in that order. The Reset methods restore defaults in GDEDataManager and copy them back into the
 * backing fields.
 */
namespace GameDataEditor
{
	using System.Collections.Generic;
	using UnityEngine;
	
	#region Data Class
	
	public class GDEStageData :
		IGDEData
	{
		#region Keys
		
		/// <summary>
		/// Each key string is both the dictionary lookup name and the storage key suffix. Changing
		/// one moves where both dictionary values and stored values are found.
		/// </summary>
		private static string UnlockedKey = "Unlocked";
		private static string MediumMetersKey = "MediumMeters";
		private static string EasyMetersKey = "EasyMeters";
		private static string HardMetersKey = "HardMeters";
		private static string HellMetersKey = "HellMeters";
		private static string NameKey = "Name";
		
		#endregion
		
		#region Members
		
		private bool _Unlocked;
		public bool Unlocked
		{
			get { return _Unlocked; }
			set
			{
				// Setting the same value again does no store write, and setting the backing field
				// directly would change memory only.
				if(_Unlocked != value)
				{
					_Unlocked = value;
					GDEDataManager.SetBool( _key + "_" + UnlockedKey, _Unlocked);
				}
			}
		}
		
		private int _MediumMeters;
		public int MediumMeters
		{
			get { return _MediumMeters; }
			set
			{
				if(_MediumMeters != value)
				{
					_MediumMeters = value;
					GDEDataManager.SetInt( _key + "_" + MediumMetersKey, _MediumMeters);
				}
			}
		}
		
		private int _EasyMeters;
		public int EasyMeters
		{
			get { return _EasyMeters; }
			set
			{
				if(_EasyMeters != value)
				{
					_EasyMeters = value;
					GDEDataManager.SetInt( _key + "_" + EasyMetersKey, _EasyMeters);
				}
			}
		}
		
		private int _HardMeters;
		public int HardMeters
		{
			get { return _HardMeters; }
			set
			{
				if(_HardMeters != value)
				{
					_HardMeters = value;
					GDEDataManager.SetInt( _key + "_" + HardMetersKey, _HardMeters);
				}
			}
		}
		
		private int _HellMeters;
		public int HellMeters
		{
			get { return _HellMeters; }
			set
			{
				if(_HellMeters != value)
				{
					_HellMeters = value;
					GDEDataManager.SetInt( _key + "_" + HellMetersKey, _HellMeters);
				}
			}
		}
		
		private string _Name;
		public string Name
		{
			get { return _Name; }
			set
			{
				if(_Name != value)
				{
					_Name = value;
					GDEDataManager.SetString( _key + "_" + NameKey, _Name);
				}
			}
		}
		
		#endregion
		
		#region Constructors
		
		public GDEStageData()
		{
			_key = string.Empty;
		}
		
		public GDEStageData(string key)
		{
			_key = key;
		}
		
		#endregion
		
		#region Load/Init Methods
		
		/// <summary>
		/// A null dict skips straight to LoadFromSavedData, so the fields keep their previous
		/// contents as the values handed to GDEDataManager.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
			// These write into the backing fields directly, so loading bypasses the setters and
			// stores nothing.
			dict.TryGetBool(UnlockedKey, out _Unlocked);
			dict.TryGetInt(MediumMetersKey, out _MediumMeters);
			dict.TryGetInt(EasyMetersKey, out _EasyMeters);
			dict.TryGetInt(HardMetersKey, out _HardMeters);
			dict.TryGetInt(HellMetersKey, out _HellMeters);
			dict.TryGetString(NameKey, out _Name);
			LoadFromSavedData(dataKey);
		}
		
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			_Unlocked = GDEDataManager.GetBool( _key + "_" + UnlockedKey, _Unlocked);
			_MediumMeters = GDEDataManager.GetInt( _key + "_" + MediumMetersKey, _MediumMeters);
			_EasyMeters = GDEDataManager.GetInt( _key + "_" + EasyMetersKey, _EasyMeters);
			_HardMeters = GDEDataManager.GetInt( _key + "_" + HardMetersKey, _HardMeters);
			_HellMeters = GDEDataManager.GetInt( _key + "_" + HellMetersKey, _HellMeters);
			_Name = GDEDataManager.GetString( _key + "_" + NameKey, _Name);
		}
		
		#endregion
		
		#region Save Methods
	
		#endregion
		
		#region Reset Methods
		
		/// <summary>
		/// Restores this one key, fetches the record's dictionary by _key and copies the restored
		/// value into the backing field. Other fields are unchanged, and nothing is written back.
		/// </summary>
		public void Reset_Unlocked()
		{
			GDEDataManager.ResetToDefault(_key, UnlockedKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetBool(UnlockedKey, out _Unlocked);
		}
		
		public void Reset_MediumMeters()
		{
			GDEDataManager.ResetToDefault(_key, MediumMetersKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetInt(MediumMetersKey, out _MediumMeters);
		}
		
		public void Reset_EasyMeters()
		{
			GDEDataManager.ResetToDefault(_key, EasyMetersKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetInt(EasyMetersKey, out _EasyMeters);
		}
		
		public void Reset_HardMeters()
		{
			GDEDataManager.ResetToDefault(_key, HardMetersKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetInt(HardMetersKey, out _HardMeters);
		}
		
		public void Reset_HellMeters()
		{
			GDEDataManager.ResetToDefault(_key, HellMetersKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetInt(HellMetersKey, out _HellMeters);
		}
		
		public void Reset_Name()
		{
			GDEDataManager.ResetToDefault(_key, NameKey);
			Dictionary<string, object> data;
			GDEDataManager.Get(_key, out data);
			data.TryGetString(NameKey, out _Name);
		}
		
		/// <summary>
		/// Restores all six keys, then reloads every field with LoadFromDict, which repeats the
		/// dict pass followed by LoadFromSavedData; a null dictionary leaves only the saved-data
		/// pass.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, NameKey);
			GDEDataManager.ResetToDefault(_key, MediumMetersKey);
			GDEDataManager.ResetToDefault(_key, EasyMetersKey);
			GDEDataManager.ResetToDefault(_key, HardMetersKey);
			GDEDataManager.ResetToDefault(_key, HellMetersKey);
			GDEDataManager.ResetToDefault(_key, UnlockedKey);
	
	        Dictionary<string, object> data;
	        GDEDataManager.Get(_key, out data);
	        LoadFromDict(_key, data);
		}
		
		#endregion
	}
	
	#endregion
}
