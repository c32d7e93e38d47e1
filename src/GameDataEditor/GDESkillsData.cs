/*
 * Groups four skill slots into one object whose properties refer to GDESkillData instances rather
 * than plain values. For each slot, the dictionary given to LoadFromDict holds the key of a skill
 * record, which is resolved to an instance through GDEDataManager.DataDictionary.
 * LoadFromSavedData then asks GDEDataManager for a custom value under this object's own _key plus
 * the slot name. Setters store the referenced record with SetCustom. Resetting a slot restores and
 * re-resolves the reference, then calls ResetAll on the referenced skill so that its own values
 * are reset too.
 */
namespace GameDataEditor
{
	using System.Collections.Generic;
	using UnityEngine;
	
	#region Data Class
	
	public class GDESkillsData :
		IGDEData
	{
		#region Keys
		
		private static string Skill2Key = "Skill2";
		private static string Skill1Key = "Skill1";
		private static string Skill3Key = "Skill3";
		private static string Skill4Key = "Skill4";
		
		#endregion
		
		#region Members
		
		private GDESkillData _Skill2;
		public GDESkillData Skill2
		{
			get { return _Skill2; }
			set
			{
				// SetCustom is called only when the assigned object differs from the current one.
				// Changing a value inside the referenced skill goes through that skill's own
				// setters, not through this one.
				if(_Skill2 != value)
				{
					_Skill2 = value;
					GDEDataManager.SetCustom<GDESkillData>( _key + "_" + Skill2Key, _Skill2);
				}
			}
		}
		
		private GDESkillData _Skill1;
		public GDESkillData Skill1
		{
			get { return _Skill1; }
			set
			{
				if(_Skill1 != value)
				{
					_Skill1 = value;
					GDEDataManager.SetCustom<GDESkillData>( _key + "_" + Skill1Key, _Skill1);
				}
			}
		}
		
		private GDESkillData _Skill3;
		public GDESkillData Skill3
		{
			get { return _Skill3; }
			set
			{
				if(_Skill3 != value)
				{
					_Skill3 = value;
					GDEDataManager.SetCustom<GDESkillData>( _key + "_" + Skill3Key, _Skill3);
				}
			}
		}
		
		private GDESkillData _Skill4;
		public GDESkillData Skill4
		{
			get { return _Skill4; }
			set
			{
				if(_Skill4 != value)
				{
					_Skill4 = value;
					GDEDataManager.SetCustom<GDESkillData>( _key + "_" + Skill4Key, _Skill4);
				}
			}
		}
		
		#endregion
		
		#region Constructors
		
		public GDESkillsData()
		{
			_key = string.Empty;
		}
		
		public GDESkillsData(string key)
		{
			_key = key;
		}
		
		#endregion
		
		#region Load/Init Methods
		
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}
			
