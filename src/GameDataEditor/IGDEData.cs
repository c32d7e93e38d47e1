/*
 * Base class for the row types here: holds the key their saved names start with and declares the
 * two load methods each implements.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
    public abstract class IGDEData
	{
        protected string _key;

        public abstract void LoadFromDict( string key, Dictionary<string, object> dict );
        public abstract void LoadFromSavedData( string key );

        public string Key
        {
            get
            {
                return _key;
            }
            private set
            {
                _key = value;
            }
        }
    }
}
