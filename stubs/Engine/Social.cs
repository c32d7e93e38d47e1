// Stand-in for the game engine (Unity): the social API records the UIs it was asked to show.
using System.Collections.Generic;

// The game only names these two namespaces in its using lines.
namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>The UIs shown, in order: "Leaderboard" or "Achievements".</summary>
		public static readonly List<string> Shown = new List<string>();

		public static void ShowLeaderboardUI() { Shown.Add("Leaderboard"); }
		public static void ShowAchievementsUI() { Shown.Add("Achievements"); }

		internal static void Reset() { Shown.Clear(); }
	}
}
