/*
 * Keeps a ten-place table of name and score pairs, all held as strings, and mirrors each one
 * through GDEDataManager under a key made of the record key, an underscore and the field key. Each
 * setter writes only when the new value differs from the cached one. LoadFromDict fills the cache
 * from a dictionary and then calls LoadFromSavedData, which passes each cached value to
 * GDEDataManager.GetString as its second argument. Each reset method calls ResetToDefault for its
 * field, fetches the record's dictionary again and rereads that field; ResetAll does this for
 * every field and then reloads.
 */
using System; // DateTime
using System.Collections.Generic; // Dictionary<>
using GameDataEditor;

namespace GameDataEditor
{
	/// <summary>
	/// The class holds twenty cached values, each paired with a static field key. Ranks run from 1
	/// to 10, and nothing in this class moves entries between ranks.
	/// </summary>
	public class GDERankingData : IGDEData
	{
		/// <summary>
		/// Leaves the key empty until a load sets it. A setter called before then composes keys
		/// like "_rank1_name", with nothing in front of the underscore.
		/// </summary>
		public GDERankingData()
		{
			_key = string.Empty;
		}

		/// <summary>
		/// Stores only the key. The cached string fields stay null until a load runs, so every
		/// getter returns null until then.
		/// </summary>
		public GDERankingData(string key)
		{
			_key = key;
		}

		/// <summary>
		/// Each field key string is used three ways: as the dictionary key in LoadFromDict, as the
		/// suffix of the composed key, and as the name passed to ResetToDefault. Renaming one
		/// changes all three lookups.
		/// </summary>
		string _rank1_name;
		static string rank1_nameKey = "rank1_name";
		/// <summary>
		/// Scores are kept as text, so nothing here parses or orders them. "100" and "0100" count
		/// as different values in the setter's comparison.
		/// </summary>
		string _rank1_score;
		static string rank1_scoreKey = "rank1_score";
		string _rank2_name;
		static string rank2_nameKey = "rank2_name";
		string _rank2_score;
		static string rank2_scoreKey = "rank2_score";
		string _rank3_name;
		static string rank3_nameKey = "rank3_name";
		string _rank3_score;
		static string rank3_scoreKey = "rank3_score";
		string _rank4_name;
		static string rank4_nameKey = "rank4_name";
		string _rank4_score;
		static string rank4_scoreKey = "rank4_score";
		string _rank5_name;
		static string rank5_nameKey = "rank5_name";
		string _rank5_score;
		static string rank5_scoreKey = "rank5_score";
		string _rank6_name;
		static string rank6_nameKey = "rank6_name";
		string _rank6_score;
		static string rank6_scoreKey = "rank6_score";
		string _rank7_name;
		static string rank7_nameKey = "rank7_name";
		string _rank7_score;
		static string rank7_scoreKey = "rank7_score";
		string _rank8_name;
		static string rank8_nameKey = "rank8_name";
		string _rank8_score;
		static string rank8_scoreKey = "rank8_score";
		string _rank9_name;
		static string rank9_nameKey = "rank9_name";
		string _rank9_score;
		static string rank9_scoreKey = "rank9_score";
		string _rank10_name;
		static string rank10_nameKey = "rank10_name";
		string _rank10_score;
		static string rank10_scoreKey = "rank10_score";

		/// <summary>
		/// Every rank property has this shape: the getter returns the cached string, and the setter
		/// updates the cache and calls GDEDataManager together.
		/// </summary>
		public string rank1_name
		{
			get
			{
				return _rank1_name;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string skips the
				// write. Assigning null over a non-null value counts as a change and is passed on
				// to SetString.
				if(_rank1_name != value)
				{
					_rank1_name = value;
					// With record key "board" this writes under "board_rank1_name".
					GDEDataManager.SetString(_key + "_" + rank1_nameKey, _rank1_name);
				}
			}
		}

		public string rank1_score
		{
			get
			{
				return _rank1_score;
			}
			set
			{
				if(_rank1_score != value)
				{
					_rank1_score = value;
					// The cache is updated before the call, so SetString receives the new score
					// text under "board_rank1_score" for record "board".
					GDEDataManager.SetString(_key + "_" + rank1_scoreKey, _rank1_score);
				}
			}
		}