			// This is a two-step lookup. The string under Skill2Key names another record, and
			// TryGetCustom on DataDictionary turns that name into the GDESkillData instance stored
			// in _Skill2.
			string skill2Key;
			dict.TryGetString(Skill2Key, out skill2Key);
			GDEDataManager.DataDictionary.TryGetCustom(skill2Key, out _Skill2);
			string skill1Key;
			dict.TryGetString(Skill1Key, out skill1Key);
			GDEDataManager.DataDictionary.TryGetCustom(skill1Key, out _Skill1);
			string skill3Key;
			dict.TryGetString(Skill3Key, out skill3Key);
			GDEDataManager.DataDictionary.TryGetCustom(skill3Key, out _Skill3);
			string skill4Key;
			dict.TryGetString(Skill4Key, out skill4Key);
			GDEDataManager.DataDictionary.TryGetCustom(skill4Key, out _Skill4);
			LoadFromSavedData(dataKey);
		}
		
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			// Each slot's current instance, the one just resolved from the dictionary when called
			// from LoadFromDict, is passed as the second argument to GetCustom.
			_Skill2 = GDEDataManager.GetCustom<GDESkillData>( _key + "_" + Skill2Key, _Skill2);
			_Skill1 = GDEDataManager.GetCustom<GDESkillData>( _key + "_" + Skill1Key, _Skill1);
			_Skill3 = GDEDataManager.GetCustom<GDESkillData>( _key + "_" + Skill3Key, _Skill3);
			_Skill4 = GDEDataManager.GetCustom<GDESkillData>( _key + "_" + Skill4Key, _Skill4);
		}
		
		#endregion
		
		#region Save Methods
	
		#endregion
		
		#region Reset Methods
		
		/// <summary>
		/// Restores the slot key, re-resolves the reference from the refreshed dictionary, and
		/// passes it to GetCustom. The result is assigned through the property, so SetCustom runs
		/// only if GetCustom returns a different instance than the one just resolved.
		/// </summary>
		public void Reset_Skill2()
		{
			GDEDataManager.ResetToDefault(_key, Skill2Key);
			Dictionary<string, object> garbage;
			GDEDataManager.Get(_key, out garbage);
			
			string skill2Key;
			garbage.TryGetString(Skill2Key, out skill2Key);
			GDEDataManager.DataDictionary.TryGetCustom(skill2Key, out _Skill2);
			Skill2 = GDEDataManager.GetCustom<GDESkillData>( _key + "_" + Skill2Key, _Skill2);
			// Resets the referenced skill's own sixteen values, not just the link to it. The
			// instance is shared by reference, so every holder of it sees the reset.
			Skill2.ResetAll();
		}
		
		public void Reset_Skill1()
		{
			GDEDataManager.ResetToDefault(_key, Skill1Key);
			Dictionary<string, object> garbage;
			GDEDataManager.Get(_key, out garbage);
			
			string skill1Key;
			garbage.TryGetString(Skill1Key, out skill1Key);
			GDEDataManager.DataDictionary.TryGetCustom(skill1Key, out _Skill1);
			Skill1 = GDEDataManager.GetCustom<GDESkillData>( _key + "_" + Skill1Key, _Skill1);
			Skill1.ResetAll();
		}
		
		public void Reset_Skill3()
		{
			GDEDataManager.ResetToDefault(_key, Skill3Key);
			Dictionary<string, object> garbage;
			GDEDataManager.Get(_key, out garbage);
			
			string skill3Key;
			garbage.TryGetString(Skill3Key, out skill3Key);
			GDEDataManager.DataDictionary.TryGetCustom(skill3Key, out _Skill3);
			Skill3 = GDEDataManager.GetCustom<GDESkillData>( _key + "_" + Skill3Key, _Skill3);
			Skill3.ResetAll();
		}
		
		public void Reset_Skill4()
		{
			GDEDataManager.ResetToDefault(_key, Skill4Key);
			Dictionary<string, object> garbage;
			GDEDataManager.Get(_key, out garbage);
			
			string skill4Key;
			garbage.TryGetString(Skill4Key, out skill4Key);
			GDEDataManager.DataDictionary.TryGetCustom(skill4Key, out _Skill4);
			Skill4 = GDEDataManager.GetCustom<GDESkillData>( _key + "_" + Skill4Key, _Skill4);
			Skill4.ResetAll();
		}
		
		/// <summary>
		/// Restores the four slot keys; each Reset_Skill call then restores its key again, reloads
		/// the reference and resets that skill's values. The final LoadFromDict re-resolves all
		/// four references from the refreshed dictionary.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, Skill2Key);
			GDEDataManager.ResetToDefault(_key, Skill1Key);
			GDEDataManager.ResetToDefault(_key, Skill3Key);
			GDEDataManager.ResetToDefault(_key, Skill4Key);
			Reset_Skill2();
			Reset_Skill1();
			Reset_Skill3();
			Reset_Skill4();
	
	        Dictionary<string, object> data;
	        GDEDataManager.Get(_key, out data);
	        LoadFromDict(_key, data);
		}
		
		#endregion
	}
	
	#endregion
}
