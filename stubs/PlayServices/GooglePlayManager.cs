// Stand-in for the Android native plug-in's Google Play games manager: records what it is asked and
// holds the leaderboards and achievements a caller gave it. LoadLeaderBoards answers through
// ActionLeaderboardsLoaded on a later frame: a success while GooglePlayConnection.IsConnected, else a failure.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayResult
{
	public readonly bool isSuccess;
	public readonly string message;

	public GooglePlayResult(bool isSuccess, string message)
	{
		this.isSuccess = isSuccess;
		this.message = message;
	}
}

public enum GPAchievementType
{
	STANDARD = 0,
	INCREMENTAL = 1
}

public enum GPAchievementState
{
	UNLOCKED = 0,
	REVEALED = 1,
	HIDDEN = 2
}

public class GPAchievement
{
	public string id;
	public string name;
	public string description = string.Empty;
	public GPAchievementType type;
	public GPAchievementState state = GPAchievementState.REVEALED;
	public int currentSteps;
	public int totalSteps;

	public GPAchievement(string id, string name)
	{
		this.id = id;
		this.name = name;
	}
}

public enum GPBoardTimeSpan
{
	TODAY = 0,
	WEEK = 1,
	ALL_TIME = 2
}

public enum GPCollectionType
{
	GLOBAL = 0,
	FRIENDS = 1
}

public class GPScore
{
	public readonly long LongScore;

	public GPScore(long score)
	{
		LongScore = score;
	}
}

public class GPLeaderBoard
{
	public string id;
	public string name;
	private readonly Dictionary<(GPBoardTimeSpan, GPCollectionType), GPScore> playerScores = new Dictionary<(GPBoardTimeSpan, GPCollectionType), GPScore>();

	public GPLeaderBoard(string id, string name)
	{
		this.id = id;
		this.name = name;
	}

	public void SetCurrentPlayerScore(GPBoardTimeSpan timeSpan, GPCollectionType collection, long score)
	{
		playerScores[(timeSpan, collection)] = new GPScore(score);
	}

	/// <summary>The score given for that span and collection, or null when none was given.</summary>
	public GPScore GetCurrentPlayerScore(GPBoardTimeSpan timeSpan, GPCollectionType collection)
	{
		GPScore score;
		return playerScores.TryGetValue((timeSpan, collection), out score) ? score : null;
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public static event Action<GooglePlayResult> ActionLeaderboardsLoaded;
#pragma warning disable 0414
	// Nothing the game calls loads achievements, so this is never raised.
	public static event Action<GooglePlayResult> ActionAchievementsLoaded;
#pragma warning restore 0414

	/// <summary>How many times LoadLeaderBoards was called.</summary>
	public static int LeaderBoardLoadsAsked { get; private set; }
	/// <summary>Achievement ids given to UnlockAchievementById, in order.</summary>
	public static readonly List<string> Unlocked = new List<string>();
	/// <summary>(id, amount) given to IncrementAchievementById, in order.</summary>
	public static readonly List<(string id, int amount)> Increments = new List<(string id, int amount)>();
	/// <summary>UIs asked for, in order: "Leaderboard:" + id, or "Achievements".</summary>
	public static readonly List<string> Shown = new List<string>();

	private readonly Dictionary<string, GPAchievement> _achievements = new Dictionary<string, GPAchievement>();
	private readonly Dictionary<string, GPLeaderBoard> leaderBoards = new Dictionary<string, GPLeaderBoard>();
	private readonly List<int> pendingLoads = new List<int>();

	public Dictionary<string, GPAchievement> achievements { get { return _achievements; } }
	public void AddLeaderBoard(GPLeaderBoard leaderBoard)
	{
		leaderBoards[leaderBoard.id] = leaderBoard;
	}

	public GPAchievement GetAchievement(string id)
	{
		GPAchievement a;
		return _achievements.TryGetValue(id, out a) ? a : null;
	}

	public GPLeaderBoard GetLeaderBoard(string id)
	{
		GPLeaderBoard b;
		return leaderBoards.TryGetValue(id, out b) ? b : null;
	}

	public void LoadLeaderBoards()
	{
		LeaderBoardLoadsAsked++;
		pendingLoads.Add(Time.frameCount);
	}

	public void ShowLeaderBoardById(string id)
	{
		Shown.Add("Leaderboard:" + id);
	}

	public void ShowAchievementsUI()
	{
		Shown.Add("Achievements");
	}

	public void IncrementAchievementById(string id, int numsteps)
	{
		Increments.Add((id, numsteps));
	}

	public void UnlockAchievementById(string id)
	{
		Unlocked.Add(id);
	}

	private void Update()
	{
		foreach (var frame in pendingLoads.ToArray())
		{
			if (frame >= Time.frameCount) continue;
			pendingLoads.Remove(frame);
			var result = GooglePlayConnection.IsConnected ? new GooglePlayResult(true, "Leaderboards loaded") : new GooglePlayResult(false, "Not connected");
			var handler = ActionLeaderboardsLoaded;
			if (handler != null) handler(result);
		}
	}

	internal static void Reset()
	{
		Forget();
		ActionLeaderboardsLoaded = null;
		ActionAchievementsLoaded = null;
		LeaderBoardLoadsAsked = 0;
		Unlocked.Clear();
		Increments.Clear();
		Shown.Clear();
	}
}