		public string rank2_name
		{
			get
			{
				return _rank2_name;
			}
			set
			{
				if(_rank2_name != value)
				{
					_rank2_name = value;
					// Rank 2 uses the key "<record key>_rank2_name", for example
					// "board_rank2_name".
					GDEDataManager.SetString(_key + "_" + rank2_nameKey, _rank2_name);
				}
			}
		}

		public string rank2_score
		{
			get
			{
				return _rank2_score;
			}
			set
			{
				if(_rank2_score != value)
				{
					_rank2_score = value;
					GDEDataManager.SetString(_key + "_" + rank2_scoreKey, _rank2_score);
				}
			}
		}

		public string rank3_name
		{
			get
			{
				return _rank3_name;
			}
			set
			{
				if(_rank3_name != value)
				{
					_rank3_name = value;
					// A slot's name and score have separate properties, so setting both makes two
					// SetString calls.
					GDEDataManager.SetString(_key + "_" + rank3_nameKey, _rank3_name);
				}
			}
		}

		public string rank3_score
		{
			get
			{
				return _rank3_score;
			}
			set
			{
				if(_rank3_score != value)
				{
					_rank3_score = value;
					GDEDataManager.SetString(_key + "_" + rank3_scoreKey, _rank3_score);
				}
			}
		}

		public string rank4_name
		{
			get
			{
				return _rank4_name;
			}
			set
			{
				if(_rank4_name != value)
				{
					_rank4_name = value;
					GDEDataManager.SetString(_key + "_" + rank4_nameKey, _rank4_name);
				}
			}
		}

		public string rank4_score
		{
			get
			{
				return _rank4_score;
			}
			set
			{
				if(_rank4_score != value)
				{
					_rank4_score = value;
					GDEDataManager.SetString(_key + "_" + rank4_scoreKey, _rank4_score);
				}
			}
		}

		public string rank5_name
		{
			get
			{
				return _rank5_name;
			}
			set
			{
				if(_rank5_name != value)
				{
					_rank5_name = value;
					GDEDataManager.SetString(_key + "_" + rank5_nameKey, _rank5_name);
				}
			}
		}

		public string rank5_score
		{
			get
			{
				return _rank5_score;
			}
			set
			{
				if(_rank5_score != value)
				{
					_rank5_score = value;
					GDEDataManager.SetString(_key + "_" + rank5_scoreKey, _rank5_score);
				}
			}
		}

		public string rank6_name
		{
			get
			{
				return _rank6_name;
			}
			set
			{
				if(_rank6_name != value)
				{
					_rank6_name = value;
					GDEDataManager.SetString(_key + "_" + rank6_nameKey, _rank6_name);
				}
			}
		}

		public string rank6_score
		{
			get
			{
				return _rank6_score;
			}
			set
			{
				if(_rank6_score != value)
				{
					_rank6_score = value;
					GDEDataManager.SetString(_key + "_" + rank6_scoreKey, _rank6_score);
				}
			}
		}

		public string rank7_name
		{
			get
			{
				return _rank7_name;
			}
			set
			{
				if(_rank7_name != value)
				{
					_rank7_name = value;
					// For rank 7 under record "board" the composed key is "board_rank7_name".
					GDEDataManager.SetString(_key + "_" + rank7_nameKey, _rank7_name);
				}
			}
		}

		public string rank7_score
		{
			get
			{
				return _rank7_score;
			}
			set
			{
				if(_rank7_score != value)
				{
					_rank7_score = value;
					GDEDataManager.SetString(_key + "_" + rank7_scoreKey, _rank7_score);
				}
			}
		}

		public string rank8_name
		{
			get
			{
				return _rank8_name;
			}
			set
			{
				if(_rank8_name != value)
				{
					_rank8_name = value;
					GDEDataManager.SetString(_key + "_" + rank8_nameKey, _rank8_name);
				}
			}
		}

		public string rank8_score
		{
			get
			{
				return _rank8_score;
			}
			set
			{
				if(_rank8_score != value)
				{
					_rank8_score = value;
					GDEDataManager.SetString(_key + "_" + rank8_scoreKey, _rank8_score);
				}
			}
		}

