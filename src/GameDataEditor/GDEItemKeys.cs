/*
 * Holds the item key strings for the data records, grouped by prefix into characters, stat perks,
 * stats, configuration, skills, skill sets, rankings and stages. These strings are the item keys
 * the data classes combine with field names, so GDEItemKeys.Character_Romario with the Level field
 * gives the saved key "Romario_Level". The fields are static but not readonly, so assigning one
 * changes the key for every later lookup.
 */
namespace GameDataEditor
{
    /// <summary> 
    /// Includes keys from all defined data structures.
    /// </summary>
	public class GDEItemKeys
    {

		/// <summary>
		/// Character keys can contain spaces; "The Hero" used with the Level field gives the saved
		/// key "The Hero_Level".
		/// </summary>
		public static string Character_The_Hero = "The Hero";
		public static string Character_Romario = "Romario";
		public static string Character_Fluigi = "Fluigi";
		public static string Character_Fairy_Boy = "Fairy Boy";
		public static string Character_Force_Ranger = "Force Ranger";
		public static string Character_Trippy_Runner = "Trippy Runner";
		public static string Character_Zapper_Man = "Zapper Man";
		public static string Character_Vamp_Man = "Vamp Man";
		public static string Character_Omar = "Omar";
		public static string Character_Trevor = "Trevor";
		public static string Character_Lt_Star = "Lt Star";
		public static string Character_Merc = "Merc";
		public static string Character_SuperBot = "SuperBot";
		/// <summary>
		/// The single stat-perks item; the Stats_ keys below name separate stat items.
		/// </summary>
		public static string StatPerks_CommonStats = "CommonStats";
		public static string Stats_Acceleration = "Acceleration";
		public static string Stats_Recovery = "Recovery";
		public static string Stats_Jump_Strength = "Jump Strength";
		public static string Stats_Slide_Recovery = "Slide Recovery";
		public static string Stats_Energy_Spawn_Ratio = "Energy Spawn Ratio";
		public static string Stats_Helmet_Spawn_Ratio = "Helmet Spawn Ratio";
		public static string Stats_Heavy_Armor_Spawn_Ratio = "Heavy Armor Spawn Ratio";
		public static string Stats_Shroom_Spawn_Ratio = "Shroom Spawn Ratio";
		/// <summary>
		/// The configuration item key; with GDEConfigData's CharacterCount field it gives
		/// "Configuration_CharacterCount".
		/// </summary>
		public static string Config_Configuration = "Configuration";
		public static string Skill_Make_it_Rain = "Make it Rain";
		public static string Skill_Infinite_Energy = "Infinite Energy";
		public static string Skill_Energy_is_Life = "Energy is Life";
		public static string Skill_Human_Resources = "Human Resources";
		public static string Skills_SkillSet = "SkillSet";
		/// <summary>
		/// Ranking keys join a stage name, a difficulty of Easy, Normal, Hard or Hell, and
		/// "_Ranks". The list is not in a fixed order, for example EgiptoHell comes before
		/// EgiptoHard.
		/// </summary>
		public static string Ranking_CityNormal_Ranks = "CityNormal_Ranks";
		public static string Ranking_CityEasy_Ranks = "CityEasy_Ranks";
		public static string Ranking_CityHard_Ranks = "CityHard_Ranks";
		public static string Ranking_CityHell_Ranks = "CityHell_Ranks";
		public static string Ranking_EgiptoEasy_Ranks = "EgiptoEasy_Ranks";
		public static string Ranking_EgiptoNormal_Ranks = "EgiptoNormal_Ranks";
		public static string Ranking_EgiptoHell_Ranks = "EgiptoHell_Ranks";
		public static string Ranking_EgiptoHard_Ranks = "EgiptoHard_Ranks";
		public static string Ranking_VictorianoEasy_Ranks = "VictorianoEasy_Ranks";
		public static string Ranking_VictorianoNormal_Ranks = "VictorianoNormal_Ranks";
		public static string Ranking_VictorianoHard_Ranks = "VictorianoHard_Ranks";
		public static string Ranking_VictorianoHell_Ranks = "VictorianoHell_Ranks";
		public static string Ranking_VREasy_Ranks = "VREasy_Ranks";
		public static string Ranking_VRNormal_Ranks = "VRNormal_Ranks";
		public static string Ranking_VRHard_Ranks = "VRHard_Ranks";
		public static string Ranking_VRHell_Ranks = "VRHell_Ranks";
		public static string Ranking_FuturoEasy_Ranks = "FuturoEasy_Ranks";
		public static string Ranking_FuturoNormal_Ranks = "FuturoNormal_Ranks";
		public static string Ranking_FuturoHard_Ranks = "FuturoHard_Ranks";
		public static string Ranking_FuturoHell_Ranks = "FuturoHell_Ranks";
		public static string Ranking_NaturalEasy_Ranks = "NaturalEasy_Ranks";
		public static string Ranking_NaturalNormal_Ranks = "NaturalNormal_Ranks";
		public static string Ranking_NaturalHard_Ranks = "NaturalHard_Ranks";
		public static string Ranking_NaturalHell_Ranks = "NaturalHell_Ranks";
		/// <summary>
		/// The only ranking key without a difficulty, and "InfiniteRetro" is not among the stage
		/// keys below.
		/// </summary>
		public static string Ranking_InfiniteRetro_Ranks = "InfiniteRetro_Ranks";
		/// <summary>
		/// Stage keys match the stage part of the ranking keys above, for example "City" in
		/// "CityEasy_Ranks".
		/// </summary>
		public static string Stage_City = "City";
		public static string Stage_VR = "VR";
		public static string Stage_Victoriano = "Victoriano";
		public static string Stage_Natural = "Natural";
		public static string Stage_Futuro = "Futuro";
		public static string Stage_Egipto = "Egipto";

    }
}
