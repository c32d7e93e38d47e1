// Stand-in for the Game Data Editor plug-in's typed reads of a data dictionary.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace GameDataEditor
{
	public static class DictionaryExtensions
	{
		public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
		{
			object raw;
			bool found = TryGetRaw(dict, key, out raw) && raw is int;
			value = found ? (int)raw : 0;
			return found;
		}

		/// <summary>A whole number in the file reads as a float too.</summary>
		public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
		{
			object raw;
			bool found = TryGetRaw(dict, key, out raw) && (raw is float || raw is int);
			value = found ? Convert.ToSingle(raw) : 0f;
			return found;
		}

		public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
		{
			object raw;
			bool found = TryGetRaw(dict, key, out raw) && raw is string;
			value = found ? (string)raw : null;
			return found;
		}

		public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
		{
			object raw;
			bool found = TryGetRaw(dict, key, out raw) && raw is bool;
			value = found && (bool)raw;
			return found;
		}

		/// <summary>
		/// Builds a T from the item stored under key: T's LoadFromDict gets the key and the item's
		/// dictionary (which also applies saved values). False and null when there is no such item.
		/// T is one of the game's IGDEData classes, which this library cannot see, so LoadFromDict
		/// and Key are reached by name.
		/// </summary>
		public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : class, new()
		{
			value = null;
			object raw;
			if (!TryGetRaw(dict, key, out raw))
				return false;
			var fields = raw as Dictionary<string, object>;
			if (fields == null)
				return false;
			value = new T();
			typeof(T).GetMethod("LoadFromDict", new[] { typeof(string), typeof(Dictionary<string, object>) })
				.Invoke(value, BindingFlags.DoNotWrapExceptions, null, new object[] { key, fields }, null);
			return true;
		}

		internal static string KeyOf(object item)
		{
			return (string)item.GetType().GetProperty("Key").GetValue(item);
		}

		private static bool TryGetRaw(Dictionary<string, object> dict, string key, out object raw)
		{
			raw = null;
			return dict != null && key != null && dict.TryGetValue(key, out raw);
		}
	}
}
