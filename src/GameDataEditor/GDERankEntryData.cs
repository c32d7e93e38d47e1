/*
 * Holds one record with an integer score and a text name, and mirrors each field through
 * GDEDataManager under a composed key: the record key, an underscore, then the field key. Setters
 * write only when the value changes. Loading reads the dictionary first and then saved data. The
 * reset methods call ResetToDefault, fetch the record's dictionary again and reread the field from
 * it.
 */
using System; // DateTime
using System.Collections.Generic; // Dictionary<>
using GameDataEditor;

namespace GameDataEditor
{
	public class GDERankEntryData : IGDEData
	{
		public GDERankEntryData()
		{
			_key = string.Empty;
		}

		public GDERankEntryData(string key)
		{
			_key = key;
		}

		int _score;
		static string scoreKey = "score";
		string _name;
		static string nameKey = "name";

		public int score
		{
			get
			{
				return _score;
			}
			set
			{
				if(_score != value)
				{
					_score = value;
					// With record key "entry1" this writes under "entry1_score". The field is
					// updated first, so the value passed is the new one.
					GDEDataManager.SetInt(_key + "_" + scoreKey, _score);
				}
			}
		}

		public string name
		{
			get
			{
				return _name;
			}
			set
			{
				if(_name != value)
				{
					_name = value;
					GDEDataManager.SetString(_key + "_" + nameKey, _name);
				}
			}
		}

		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
			}
			else
			{
				// Dictionary values are read before LoadFromSavedData, so they are what GetInt and
				// GetString receive as their second argument.
				dict.TryGetInt(scoreKey, out _score);
				dict.TryGetString(nameKey, out _name);

				LoadFromSavedData(dataKey);
			}
		}

		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			_score = GDEDataManager.GetInt(_key + "_" + scoreKey, _score);

			_name = GDEDataManager.GetString(_key + "_" + nameKey, _name);

		}

		public void Reset_score()
		{
			GDEDataManager.ResetToDefault(_key, scoreKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(scoreKey, out _score);
		}

		public void Reset_name()
		{
			GDEDataManager.ResetToDefault(_key, nameKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(nameKey, out _name);
		}

		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, nameKey);
			GDEDataManager.ResetToDefault(_key, scoreKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			LoadFromDict(_key, dict);
		}
	}
}
