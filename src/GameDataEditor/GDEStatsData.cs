/*
 * Holds one stat record's thirteen values for a row named by _key: MaxLevel, five int costs, five
 * float values, a Name and a Description. LoadFromDict takes values from a row dictionary, then
 * re-reads them from GDEDataManager's int, float and string stores under "<key>_<field>". Each
 * setter writes a changed value back to the matching store. The Reset_ methods restore the store
 * default and refresh only the backing field. GDEStatPerksData holds eight of these and calls
 * ResetAll on each when resetting.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// Unlike GDEStatPerksData, every field here is a plain value read straight from the row, so no
    /// second lookup is needed.
    /// </summary>
    public class GDEStatsData:IGDEData
	{
		/// <summary>
		/// Leaves _key empty, so saves made before a load would use names like "_MaxLevel".
		/// </summary>
		public GDEStatsData()
		{
            _key = string.Empty;
		}
		
        /// <summary>
        /// Sets only the key; numbers stay 0 and strings null until a load runs.
        /// </summary>
        public GDEStatsData(string key)
        {
            _key = key;
        }
		
        /// <summary>
        /// Field names within the row, also the suffix of the saved-data key; changing one moves
        /// where values are saved and read.
        /// </summary>
        private static string MaxLevelKey = "MaxLevel";
        private static string CostLvl1Key = "CostLvl1";
        private static string CostLvl2Key = "CostLvl2";
        private static string CostLvl3Key = "CostLvl3";
        private static string CostLvl4Key = "CostLvl4";
        private static string CostLvl5Key = "CostLvl5";
        private static string ValueLvl1Key = "ValueLvl1";
        private static string ValueLvl2Key = "ValueLvl2";
        private static string ValueLvl3Key = "ValueLvl3";
        private static string ValueLvl4Key = "ValueLvl4";
        private static string ValueLvl5Key = "ValueLvl5";
        private static string NameKey = "Name";
        private static string DescriptionKey = "Description";

        private int _MaxLevel;
        public  int  MaxLevel
        {
            get
            {
                return _MaxLevel;
            }
            set
            {
                // Ints compare by value, so setting the same number again skips the SetInt call.
                if (_MaxLevel != value)
                {
                    _MaxLevel = value;
                    // For key "Jump" this stores under "Jump_MaxLevel".
                    GDEDataManager.SetInt (_key+"_"+MaxLevelKey, _MaxLevel);
                }
            }
        }

        private int _CostLvl1;
        public  int  CostLvl1
        {
            get
            {
                return _CostLvl1;
            }
            set
            {
                if (_CostLvl1 != value)
                {
                    _CostLvl1 = value;
                    // Cost setters all save through SetInt and the Value setters use SetFloat,
                    // matching the store each load method reads from.
                    GDEDataManager.SetInt (_key+"_"+CostLvl1Key, _CostLvl1);
                }
            }
        }

        private int _CostLvl2;
        public  int  CostLvl2
        {
            get
            {
                return _CostLvl2;
            }
            set
            {
                if (_CostLvl2 != value)
                {
                    _CostLvl2 = value;
                    GDEDataManager.SetInt (_key+"_"+CostLvl2Key, _CostLvl2);
                }
            }
        }

        private int _CostLvl3;
        public  int  CostLvl3
        {
            get
            {
                return _CostLvl3;
            }
            set
            {
                if (_CostLvl3 != value)
                {
                    _CostLvl3 = value;
                    GDEDataManager.SetInt (_key+"_"+CostLvl3Key, _CostLvl3);
                }
            }
        }

        private int _CostLvl4;
        public  int  CostLvl4
        {
            get
            {
                return _CostLvl4;
            }
            set
            {
                if (_CostLvl4 != value)
                {
                    _CostLvl4 = value;
                    GDEDataManager.SetInt (_key+"_"+CostLvl4Key, _CostLvl4);
                }
            }
        }

        private int _CostLvl5;
        public  int  CostLvl5
        {
            get
            {
                return _CostLvl5;
            }
            set
            {
                if (_CostLvl5 != value)
                {
                    _CostLvl5 = value;
                    GDEDataManager.SetInt (_key+"_"+CostLvl5Key, _CostLvl5);
                }
            }
        }

        private float _ValueLvl1;
        public  float  ValueLvl1
        {
            get
            {
                return _ValueLvl1;
            }
            set
            {
                // Exact float comparison: assigning an equal float skips the save, while NaN never
                // equals itself, so assigning NaN saves every time.
                if (_ValueLvl1 != value)
                {
                    _ValueLvl1 = value;
                    GDEDataManager.SetFloat (_key+"_"+ValueLvl1Key, _ValueLvl1);
                }
            }
        }

        private float _ValueLvl2;
        public  float  ValueLvl2
        {
            get
            {
                return _ValueLvl2;
            }
            set
            {
                if (_ValueLvl2 != value)
                {
                    _ValueLvl2 = value;
                    GDEDataManager.SetFloat (_key+"_"+ValueLvl2Key, _ValueLvl2);
                }
            }
        }

        private float _ValueLvl3;
        public  float  ValueLvl3
        {
            get
            {
                return _ValueLvl3;
            }
            set
            {
                if (_ValueLvl3 != value)
                {
                    _ValueLvl3 = value;
                    GDEDataManager.SetFloat (_key+"_"+ValueLvl3Key, _ValueLvl3);
                }
            }
        }

        private float _ValueLvl4;
        public  float  ValueLvl4
        {
            get
            {
                return _ValueLvl4;
            }
            set
            {
                if (_ValueLvl4 != value)
                {
                    _ValueLvl4 = value;
                    GDEDataManager.SetFloat (_key+"_"+ValueLvl4Key, _ValueLvl4);
                }
            }
        }

        private float _ValueLvl5;
        public  float  ValueLvl5
        {
            get
            {
                return _ValueLvl5;
            }
            set
            {
                if (_ValueLvl5 != value)
                {
                    _ValueLvl5 = value;
                    GDEDataManager.SetFloat (_key+"_"+ValueLvl5Key, _ValueLvl5);
                }
            }
        }

        private string _Name;
        public  string  Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // String != compares contents, so an equal but separate string does not trigger a
                // save, while going from null to empty does.
                if (_Name != value)
                {
                    _Name = value;
                    GDEDataManager.SetString (_key+"_"+NameKey, _Name);
                }
            }
        }

        private string _Description;
        public  string  Description
        {
            get
            {
                return _Description;
            }
            set
            {
                if (_Description != value)
                {
                    _Description = value;
                    // Goes to the string store under "<key>_Description", alongside Name under
                    // "<key>_Name".
                    GDEDataManager.SetString (_key+"_"+DescriptionKey, _Description);
                }
            }
        }

        /// <summary>
        /// Copies each value out of dict, then runs LoadFromSavedData so saved values are read
        /// last; a null dict skips straight to the saved-data read.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            // TryGet writes straight into the backing fields, bypassing the setters, so loading
            // saves nothing.
            dict.TryGetInt(MaxLevelKey, out _MaxLevel);
            dict.TryGetInt(CostLvl1Key, out _CostLvl1);
            dict.TryGetInt(CostLvl2Key, out _CostLvl2);
            dict.TryGetInt(CostLvl3Key, out _CostLvl3);
            dict.TryGetInt(CostLvl4Key, out _CostLvl4);
            dict.TryGetInt(CostLvl5Key, out _CostLvl5);
            dict.TryGetFloat(ValueLvl1Key, out _ValueLvl1);
            dict.TryGetFloat(ValueLvl2Key, out _ValueLvl2);
            dict.TryGetFloat(ValueLvl3Key, out _ValueLvl3);
            dict.TryGetFloat(ValueLvl4Key, out _ValueLvl4);
            dict.TryGetFloat(ValueLvl5Key, out _ValueLvl5);
            dict.TryGetString(NameKey, out _Name);
            dict.TryGetString(DescriptionKey, out _Description);
            // Must stay after the thirteen TryGet calls, since each saved-data read receives the
            // field's dictionary value as its second argument.
            LoadFromSavedData(dataKey);
        }

        /// <summary>
        /// Reads each of the thirteen fields from the matching typed store, passing the current
        /// field value as the second argument, and also sets _key.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
            // E.g. dataKey "Jump" reads the int stored under "Jump_MaxLevel".
            _MaxLevel = GDEDataManager.GetInt(_key+"_"+MaxLevelKey, _MaxLevel);
            _CostLvl1 = GDEDataManager.GetInt(_key+"_"+CostLvl1Key, _CostLvl1);
            _CostLvl2 = GDEDataManager.GetInt(_key+"_"+CostLvl2Key, _CostLvl2);
            _CostLvl3 = GDEDataManager.GetInt(_key+"_"+CostLvl3Key, _CostLvl3);
            _CostLvl4 = GDEDataManager.GetInt(_key+"_"+CostLvl4Key, _CostLvl4);
            _CostLvl5 = GDEDataManager.GetInt(_key+"_"+CostLvl5Key, _CostLvl5);
            _ValueLvl1 = GDEDataManager.GetFloat(_key+"_"+ValueLvl1Key, _ValueLvl1);
            _ValueLvl2 = GDEDataManager.GetFloat(_key+"_"+ValueLvl2Key, _ValueLvl2);
            _ValueLvl3 = GDEDataManager.GetFloat(_key+"_"+ValueLvl3Key, _ValueLvl3);
            _ValueLvl4 = GDEDataManager.GetFloat(_key+"_"+ValueLvl4Key, _ValueLvl4);
            _ValueLvl5 = GDEDataManager.GetFloat(_key+"_"+ValueLvl5Key, _ValueLvl5);
            // Name and Description come from the string store.
            _Name = GDEDataManager.GetString(_key+"_"+NameKey, _Name);
            _Description = GDEDataManager.GetString(_key+"_"+DescriptionKey, _Description);
        }
        /// <summary>
        /// Restores the store default for MaxLevel, fetches the row again and copies the value into
        /// the backing field; no setter runs, so nothing is saved back.
        /// </summary>
        public void Reset_MaxLevel()
        {
            // Runs before Get so the fetched row already carries the default.
            GDEDataManager.ResetToDefault(_key, MaxLevelKey);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            // Unlike LoadFromDict, no saved-data read follows, so the field holds the row's value.
            _row.TryGetInt(MaxLevelKey, out _MaxLevel);
        }
        public void Reset_CostLvl1()
        {
            GDEDataManager.ResetToDefault(_key, CostLvl1Key);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            _row.TryGetInt(CostLvl1Key, out _CostLvl1);
        }
        public void Reset_CostLvl2()
        {
            GDEDataManager.ResetToDefault(_key, CostLvl2Key);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            _row.TryGetInt(CostLvl2Key, out _CostLvl2);
        }
        public void Reset_CostLvl3()
        {
            GDEDataManager.ResetToDefault(_key, CostLvl3Key);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            _row.TryGetInt(CostLvl3Key, out _CostLvl3);
        }
        public void Reset_CostLvl4()
        {
            GDEDataManager.ResetToDefault(_key, CostLvl4Key);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            _row.TryGetInt(CostLvl4Key, out _CostLvl4);
        }
        public void Reset_CostLvl5()
        {
            GDEDataManager.ResetToDefault(_key, CostLvl5Key);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            _row.TryGetInt(CostLvl5Key, out _CostLvl5);
        }
        /// <summary>
        /// Value resets read through TryGetFloat, matching the float type of their fields.
        /// </summary>
        public void Reset_ValueLvl1()
        {
            GDEDataManager.ResetToDefault(_key, ValueLvl1Key);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            _row.TryGetFloat(ValueLvl1Key, out _ValueLvl1);
        }
        public void Reset_ValueLvl2()
        {
            GDEDataManager.ResetToDefault(_key, ValueLvl2Key);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            _row.TryGetFloat(ValueLvl2Key, out _ValueLvl2);
        }
        public void Reset_ValueLvl3()
        {
            GDEDataManager.ResetToDefault(_key, ValueLvl3Key);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            _row.TryGetFloat(ValueLvl3Key, out _ValueLvl3);
        }
        public void Reset_ValueLvl4()
        {
            GDEDataManager.ResetToDefault(_key, ValueLvl4Key);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            _row.TryGetFloat(ValueLvl4Key, out _ValueLvl4);
        }
        public void Reset_ValueLvl5()
        {
            GDEDataManager.ResetToDefault(_key, ValueLvl5Key);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            _row.TryGetFloat(ValueLvl5Key, out _ValueLvl5);
        }
        /// <summary>
        /// Name and Description resets read through TryGetString.
        /// </summary>
        public void Reset_Name()
        {
            GDEDataManager.ResetToDefault(_key, NameKey);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            _row.TryGetString(NameKey, out _Name);
        }
        public void Reset_Description()
        {
            GDEDataManager.ResetToDefault(_key, DescriptionKey);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            // Last per-field reset; ResetAll does not call these but resets the same thirteen keys
            // itself.
            _row.TryGetString(DescriptionKey, out _Description);
        }

        /// <summary>
        /// Resets all thirteen keys of this row in the store, then rebuilds every field through
        /// LoadFromDict; GDEStatPerksData calls this on each nested record.
        /// </summary>
        public void ResetAll()
        {
            // Each of the thirteen field keys appears once in this list, so a new field needs its
            // own line here.
            GDEDataManager.ResetToDefault(_key, NameKey);
            GDEDataManager.ResetToDefault(_key, MaxLevelKey);
            GDEDataManager.ResetToDefault(_key, ValueLvl1Key);
            GDEDataManager.ResetToDefault(_key, ValueLvl2Key);
            GDEDataManager.ResetToDefault(_key, ValueLvl3Key);
            GDEDataManager.ResetToDefault(_key, ValueLvl4Key);
            GDEDataManager.ResetToDefault(_key, ValueLvl5Key);
            GDEDataManager.ResetToDefault(_key, DescriptionKey);
            GDEDataManager.ResetToDefault(_key, CostLvl1Key);
            GDEDataManager.ResetToDefault(_key, CostLvl2Key);
            GDEDataManager.ResetToDefault(_key, CostLvl3Key);
            GDEDataManager.ResetToDefault(_key, CostLvl4Key);
            GDEDataManager.ResetToDefault(_key, CostLvl5Key);
            Dictionary<string, object> _row;
            // Fetched only after all resets so the reload sees the defaults.
            GDEDataManager.Get(_key, out _row);

            // The reload goes through the same path as a first load, including the saved-data
            // read.
            LoadFromDict(_key, _row );
        }

    }
}
