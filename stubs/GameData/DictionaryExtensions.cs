// Stand-in for the Game Data Editor plug-in's typed reads of a data dictionary.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace GameDataEditor
{
	public static class DictionaryExtensions
	{
		/// <summary>Numbers of any type, and numeric text, are converted; on failure value is 0.</summary>
		public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
		{
			value = 0;
			object raw;
			if (!TryGetRaw(dict, key, out raw))
				return false;
			if (raw is int)
			{
				value = (int)raw;
				return true;
			}
			double number;
			if (raw is string)
			{
				if (!double.TryParse((string)raw, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
					return false;
			}
			else if (IsNumber(raw))
				number = Convert.ToDouble(raw, CultureInfo.InvariantCulture);
			else
				return false;
			value = (int)Math.Round(number);
			return true;
		}

		public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
		{
			value = 0f;
			object raw;
			if (!TryGetRaw(dict, key, out raw))
				return false;
			if (raw is string)
				return float.TryParse((string)raw, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			if (!IsNumber(raw))
				return false;
			value = Convert.ToSingle(raw, CultureInfo.InvariantCulture);
			return true;
		}

		/// <summary>Text as it is; a number or bool as its invariant text. On failure value is null.</summary>
		public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
		{
			value = null;
			object raw;
			if (!TryGetRaw(dict, key, out raw))
				return false;
			if (raw == null || raw is string)
				value = (string)raw;
			else if (IsNumber(raw) || raw is bool)
				value = Convert.ToString(raw, CultureInfo.InvariantCulture);
			else
				return false;
			return true;
		}

		/// <summary>A bool, a number (non-zero is true) or the text "true"/"false".</summary>
		public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
		{
			value = false;
			object raw;
			if (!TryGetRaw(dict, key, out raw))
				return false;
			if (raw is bool)
				value = (bool)raw;
			else if (raw is string)
				return bool.TryParse((string)raw, out value);
			else if (IsNumber(raw))
				value = Convert.ToDouble(raw, CultureInfo.InvariantCulture) != 0;
			else
				return false;
			return true;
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

		private static bool IsNumber(object raw)
		{
			return raw is int || raw is long || raw is float || raw is double;
		}
	}
}
