/*
 * Shows the ten-row high-score table for the current world and difficulty, and lets a new score
 * take its place in it. Start loads a GDERankingData record keyed by world, difficulty and
 * "_Ranks", copies its names and scores into the UI, then calls CheckRanks with the session score.
 * CheckRanks finds the first row the score beats, and RepositionLeaderBoard shifts the lower rows
 * down and opens that row's name field. SaveHiScores later copies every row back into rankingData,
 * and ResetHiScores clears the record for the same key.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
public class LeaderBoardManaging : MonoBehaviour
{
    public GDERankingData rankingData;
    public Color inactiveColor = Color.white;
    public Color activeColor;
    public Text[] rankNumber;
    public InputField[] rankNames;
    public Text[] rankScores;
    public Text LeaderboardTitle;
    /// <summary>
    /// This is the row opened by RepositionLeaderBoard, and SaveHiScores uses it to lock that name
    /// field again.
    /// </summary>
    private int indexOfScore;
 
    // Use this for initialization
    public void Start()
    {
        // Outside Infinite mode the key is mundoActual + dificultad + "_Ranks". Infinite mode uses
        // fixed values, so every Infinite run shares one table.
        if(SuperHelmetsGameManager.instance.GamePlayMode != "Infinite")
        {
            string theLevel = SuperHelmetsGameManager.instance.mundoActual;
            string theDifficulty = SuperHelmetsGameManager.instance.dificultad;
            string theID = theLevel + theDifficulty + "_Ranks";
            SetLeaderboardTitle(theLevel,theDifficulty);
            GDEDataManager.DataDictionary.TryGetCustom(theID, out rankingData);
        }
        else
        {
            string theLevel = "Infinite";
            string theDifficulty = "Retro";
            string theID = theLevel + theDifficulty + "_Ranks";
            SetLeaderboardTitle(theLevel,theDifficulty);
            GDEDataManager.DataDictionary.TryGetCustom(theID, out rankingData);
        }
       
        // The fixed indices 0 to 9 mean rankNames and rankScores each need at least ten entries,
        // in rank order.
        rankNames[0].text = rankingData.rank1_name;
        rankNames[1].text = rankingData.rank2_name;
        rankNames[2].text = rankingData.rank3_name;
        rankNames[3].text = rankingData.rank4_name;
        rankNames[4].text = rankingData.rank5_name;
        rankNames[5].text = rankingData.rank6_name;
        rankNames[6].text = rankingData.rank7_name;
        rankNames[7].text = rankingData.rank8_name;
        rankNames[8].text = rankingData.rank9_name;
        rankNames[9].text = rankingData.rank10_name;

        rankScores[0].text = rankingData.rank1_score;
        rankScores[1].text = rankingData.rank2_score;
        rankScores[2].text = rankingData.rank3_score;
        rankScores[3].text = rankingData.rank4_score;
        rankScores[4].text = rankingData.rank5_score;
        rankScores[5].text = rankingData.rank6_score;
        rankScores[6].text = rankingData.rank7_score;
        rankScores[7].text = rankingData.rank8_score;
        rankScores[8].text = rankingData.rank9_score;
        rankScores[9].text = rankingData.rank10_score;

    
        CheckRanks(SuperHelmetsGameManager.instance.puntos);
    }

    public void SetLeaderboardTitle(string mundo, string dif)
    {
        // A world name that matches none of these cases leaves the title text unchanged.
        if(mundo == "Infinite")
        {
            LeaderboardTitle.text = "Helmets On Fire - " + dif;
        }
        if(mundo == "City")
        {
            LeaderboardTitle.text = "City - " + dif;
        }
        if(mundo == "VR")
        {
            LeaderboardTitle.text = "Virtual Reality - " + dif;
        }
        if (mundo == "Egipto")
        {
            LeaderboardTitle.text = "Egypt - " + dif;
        }
        if(mundo == "Victoriano")
        {
            LeaderboardTitle.text = "Victorian - " + dif;
        }
        if(mundo == "Futuro")
        {
            LeaderboardTitle.text = "Future - " + dif;
        }
        if(mundo == "Natural")
        {
            LeaderboardTitle.text = "Dystopia - " + dif;
        }
    }

    public void CheckRanks(int puntos)
    {
        // The first row the score strictly beats is chosen, so a tie stays below the existing
        // entry. With scores 500, 400, 300, a score of 450 lands at index 1. int.Parse throws
        // FormatException if a cell does not hold an integer.
        for (int i =0; i < rankScores.Length; i++)
        {
            if(puntos > int.Parse(rankScores[i].text))
            {
                //Repositioning here
                RepositionLeaderBoard(i,puntos);
                break;
            }
        }
    }

    public void RepositionLeaderBoard(int index,int pointsScored)
    {
        if(index > -1)
        {
            // Walking from the bottom up copies each row into the one below before that row is
            // overwritten, and the old last row is dropped. With index 1, rows 1 to 8 move to rows
            // 2 to 9.
            for(int i=rankNames.Length-1;i > index;i--)
            {
                rankNames[i].text = rankNames[i-1].text;
                rankScores[i].text = rankScores[i - 1].text;
            }

            //Position GUI
            rankNumber[index].color = activeColor;
            // Select focuses the input field so the player can type a name straight away. Until it
            // is edited, the row still shows the name that was shifted down.
            rankNames[index].Select();
            rankScores[index].color = activeColor;
            rankNames[index].interactable = true;
            rankScores[index].text = pointsScored.ToString();
            indexOfScore = index;

        }
    }

    public void SaveHiScores()
    {
        rankNames[indexOfScore].interactable = false;
        // Writes the on-screen rows, including any typed name, back into the loaded rankingData in
        // rank order.
        rankingData.rank1_name = rankNames[0].text;
        rankingData.rank2_name = rankNames[1].text;
        rankingData.rank3_name = rankNames[2].text;
        rankingData.rank4_name = rankNames[3].text;
        rankingData.rank5_name = rankNames[4].text;
        rankingData.rank6_name = rankNames[5].text;
        rankingData.rank7_name = rankNames[6].text;
        rankingData.rank8_name = rankNames[7].text;
        rankingData.rank9_name = rankNames[8].text;
        rankingData.rank10_name = rankNames[9].text;

        rankingData.rank1_score = rankScores[0].text;
        rankingData.rank2_score = rankScores[1].text;
        rankingData.rank3_score = rankScores[2].text;
        rankingData.rank4_score = rankScores[3].text;
        rankingData.rank5_score = rankScores[4].text;
        rankingData.rank6_score = rankScores[5].text;
        rankingData.rank7_score = rankScores[6].text;
        rankingData.rank8_score = rankScores[7].text;
        rankingData.rank9_score = rankScores[8].text;
        rankingData.rank10_score = rankScores[9].text;

    }

    /// <summary>
    /// Resets the table Start shows: in Infinite mode, "InfiniteRetro_Ranks".
    /// </summary>
    public void ResetHiScores()
    {
        bool infinite = SuperHelmetsGameManager.instance.GamePlayMode == "Infinite";
        string theLevel = infinite ? "Infinite" : SuperHelmetsGameManager.instance.mundoActual;
        string theDifficulty = infinite ? "Retro" : SuperHelmetsGameManager.instance.dificultad;
        string theID = theLevel + theDifficulty + "_Ranks";
        // rankingData is fetched again by key before ResetAll, so the reset hits the record for
        // the current mode and not whatever record was loaded last.
        GDEDataManager.DataDictionary.TryGetCustom(theID, out rankingData);
        rankingData.ResetAll();
    }



}
