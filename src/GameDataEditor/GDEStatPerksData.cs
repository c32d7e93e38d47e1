/*
 * Holds eight nested stat records for one data row, named by _key, and keeps each in step with
 * GDEDataManager's saved store. LoadFromDict reads each field's reference string from the row and
 * resolves it to a GDEStatsData through GDEDataManager.DataDictionary. It then runs
 * LoadFromSavedData, so the read under "<key>_<field>" comes last. Setters write a changed
 * reference back under that same composite key. The Reset_ methods and ResetAll restore store
 * defaults, re-resolve the references and reset each nested record in turn.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>
    /// Each instance stands for one row; every saved name it uses is _key, an underscore and a
    /// field key.
    /// </summary>
    public class GDEStatPerksData:IGDEData
	{
		/// <summary>
		/// With this constructor _key is empty, so a setter would store under "_Acceleration" until
		/// a load assigns the real key.
		/// </summary>
		public GDEStatPerksData()
		{
            _key = string.Empty;
		}
		
        /// <summary>
        /// Sets only the key; the eight fields stay null until LoadFromDict or LoadFromSavedData
        /// fills them.
        /// </summary>
        public GDEStatPerksData(string key)
        {
            _key = key;
        }
		
        /// <summary>
        /// Field names inside a row; each also forms the suffix of the saved-data key, e.g. key
        /// "Perks" and AccelerationKey give "Perks_Acceleration".
        /// </summary>
        private static string AccelerationKey = "Acceleration";
        private static string RecoveryKey = "Recovery";
        private static string JumpStrengthKey = "JumpStrength";
        private static string SlideRecoveryKey = "SlideRecovery";
        private static string EnergySpawnRatioKey = "EnergySpawnRatio";
        private static string HelmetSpawnRatioKey = "HelmetSpawnRatio";
        private static string HeavyArmorSpawnRatioKey = "HeavyArmorSpawnRatio";
        private static string ShroomSpawnRatioKey = "ShroomSpawnRatio";

        /// <summary>
        /// Backing fields are written directly by the load paths, which skips the setter and so
        /// saves nothing.
        /// </summary>
        private GDEStatsData _Acceleration;
        public  GDEStatsData  Acceleration
        {
            get
            {
                return _Acceleration;
            }
            set
            {
                // GDEStatsData does not overload !=, so this compares references: assigning the
                // same object again saves nothing, while a different object with equal contents is
                // saved.
                if (_Acceleration != value)
                {
                    _Acceleration = value;
                    // Stores the object under "<key>_Acceleration", the same name
                    // LoadFromSavedData and Reset_Acceleration read back.
                    GDEDataManager.SetCustom (_key+"_"+AccelerationKey, _Acceleration);
                }
            }
        }

        private GDEStatsData _Recovery;
        public  GDEStatsData  Recovery
        {
            get
            {
                return _Recovery;
            }
            set
            {
                if (_Recovery != value)
                {
                    _Recovery = value;
                    // Same pattern as every other setter here: only a changed reference reaches
                    // SetCustom.
                    GDEDataManager.SetCustom (_key+"_"+RecoveryKey, _Recovery);
                }
            }
        }

        private GDEStatsData _JumpStrength;
        public  GDEStatsData  JumpStrength
        {
            get
            {
                return _JumpStrength;
            }
            set
            {
                if (_JumpStrength != value)
                {
                    _JumpStrength = value;
                    GDEDataManager.SetCustom (_key+"_"+JumpStrengthKey, _JumpStrength);
                }
            }
        }

        private GDEStatsData _SlideRecovery;
        public  GDEStatsData  SlideRecovery
        {
            get
            {
                return _SlideRecovery;
            }
            set
            {
                if (_SlideRecovery != value)
                {
                    _SlideRecovery = value;
                    GDEDataManager.SetCustom (_key+"_"+SlideRecoveryKey, _SlideRecovery);
                }
            }
        }

        private GDEStatsData _EnergySpawnRatio;
        public  GDEStatsData  EnergySpawnRatio
        {
            get
            {
                return _EnergySpawnRatio;
            }
            set
            {
                if (_EnergySpawnRatio != value)
                {
                    _EnergySpawnRatio = value;
                    GDEDataManager.SetCustom (_key+"_"+EnergySpawnRatioKey, _EnergySpawnRatio);
                }
            }
        }

        private GDEStatsData _HelmetSpawnRatio;
        public  GDEStatsData  HelmetSpawnRatio
        {
            get
            {
                return _HelmetSpawnRatio;
            }
            set
            {
                if (_HelmetSpawnRatio != value)
                {
                    _HelmetSpawnRatio = value;
                    GDEDataManager.SetCustom (_key+"_"+HelmetSpawnRatioKey, _HelmetSpawnRatio);
                }
            }
        }

        private GDEStatsData _HeavyArmorSpawnRatio;
        public  GDEStatsData  HeavyArmorSpawnRatio
        {
            get
            {
                return _HeavyArmorSpawnRatio;
            }
            set
            {
                if (_HeavyArmorSpawnRatio != value)
                {
                    _HeavyArmorSpawnRatio = value;
                    GDEDataManager.SetCustom (_key+"_"+HeavyArmorSpawnRatioKey, _HeavyArmorSpawnRatio);
                }
            }
        }

        private GDEStatsData _ShroomSpawnRatio;
        public  GDEStatsData  ShroomSpawnRatio
        {
            get
            {
                return _ShroomSpawnRatio;
            }
            set
            {
                if (_ShroomSpawnRatio != value)
                {
                    _ShroomSpawnRatio = value;
                    // Last of the eight saved fields; a new field needs a key constant, a setter
                    // like this, and matching lines in both load methods, its own Reset_ method
                    // and ResetAll.
                    GDEDataManager.SetCustom (_key+"_"+ShroomSpawnRatioKey, _ShroomSpawnRatio);
                }
            }
        }

        /// <summary>
        /// Fills all eight fields for row dataKey from dict, then lets LoadFromSavedData do the
        /// last read; ResetAll relies on this to rebuild state after resetting.
        /// </summary>
        public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
        {
            _key = dataKey;
            // Without a row there are no references to resolve, so only the saved-data read runs,
            // with the fields' current values passed in.
            if (dict == null)
            {
                LoadFromSavedData(dataKey);
                return;
            }
            string _AccelerationResult;
            // The row holds a string for this field, not the record itself; that string is the
            // name of another entry looked up next.
            dict.TryGetString (AccelerationKey, out _AccelerationResult);

            // Resolves that name to a GDEStatsData and writes it straight into the backing field,
            // so the setter's save does not run.
            GDEDataManager.DataDictionary.TryGetCustom (_AccelerationResult, out _Acceleration);
            string _RecoveryResult;
            dict.TryGetString (RecoveryKey, out _RecoveryResult);

            GDEDataManager.DataDictionary.TryGetCustom (_RecoveryResult, out _Recovery);
            string _JumpStrengthResult;
            dict.TryGetString (JumpStrengthKey, out _JumpStrengthResult);

            GDEDataManager.DataDictionary.TryGetCustom (_JumpStrengthResult, out _JumpStrength);
            string _SlideRecoveryResult;
            dict.TryGetString (SlideRecoveryKey, out _SlideRecoveryResult);

            GDEDataManager.DataDictionary.TryGetCustom (_SlideRecoveryResult, out _SlideRecovery);
            string _EnergySpawnRatioResult;
            dict.TryGetString (EnergySpawnRatioKey, out _EnergySpawnRatioResult);

            GDEDataManager.DataDictionary.TryGetCustom (_EnergySpawnRatioResult, out _EnergySpawnRatio);
            string _HelmetSpawnRatioResult;
            dict.TryGetString (HelmetSpawnRatioKey, out _HelmetSpawnRatioResult);

            GDEDataManager.DataDictionary.TryGetCustom (_HelmetSpawnRatioResult, out _HelmetSpawnRatio);
            string _HeavyArmorSpawnRatioResult;
            dict.TryGetString (HeavyArmorSpawnRatioKey, out _HeavyArmorSpawnRatioResult);

            GDEDataManager.DataDictionary.TryGetCustom (_HeavyArmorSpawnRatioResult, out _HeavyArmorSpawnRatio);
            string _ShroomSpawnRatioResult;
            dict.TryGetString (ShroomSpawnRatioKey, out _ShroomSpawnRatioResult);

            GDEDataManager.DataDictionary.TryGetCustom (_ShroomSpawnRatioResult, out _ShroomSpawnRatio);

            // Runs after all eight lookups so that the saved-data read is the last thing to set
            // each field.
            LoadFromSavedData(dataKey);
        }

        /// <summary>
        /// Reads each field under "&lt;dataKey&gt;_&lt;field&gt;", passing the field's current
        /// value as the second argument; called alone it also sets _key.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
            // For dataKey "Perks" this reads "Perks_Acceleration".
            _Acceleration = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+AccelerationKey, _Acceleration);
            _Recovery = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+RecoveryKey, _Recovery);
            _JumpStrength = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+JumpStrengthKey, _JumpStrength);
            _SlideRecovery = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+SlideRecoveryKey, _SlideRecovery);
            _EnergySpawnRatio = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+EnergySpawnRatioKey, _EnergySpawnRatio);
            _HelmetSpawnRatio = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+HelmetSpawnRatioKey, _HelmetSpawnRatio);
            _HeavyArmorSpawnRatio = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+HeavyArmorSpawnRatioKey, _HeavyArmorSpawnRatio);
            _ShroomSpawnRatio = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+ShroomSpawnRatioKey, _ShroomSpawnRatio);
        }
        /// <summary>
        /// Restores this row's Acceleration entry to its default, re-resolves the reference string
        /// from the fresh row, then resets the nested record itself.
        /// </summary>
        public void Reset_Acceleration()
        {
            // Must come before Get so the row fetched next carries the default value.
            GDEDataManager.ResetToDefault(_key, AccelerationKey);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            string _AccelerationResult;
            _row.TryGetString (AccelerationKey, out _AccelerationResult);

            GDEDataManager.DataDictionary.TryGetCustom (_AccelerationResult, out _Acceleration);
            // Goes through the property, so if the store returns a different object than the one
            // just resolved, the setter saves it under "<key>_Acceleration".
            Acceleration = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+AccelerationKey, _Acceleration);
            // Resets every field of the nested record under its own key; this dereferences the
            // property, so the lookups above must have produced an object.
            Acceleration.ResetAll();
        }
        public void Reset_Recovery()
        {
            GDEDataManager.ResetToDefault(_key, RecoveryKey);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            string _RecoveryResult;
            _row.TryGetString (RecoveryKey, out _RecoveryResult);

            GDEDataManager.DataDictionary.TryGetCustom (_RecoveryResult, out _Recovery);
            Recovery = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+RecoveryKey, _Recovery);
            // Each Reset_ method follows the Acceleration pattern with its own key constant and
            // field.
            Recovery.ResetAll();
        }
        public void Reset_JumpStrength()
        {
            GDEDataManager.ResetToDefault(_key, JumpStrengthKey);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            string _JumpStrengthResult;
            _row.TryGetString (JumpStrengthKey, out _JumpStrengthResult);

            GDEDataManager.DataDictionary.TryGetCustom (_JumpStrengthResult, out _JumpStrength);
            JumpStrength = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+JumpStrengthKey, _JumpStrength);
            JumpStrength.ResetAll();
        }
        public void Reset_SlideRecovery()
        {
            GDEDataManager.ResetToDefault(_key, SlideRecoveryKey);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            string _SlideRecoveryResult;
            _row.TryGetString (SlideRecoveryKey, out _SlideRecoveryResult);

            GDEDataManager.DataDictionary.TryGetCustom (_SlideRecoveryResult, out _SlideRecovery);
            SlideRecovery = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+SlideRecoveryKey, _SlideRecovery);
            SlideRecovery.ResetAll();
        }
        public void Reset_EnergySpawnRatio()
        {
            GDEDataManager.ResetToDefault(_key, EnergySpawnRatioKey);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            string _EnergySpawnRatioResult;
            _row.TryGetString (EnergySpawnRatioKey, out _EnergySpawnRatioResult);

            GDEDataManager.DataDictionary.TryGetCustom (_EnergySpawnRatioResult, out _EnergySpawnRatio);
            EnergySpawnRatio = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+EnergySpawnRatioKey, _EnergySpawnRatio);
            EnergySpawnRatio.ResetAll();
        }
        public void Reset_HelmetSpawnRatio()
        {
            GDEDataManager.ResetToDefault(_key, HelmetSpawnRatioKey);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            string _HelmetSpawnRatioResult;
            _row.TryGetString (HelmetSpawnRatioKey, out _HelmetSpawnRatioResult);

            GDEDataManager.DataDictionary.TryGetCustom (_HelmetSpawnRatioResult, out _HelmetSpawnRatio);
            HelmetSpawnRatio = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+HelmetSpawnRatioKey, _HelmetSpawnRatio);
            HelmetSpawnRatio.ResetAll();
        }
        public void Reset_HeavyArmorSpawnRatio()
        {
            GDEDataManager.ResetToDefault(_key, HeavyArmorSpawnRatioKey);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            string _HeavyArmorSpawnRatioResult;
            _row.TryGetString (HeavyArmorSpawnRatioKey, out _HeavyArmorSpawnRatioResult);

            GDEDataManager.DataDictionary.TryGetCustom (_HeavyArmorSpawnRatioResult, out _HeavyArmorSpawnRatio);
            HeavyArmorSpawnRatio = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+HeavyArmorSpawnRatioKey, _HeavyArmorSpawnRatio);
            HeavyArmorSpawnRatio.ResetAll();
        }
        public void Reset_ShroomSpawnRatio()
        {
            GDEDataManager.ResetToDefault(_key, ShroomSpawnRatioKey);
            Dictionary<string, object> _row;
            GDEDataManager.Get(_key, out _row);
            string _ShroomSpawnRatioResult;
            _row.TryGetString (ShroomSpawnRatioKey, out _ShroomSpawnRatioResult);

            GDEDataManager.DataDictionary.TryGetCustom (_ShroomSpawnRatioResult, out _ShroomSpawnRatio);
            ShroomSpawnRatio = GDEDataManager.GetCustom<GDEStatsData>(_key+"_"+ShroomSpawnRatioKey, _ShroomSpawnRatio);
            // Last per-field reset; ResetAll calls all eight in the order they appear here.
            ShroomSpawnRatio.ResetAll();
        }

        /// <summary>
        /// Resets all eight entries of the row, then each nested record, and finally reloads the
        /// whole row so every field reflects the defaults.
        /// </summary>
        public void ResetAll()
        {
            // These eight calls repeat the first step of each Reset_ method; together with the
            // calls below, every field key of this row is reset.
            GDEDataManager.ResetToDefault(_key, AccelerationKey);
            GDEDataManager.ResetToDefault(_key, RecoveryKey);
            GDEDataManager.ResetToDefault(_key, JumpStrengthKey);
            GDEDataManager.ResetToDefault(_key, SlideRecoveryKey);
            GDEDataManager.ResetToDefault(_key, EnergySpawnRatioKey);
            GDEDataManager.ResetToDefault(_key, HelmetSpawnRatioKey);
            GDEDataManager.ResetToDefault(_key, HeavyArmorSpawnRatioKey);
            GDEDataManager.ResetToDefault(_key, ShroomSpawnRatioKey);
            // Each call re-resolves one reference and resets the nested record's own fields, so
            // the nested rows are restored as well as this row's strings.
            Reset_Acceleration();
            Reset_Recovery();
            Reset_JumpStrength();
            Reset_SlideRecovery();
            Reset_EnergySpawnRatio();
            Reset_HelmetSpawnRatio();
            Reset_HeavyArmorSpawnRatio();
            Reset_ShroomSpawnRatio();
            Dictionary<string, object> _row;
            // Fetched after all resets so the row passed on holds the default references.
            GDEDataManager.Get(_key, out _row);

            // Reloads every field from the row and then from saved data, replacing the values the
            // Reset_ calls assigned to the backing fields.
            LoadFromDict(_key, _row );
        }

    }
}
