/*
 * Exposes two public static string fields whose values are item key names.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

namespace GameDataEditor
{
	public class GDE2DListItemKeys
	{
		public GDE2DListItemKeys (){}
		public static string TwoDList_DevItem = "DevItem";
		public static string TwoDListCustom_custom = "custom";
	}
}
