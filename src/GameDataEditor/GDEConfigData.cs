/*
 * Keeps the game's configuration record, two integer counts, in step with GDEDataManager in the
 * same way as the character data: a default dictionary read first, saved values read over it, and
 * setters that write only on change. Saved keys are the item key, an underscore and the field
 * name, for example "Configuration_CharacterCount" for item "Configuration".
 */
using System; using System.Collections; using System.Collections.Generic;using GameDataEditor; using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// This is not an editable class.
	/// It defines what keys are saved
	/// and loaded from GDE.
	/// </summary>
	public class GDEConfigData : IGDEData
	{
		public GDEConfigData()
		{
			_key = string.Empty;
		}
		
		public GDEConfigData(string key)
		{
			_key = key;	
		}
		
		/// <summary>
		/// Written directly by the load and reset methods, which keeps those paths from calling
		/// SetInt.
		/// </summary>
		private int _AvailableCharacters;
		private int _CharacterCount;

		static string AvailableCharactersKey = "AvailableCharacters";
		static string CharacterCountKey = "CharacterCount";

		public int AvailableCharacters
		{
			get { 
				return _AvailableCharacters;  
			}	

			set { 
				if(_AvailableCharacters != value)
				{
					_AvailableCharacters = value;
					GDEDataManager.SetInt(_key + "_" + AvailableCharactersKey, _AvailableCharacters);
				}
				
			}
		}
		public int CharacterCount
		{
			get { 
				return _CharacterCount;  
			}	

			set { 
				if(_CharacterCount != value)
				{
					_CharacterCount = value;
					GDEDataManager.SetInt(_key + "_" + CharacterCountKey, _CharacterCount);
				}
				
			}
		}

		/// <summary>
		/// Dictionary values are read first and saved values second, so saved data overrides; a
		/// null dictionary skips straight to the saved-data pass.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
		{
			_key = dataKey;

			if(dict == null)
			{
				// Loads data from the most
				// up to date source
             	LoadFromSavedData(dataKey);
				return;
			}

			dict.TryGetInt(AvailableCharactersKey, out _AvailableCharacters);
			dict.TryGetInt(CharacterCountKey, out _CharacterCount);

			LoadFromSavedData(dataKey);
		}

		/// <summary>
		/// The current field values are passed as the second argument to GetInt alongside each
		/// saved key.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			
			_AvailableCharacters = GDEDataManager.GetInt(_key + "_" + AvailableCharactersKey, _AvailableCharacters);
			_CharacterCount = GDEDataManager.GetInt(_key + "_" + CharacterCountKey, _CharacterCount);
		}

		/// <summary>
		/// Restores the default in the store, then fetches the dictionary again and rereads only
		/// this field.
		/// </summary>
		public void Reset_AvailableCharacters()
		{
			GDEDataManager.ResetToDefault(_key, AvailableCharactersKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(AvailableCharactersKey, out _AvailableCharacters);
		}

		public void Reset_CharacterCount()
		{
			GDEDataManager.ResetToDefault(_key, CharacterCountKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(CharacterCountKey, out _CharacterCount);
		}
		/// <summary>
		/// Resets both entries and then reloads through LoadFromDict, which also reapplies any
		/// saved values still in the store.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, AvailableCharactersKey);
			GDEDataManager.ResetToDefault(_key, CharacterCountKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			LoadFromDict(_key, dict);
		}
	}
}