		public string rank9_name
		{
			get
			{
				return _rank9_name;
			}
			set
			{
				if(_rank9_name != value)
				{
					_rank9_name = value;
					GDEDataManager.SetString(_key + "_" + rank9_nameKey, _rank9_name);
				}
			}
		}

		public string rank9_score
		{
			get
			{
				return _rank9_score;
			}
			set
			{
				if(_rank9_score != value)
				{
					_rank9_score = value;
					GDEDataManager.SetString(_key + "_" + rank9_scoreKey, _rank9_score);
				}
			}
		}

		public string rank10_name
		{
			get
			{
				return _rank10_name;
			}
			set
			{
				if(_rank10_name != value)
				{
					_rank10_name = value;
					// Setting the last slot touches only its own key. To put in a new leader,
					// assign each affected rank in turn, because no slot shifts on its own.
					GDEDataManager.SetString(_key + "_" + rank10_nameKey, _rank10_name);
				}
			}
		}

		public string rank10_score
		{
			get
			{
				return _rank10_score;
			}
			set
			{
				if(_rank10_score != value)
				{
					_rank10_score = value;
					GDEDataManager.SetString(_key + "_" + rank10_scoreKey, _rank10_score);
				}
			}
		}

		/// <summary>
		/// Sets the key first, because both branches build composed keys from it.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string, object> dict)
		{
			_key = dataKey;
			// With no dictionary, only saved data is read. The second arguments passed to
			// GetString are whatever the fields already held.
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
			}
			else
			{
				// Reads every slot by its field key before saved data is read. Each read fills a
				// different field, so the order among these twenty reads does not affect the
				// result.
				dict.TryGetString(rank1_nameKey, out _rank1_name);
				dict.TryGetString(rank1_scoreKey, out _rank1_score);
				dict.TryGetString(rank2_nameKey, out _rank2_name);
				dict.TryGetString(rank2_scoreKey, out _rank2_score);
				dict.TryGetString(rank3_nameKey, out _rank3_name);
				dict.TryGetString(rank3_scoreKey, out _rank3_score);
				dict.TryGetString(rank4_nameKey, out _rank4_name);
				dict.TryGetString(rank4_scoreKey, out _rank4_score);
				dict.TryGetString(rank5_nameKey, out _rank5_name);
				dict.TryGetString(rank5_scoreKey, out _rank5_score);
				dict.TryGetString(rank6_nameKey, out _rank6_name);
				dict.TryGetString(rank6_scoreKey, out _rank6_score);
				dict.TryGetString(rank7_nameKey, out _rank7_name);
				dict.TryGetString(rank7_scoreKey, out _rank7_score);
				dict.TryGetString(rank8_nameKey, out _rank8_name);
				dict.TryGetString(rank8_scoreKey, out _rank8_score);
				dict.TryGetString(rank9_nameKey, out _rank9_name);
				dict.TryGetString(rank9_scoreKey, out _rank9_score);
				dict.TryGetString(rank10_nameKey, out _rank10_name);
				dict.TryGetString(rank10_scoreKey, out _rank10_score);

				// Called after the dictionary reads, so each dictionary value becomes the second
				// argument passed to GetString.
				LoadFromSavedData(dataKey);
			}
		}

		/// <summary>
		/// Can be called on its own to refresh the cache for a given key. It also overwrites the
		/// stored key.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;
			// The current field value is passed as the second argument. The field ends up holding
			// whatever GetString returns for "<key>_rank1_name" given that value.
			_rank1_name = GDEDataManager.GetString(_key + "_" + rank1_nameKey, _rank1_name);

			_rank1_score = GDEDataManager.GetString(_key + "_" + rank1_scoreKey, _rank1_score);

			_rank2_name = GDEDataManager.GetString(_key + "_" + rank2_nameKey, _rank2_name);

			_rank2_score = GDEDataManager.GetString(_key + "_" + rank2_scoreKey, _rank2_score);

			_rank3_name = GDEDataManager.GetString(_key + "_" + rank3_nameKey, _rank3_name);

