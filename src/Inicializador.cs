/*
 * Starts the main menu's online services: it connects to Google Play, starts analytics tracking
 * and push notifications, records a menu screen view, and clears the play-again notification flag.
 * A successful connection triggers a leaderboard load, and its handler reads and logs the current
 * player's all-time global score. The load handlers are attached to static events and remove
 * themselves on their first callback, so each runs once per subscription. The connection handler
 * is removed in OnDestroy instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class Inicializador : MonoBehaviour {

    bool mSaving = false;

    // Use this for initialization
    void Start () {
        SA_Singleton<GooglePlayConnection>.Instance.Connect();

        // Capta el resultado del proceso de conexión 
        GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;

        //Google analytics tracking
        SA_Singleton<AndroidGoogleAnalytics>.Instance.StartTracking();

        // Inicializa GameThrive notifications: https://gamethrive.com
        SA_Singleton<GoogleCloudMessageService>.Instance.InitOneSignalNotifications();
        SA_Singleton<AndroidGoogleAnalytics>.Instance.SendView("Menu Principal");

        // Para volver a jugar 
        if (PlayerPrefs.GetInt("PlayAgainNotification") == 1)
        {

            PlayerPrefs.SetInt("PlayAgainNotification", 0);

        }

    }

    void OnDestroy()
    {
        // The event is static, so without this the destroyed component would stay referenced and
        // be called on a later connection result.
        GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
    }

    void ActionConnectionResultReceived(GooglePlayConnectionResult result)
    {
        if (result.IsSuccess)
        {
            Debug.Log("Connected!");

            // Subscribed before LoadLeaderBoards so the completion callback is already in place
            // when the load finishes.
            GooglePlayManager.ActionLeaderboardsLoaded += OnLeaderBoardsLoaded;

            SA_Singleton<GooglePlayManager>.Instance.LoadLeaderBoards();
        }
        else
        {
            Debug.Log("Connection failed with code: " + result.code.ToString());
        }
    }

    //Inicializacion GameThrive OneSignal
    public void InitGameThriveNotifications()
    {
        // Takes the notification app ID and sender ID from the Android native settings instance
        // and routes received notifications to HandleNotification.
        OneSignal.Init(AndroidNativeSettings.Instance.GameThriveAppID, AndroidNativeSettings.Instance.GCM_SenderId, HandleNotification);
    }

    //Manejo de Notificaciones
    private void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
    {
        // Only notifications that carry extra data are examined, and only when the app was not
        // active at arrival; a playAgain key then swaps in a default message text.
        if (additionalData != null)
        {
            if (!isActive)
            {
                //Comprobamos que se trata de notificacion "playAgain" e incluimos mensaje por defecto
                if (additionalData.ContainsKey("playAgain")) { message = "Let's run!"; }
            }
        }
    }

    void OnAchivmentsLoaded(GooglePlayResult result)
    {
        // Unsubscribes first so that a later achievements load does not call this handler again.
        GooglePlayManager.ActionAchievementsLoaded -= OnAchivmentsLoaded;

        if (result.isSuccess)
        {
            foreach (string key in SA_Singleton<GooglePlayManager>.Instance.achievements.Keys)
            {
                GPAchievement ach = SA_Singleton<GooglePlayManager>.Instance.GetAchievement(key);

                Debug.Log(ach.id);
                Debug.Log(ach.name);
                Debug.Log(ach.description);
                Debug.Log(ach.type);
                Debug.Log(ach.state);

                Debug.Log(ach.currentSteps);
                Debug.Log(ach.totalSteps);
            }


            Debug.Log("Total Achievements:" + SA_Singleton<GooglePlayManager>.Instance.achievements.Count);
        }
        else
        {
            AndroidMessage.Create("Error on loading achievements, our monkeys returned the error: ", result.message);
        }
    }

    void OnLeaderBoardsLoaded(GooglePlayResult result)
    {
        GooglePlayManager.ActionLeaderboardsLoaded -= OnLeaderBoardsLoaded;

        if (result.isSuccess)
        {
            // A lookup that yields null is logged and ends the handler before any score is read.
            if (SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard("LEADERBOARD_ID_PLACEHOLDER") == null)
            {
                Debug.Log("Leader boards loaded LEADERBOARD_ID_PLACEHOLDER not found in leader boards list");
                return;
            }

            GPLeaderBoard leaderBoard = SA_Singleton<GooglePlayManager>.Instance.GetLeaderBoard("LEADERBOARD_ID_PLACEHOLDER");

            // Reads the current player's all-time global entry as a long score.
            long score = leaderBoard.GetCurrentPlayerScore(GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL).LongScore;
            Debug.Log("LEADERBOARD_ID_PLACEHOLDER" + "score " + score);
            
        }
        else
        {
            AndroidMessage.Create("Error on loading leaderboards, our monkeys returned the error: ", result.message);
        }
    }
}
