/*
 * Fills the character selection screen from game data. Awake initializes the data store, collects
 * every key of the Character schema and loads each record. It then shows the owned count and
 * pushes each matching record into its slot. Slots are matched to records by comparing each
 * holder's Name with the schema keys, so a holder whose Name matches no key keeps its scene
 * values.
 */
using UnityEngine;
using UnityEngine.UI;

using GameDataEditor;
using System;
using System.Collections.Generic;

public class CharacterSelectionController : MonoBehaviour
{
    [HideInInspector]
    public List<GDECharacterData> allItems = new List<GDECharacterData>();
    public List<string> allKeys;

    public Text characterCount;

    [SerializeField]
    public CharacterHolder[] characters;

    void Awake()
    {
        if (GDEDataManager.Init("hofdt", false))
        {
            try
            {
                GDEDataManager.GetAllDataKeysBySchema("Character", out allKeys);
                allKeys.ForEach(key =>
                {
                    GDECharacterData item;
                    GDEDataManager.DataDictionary.TryGetCustom(key, out item);
                    allItems.Add(item);
                    Debug.Log(item);
                });
            }
            catch (Exception e)
            {
                Debug.Log(e);
            }
        }

        RefreshCharacterCount();
    }

    void RefreshCharacterCount()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so until both counts are saved this
        // label reads OWNED 0/0.
        characterCount.text = "OWNED " + PlayerPrefs.GetInt("CharacterCount") + "/" + PlayerPrefs.GetInt("AvailableCharacters");
        StartCharacterDetails();
    }


    void StartCharacterDetails()
    {
        foreach(CharacterHolder c in characters)
        {
            foreach(string s in allKeys)
            {
                if (s == c.Name)
                {
                    GDECharacterData characterDetail;
                    GDEDataManager.DataDictionary.TryGetCustom(allKeys[allKeys.IndexOf(c.Name)], out characterDetail);
                    SetDetails(c, characterDetail);
                }
            }
        }
    }

    /// <summary>
    /// Unlocked is copied before Initialize because Initialize reads it to choose the locked or
    /// unlocked look.
    /// </summary>
    void SetDetails(CharacterHolder holder, GDECharacterData data)
    {
        holder.Level = data.Level;
        holder.nameLabel.text = data.Name;
        holder.Unlocked = data.Unlocked;
        holder.Initialize();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