			_rank3_score = GDEDataManager.GetString(_key + "_" + rank3_scoreKey, _rank3_score);

			_rank4_name = GDEDataManager.GetString(_key + "_" + rank4_nameKey, _rank4_name);

			_rank4_score = GDEDataManager.GetString(_key + "_" + rank4_scoreKey, _rank4_score);

			_rank5_name = GDEDataManager.GetString(_key + "_" + rank5_nameKey, _rank5_name);

			_rank5_score = GDEDataManager.GetString(_key + "_" + rank5_scoreKey, _rank5_score);

			_rank6_name = GDEDataManager.GetString(_key + "_" + rank6_nameKey, _rank6_name);

			_rank6_score = GDEDataManager.GetString(_key + "_" + rank6_scoreKey, _rank6_score);

			_rank7_name = GDEDataManager.GetString(_key + "_" + rank7_nameKey, _rank7_name);

			_rank7_score = GDEDataManager.GetString(_key + "_" + rank7_scoreKey, _rank7_score);

			_rank8_name = GDEDataManager.GetString(_key + "_" + rank8_nameKey, _rank8_name);

			_rank8_score = GDEDataManager.GetString(_key + "_" + rank8_scoreKey, _rank8_score);

			_rank9_name = GDEDataManager.GetString(_key + "_" + rank9_nameKey, _rank9_name);

			_rank9_score = GDEDataManager.GetString(_key + "_" + rank9_scoreKey, _rank9_score);

			_rank10_name = GDEDataManager.GetString(_key + "_" + rank10_nameKey, _rank10_name);

