// Stand-in for the Game Data Editor plug-in's runtime: the loaded data file and the saved values kept in PlayerPrefs.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
	public static class GDEDataManager
	{
		private const string SchemaKey = "_gdeSchema";

		/// <summary>Item key -> the item's fields (field name -> int, float, string or bool).</summary>
		public static Dictionary<string, object> DataDictionary { get; private set; } = new Dictionary<string, object>();

		/// <summary>
		/// Loads the JSON file at that Resources path. On any failure the data loaded before is kept.
		/// </summary>
		public static bool Init(string filePath, bool isEncrypted = false)
		{
			if (isEncrypted)
			{
				Debug.LogError("GDEDataManager: encrypted data files are not supported here (" + filePath + ")");
				return false;
			}

			TextAsset asset = Resources.Load(filePath) as TextAsset;
			if (asset == null)
			{
				Debug.LogError("GDEDataManager: data file not found: " + filePath);
				return false;
			}

			try
			{
				using (JsonDocument doc = JsonDocument.Parse(asset.text))
				{
					if (doc.RootElement.ValueKind != JsonValueKind.Object)
					{
						Debug.LogError("GDEDataManager: the data file " + filePath + " does not hold a JSON object");
						return false;
					}
					DataDictionary = (Dictionary<string, object>)ToValue(doc.RootElement);
				}
			}
			catch (JsonException e)
			{
				Debug.LogError("GDEDataManager: cannot read " + filePath + ": " + e.Message);
				return false;
			}
			return true;
		}

		private static object ToValue(JsonElement element)
		{
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					var dict = new Dictionary<string, object>();
					foreach (JsonProperty p in element.EnumerateObject())
						dict[p.Name] = ToValue(p.Value);
					return dict;
				case JsonValueKind.String:
					return element.GetString();
				case JsonValueKind.Number:
					int i;
					if (element.TryGetInt32(out i))
						return i;
					return (float)element.GetDouble();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
				default:
					return null;
			}
		}

		public static bool Get(string key, out Dictionary<string, object> data)
		{
			object value = null;
			data = key != null && DataDictionary.TryGetValue(key, out value) ? value as Dictionary<string, object> : null;
			return data != null;
		}

		/// <summary>The keys of the items whose _gdeSchema is schema, in file order.</summary>
		public static bool GetAllDataKeysBySchema(string schema, out List<string> dataKeys)
		{
			dataKeys = new List<string>();
			foreach (KeyValuePair<string, object> pair in DataDictionary)
			{
				var fields = pair.Value as Dictionary<string, object>;
				string itemSchema;
				if (fields != null && fields.TryGetString(SchemaKey, out itemSchema) && itemSchema == schema)
					dataKeys.Add(pair.Key);
			}
			return dataKeys.Count > 0;
		}

		public static int GetInt(string key, int defaultVal)
		{
			return PlayerPrefs.GetInt(key, defaultVal);
		}

		public static float GetFloat(string key, float defaultVal)
		{
			return PlayerPrefs.GetFloat(key, defaultVal);
		}

		public static string GetString(string key, string defaultVal)
		{
			return PlayerPrefs.GetString(key, defaultVal);
		}

		/// <summary>Saved as the int 1 or 0, as PlayerPrefs has no bool.</summary>
		public static bool GetBool(string key, bool defaultVal)
		{
			return PlayerPrefs.GetInt(key, defaultVal ? 1 : 0) != 0;
		}

		/// <summary>
		/// A custom field is saved as the key of the item it refers to; that item is built afresh from
		/// the data. With nothing saved, or a saved key the data does not hold, defaultVal is returned.
		/// </summary>
		public static T GetCustom<T>(string key, T defaultVal) where T : class, new()
		{
			if (!PlayerPrefs.HasKey(key))
				return defaultVal;
			T item;
			if (DataDictionary.TryGetCustom(PlayerPrefs.GetString(key), out item))
				return item;
			return defaultVal;
		}

		public static void SetInt(string key, int val)
		{
			PlayerPrefs.SetInt(key, val);
		}

		public static void SetFloat(string key, float val)
		{
			PlayerPrefs.SetFloat(key, val);
		}

		public static void SetString(string key, string val)
		{
			PlayerPrefs.SetString(key, val);
		}

		public static void SetBool(string key, bool val)
		{
			PlayerPrefs.SetInt(key, val ? 1 : 0);
		}

		public static void SetCustom<T>(string key, T val) where T : class
		{
			if (val == null)
				PlayerPrefs.DeleteKey(key);
			else
				PlayerPrefs.SetString(key, DictionaryExtensions.KeyOf(val));
		}

		/// <summary>Forgets the saved value of one field, so the data file's value counts again.</summary>
		public static void ResetToDefault(string itemKey, string fieldKey)
		{
			PlayerPrefs.DeleteKey(itemKey + "_" + fieldKey);
		}

		internal static void Reset()
		{
			DataDictionary = new Dictionary<string, object>();
		}
	}
}
