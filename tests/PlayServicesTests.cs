/*
 * Checks the game's Google Play, analytics and push hooks: achievement unlocks and increments, the
 * start-up Inicializador, the JSUseExample connect flow, and the leaderboard and achievement
 * screens opened from the game manager and pause menu. Most tests build components through Held,
 * Manager or the inherited Make, call Online when they need the network, and step the engine. They
 * then assert on static call records such as GooglePlayManager.Unlocked or OneSignal.Inits, and on
 * the EngineHost log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayServicesTests : EngineTest
{
	/// <summary>
	/// The GameObject is made inactive before the component is added, so Unity holds back Awake and
	/// OnEnable and the test can set fields freely; nothing here activates it again.
	/// </summary>
	private static T Held<T>(string name) where T : MonoBehaviour
	{
		var go = new GameObject(name);
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Replaces the static instance and sets internet by hand, so each test picks the online branch
	/// without the manager's own startup running.
	/// </summary>
	private static SuperHelmetsGameManager Manager(bool internet)
	{
		SuperHelmetsGameManager.instance = Held<SuperHelmetsGameManager>("GameManager");
		SuperHelmetsGameManager.instance.internet = internet;
		return SuperHelmetsGameManager.instance;
	}

	private static void Online()
	{
		// Tests that skip this keep the engine's default reachability, under which the
		// initializer's connection fails with NETWORK_ERROR.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
	}

	[Fact]
	public void AchievementsReachGooglePlayByNameWhenEnabledAndOnline()
	{
		Manager(true);
		var achievements = Make<HoF_achievementManager>("Achievements");
		achievements.achievementsEnabled = true;
		// Both calls need achievementsEnabled and the manager's internet flag; the next test
		// checks each gate alone.
		achievements.UnlockAchievement("Lightning");
		achievements.IncrementarLogro("Nyan", 3);
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_20" }, GooglePlayManager.Unlocked);
		// One Nyan increment fans out to four ids, each sent with the same amount 3; Substring(20)
		// compares only the text from each id's 21st character on.
		Assert.Equal(new[] { "06", "07", "08", "09" }, GooglePlayManager.Increments.Select(i => i.id.Substring(20)));
		Assert.All(GooglePlayManager.Increments, i => Assert.Equal(3, i.amount));
	}

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void NoAchievementIsSentOfflineOrWhenDisabled(bool enabled, bool internet)
	{
		Manager(internet);
		var achievements = Make<HoF_achievementManager>("Achievements");
		achievements.achievementsEnabled = enabled;
		achievements.UnlockAchievement("Lightning");
		achievements.IncrementarLogro("Nyan", 3);
		Assert.Empty(GooglePlayManager.Unlocked);
		Assert.Empty(GooglePlayManager.Increments);
	}

	[Theory]
	[InlineData(false, "Leader boards loaded LEADERBOARD_ID_PLACEHOLDER not found in leader boards list")]
	[InlineData(true, "LEADERBOARD_ID_PLACEHOLDERscore 1234")]
	public void InicializadorConnectsTracksAndReadsTheLeaderboardScore(bool boardHeld, string logged)
	{
		Online();
		// Set to 1 first, so reading 0 afterwards proves the initializer cleared it.
		PlayerPrefs.SetInt("PlayAgainNotification", 1);
		if (boardHeld)
		{
			// With a held board whose all-time global score is 1234, the log shows the board id
			// followed by "score 1234"; without it, a not-found message.
			var board = new GPLeaderBoard("LEADERBOARD_ID_PLACEHOLDER", "Hi scores");
			board.SetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL, 1234);
			GooglePlayManager.instance.AddLeaderBoard(board);
		}
		Make<Inicializador>();
		EngineHost.Step(3);
		Assert.Equal(1, AndroidGoogleAnalytics.TrackingStarts);
		Assert.Equal(new[] { "Menu Principal" }, AndroidGoogleAnalytics.Views);
		Assert.Equal(1, GoogleCloudMessageService.OneSignalInits);
		Assert.Equal(0, PlayerPrefs.GetInt("PlayAgainNotification"));
		Assert.Contains("Connected!", EngineHost.Logs);
		Assert.Equal(1, GooglePlayManager.LeaderBoardLoadsAsked);
		Assert.Contains(logged, EngineHost.Logs);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void InicializadorLogsAFailedConnectionAndAsksForNoLeaderboards()
	{
		// No Online call here, so the connection fails and no leaderboard load is asked for.
		Make<Inicializador>();
		EngineHost.Step(3);
		Assert.Contains("Connection failed with code: NETWORK_ERROR", EngineHost.Logs);
		Assert.Equal(0, GooglePlayManager.LeaderBoardLoadsAsked);
	}

	[Fact]
	public void InitGameThriveNotificationsStartsOneSignalWithTheSettingsIds()
	{
		AndroidNativeSettings.Instance.GameThriveAppID = "app";
		AndroidNativeSettings.Instance.GCM_SenderId = "sender";
		Make<Inicializador>().InitGameThriveNotifications();
		Assert.Equal(new[] { ("app", "sender") }, OneSignal.Inits);
	}

	[Theory]
	[InlineData(true, "Player Connected Event received")]
	[InlineData(false, "Player Disconected Event received")]
	public void JSUseExampleConnectButtonEndsInTheConnectionEvent(bool online, string logged)
	{
		if (online) Online();
		var go = new GameObject("PlayServices");
		go.AddComponent<JSUseExample>();
		go.AddComponent<PlayServiceConnector>();
		// The click lands at (110, 375); offline, the same click ends in the disconnected event
		// instead.
		EngineHost.Click(new Vector2(110, 480 - 105));
		EngineHost.Step(3);
		Assert.Contains(logged, EngineHost.Logs);
	}

	[Theory]
	[InlineData(true, "Leaderboard:LEADERBOARD_ID")]
	[InlineData(false, null)]
	public void GameManagerOpensTheLeaderboardOnlyOnlineAndTheAchievements(bool internet, string board)
	{
		var gm = Manager(internet);
		gm.ViewHiScore();
		gm.AbrirLogros();
		// The Where drops the null entry, so offline only Achievements is expected: ViewHiScore
		// needs internet, AbrirLogros does not.
		Assert.Equal(new[] { board, "Achievements" }.Where(s => s != null), GooglePlayManager.Shown);
	}

	[Fact]
	public void PauseMenuOpensTheSocialLeaderboardAndAchievements()
	{
		var pause = Held<pauseMenu>("Pause");
		// The pause menu goes through Social rather than GooglePlayManager, and shows both screens
		// with no network set up in this test.
		pause.ViewHiScore();
		pause.AbrirLogros();
		Assert.Equal(new[] { "Leaderboard", "Achievements" }, Social.Shown);
	}

	[Fact]
	public void CallMissionsShowsTheComingSoonMessage()
	{
		Manager(true).CallMissions();
		// Exactly one native message is shown.
		var message = Assert.Single(AndroidMessage.Messages);
		Assert.Equal("Missions", message.title);
		Assert.Equal("Missions available very soon!", message.message);
	}
}