			// This is the last read: the rank 10 score comes from "<key>_rank10_score", for
			// example "board_rank10_score".
			_rank10_score = GDEDataManager.GetString(_key + "_" + rank10_scoreKey, _rank10_score);

		}

		/// <summary>
		/// Resets a single slot and leaves the other nineteen cached values as they are.
		/// </summary>
		public void Reset_rank1_name()
		{
			// ResetToDefault runs first, so the dictionary fetched next reflects it.
			GDEDataManager.ResetToDefault(_key, rank1_nameKey);

			Dictionary<string,object> dict;
			// Fetches the dictionary by the plain record key, not the composed one, and then reads
			// only this field from it.
			GDEDataManager.Get(_key, out dict);
			// Unlike LoadFromDict, this does not call LoadFromSavedData afterwards, so the field
			// takes the dictionary value directly.
			dict.TryGetString(rank1_nameKey, out _rank1_name);
		}

		public void Reset_rank1_score()
		{
			GDEDataManager.ResetToDefault(_key, rank1_scoreKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			// This is the score counterpart of the name reset: the same three steps, using
			// rank1_scoreKey.
			dict.TryGetString(rank1_scoreKey, out _rank1_score);
		}

		public void Reset_rank2_name()
		{
			GDEDataManager.ResetToDefault(_key, rank2_nameKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank2_nameKey, out _rank2_name);
		}

		public void Reset_rank2_score()
		{
			GDEDataManager.ResetToDefault(_key, rank2_scoreKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank2_scoreKey, out _rank2_score);
		}

		public void Reset_rank3_name()
		{
			GDEDataManager.ResetToDefault(_key, rank3_nameKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank3_nameKey, out _rank3_name);
		}

		public void Reset_rank3_score()
		{
			GDEDataManager.ResetToDefault(_key, rank3_scoreKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank3_scoreKey, out _rank3_score);
		}

		public void Reset_rank4_name()
		{
			GDEDataManager.ResetToDefault(_key, rank4_nameKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank4_nameKey, out _rank4_name);
		}

		public void Reset_rank4_score()
		{
			GDEDataManager.ResetToDefault(_key, rank4_scoreKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank4_scoreKey, out _rank4_score);
		}

		public void Reset_rank5_name()
		{
			GDEDataManager.ResetToDefault(_key, rank5_nameKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank5_nameKey, out _rank5_name);
		}

		public void Reset_rank5_score()
		{
			GDEDataManager.ResetToDefault(_key, rank5_scoreKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			// Rank 5 follows the same order: reset, fetch, then read.
			dict.TryGetString(rank5_scoreKey, out _rank5_score);
		}

		public void Reset_rank6_name()
		{
			GDEDataManager.ResetToDefault(_key, rank6_nameKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank6_nameKey, out _rank6_name);
		}

		public void Reset_rank6_score()
		{
			GDEDataManager.ResetToDefault(_key, rank6_scoreKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank6_scoreKey, out _rank6_score);
		}

		public void Reset_rank7_name()
		{
			GDEDataManager.ResetToDefault(_key, rank7_nameKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank7_nameKey, out _rank7_name);
		}

		public void Reset_rank7_score()
		{
			GDEDataManager.ResetToDefault(_key, rank7_scoreKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank7_scoreKey, out _rank7_score);
		}

		public void Reset_rank8_name()
		{
			GDEDataManager.ResetToDefault(_key, rank8_nameKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank8_nameKey, out _rank8_name);
		}

		public void Reset_rank8_score()
		{
			GDEDataManager.ResetToDefault(_key, rank8_scoreKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank8_scoreKey, out _rank8_score);
		}

		public void Reset_rank9_name()
		{
			GDEDataManager.ResetToDefault(_key, rank9_nameKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank9_nameKey, out _rank9_name);
		}

		public void Reset_rank9_score()
		{
			GDEDataManager.ResetToDefault(_key, rank9_scoreKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank9_scoreKey, out _rank9_score);
		}

		public void Reset_rank10_name()
		{
			GDEDataManager.ResetToDefault(_key, rank10_nameKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(rank10_nameKey, out _rank10_name);
		}

		public void Reset_rank10_score()
		{
			GDEDataManager.ResetToDefault(_key, rank10_scoreKey);

			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			// This is the last of the per-field resets. Each one keeps the reset, fetch, read
			// order, so the read sees the reset value.
			dict.TryGetString(rank10_scoreKey, out _rank10_score);
		}

		/// <summary>
		/// Calls ResetToDefault for all twenty fields, then reloads the cache in one pass instead
		/// of fetching the dictionary twenty times.
		/// </summary>
		public void ResetAll()
		{
			// All resets run before the single fetch below. Moving the fetch above them would
			// reload values from before the reset.
			GDEDataManager.ResetToDefault(_key, rank1_nameKey);
			GDEDataManager.ResetToDefault(_key, rank1_scoreKey);
			GDEDataManager.ResetToDefault(_key, rank2_nameKey);
			GDEDataManager.ResetToDefault(_key, rank2_scoreKey);
			GDEDataManager.ResetToDefault(_key, rank3_nameKey);
			GDEDataManager.ResetToDefault(_key, rank3_scoreKey);
			GDEDataManager.ResetToDefault(_key, rank4_nameKey);
			GDEDataManager.ResetToDefault(_key, rank4_scoreKey);
			GDEDataManager.ResetToDefault(_key, rank5_nameKey);
			GDEDataManager.ResetToDefault(_key, rank5_scoreKey);
			GDEDataManager.ResetToDefault(_key, rank6_nameKey);
			GDEDataManager.ResetToDefault(_key, rank6_scoreKey);
			GDEDataManager.ResetToDefault(_key, rank7_nameKey);
			GDEDataManager.ResetToDefault(_key, rank7_scoreKey);
			GDEDataManager.ResetToDefault(_key, rank8_nameKey);
			GDEDataManager.ResetToDefault(_key, rank8_scoreKey);
			GDEDataManager.ResetToDefault(_key, rank9_nameKey);
			GDEDataManager.ResetToDefault(_key, rank9_scoreKey);
			GDEDataManager.ResetToDefault(_key, rank10_nameKey);
			// Every field key appears once in this list. A new slot needs a line here as well as
			// in LoadFromDict and LoadFromSavedData.
			GDEDataManager.ResetToDefault(_key, rank10_scoreKey);
			Dictionary<string,object> dict;
			GDEDataManager.Get(_key, out dict);
			// Reloads through LoadFromDict, so unlike the single-field resets, the reloaded values
			// then go through LoadFromSavedData as second arguments.
			LoadFromDict(_key, dict);
		}
	}
}
