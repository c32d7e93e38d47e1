/*
 * Enables each stage button only when the stage record whose key equals the button's GameObject
 * name is unlocked, after Start initializes the game data store.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class StageUnlocker : MonoBehaviour {

    public Button[] stages;

	// Use this for initialization
	void Start () {
        GDEDataManager.Init("hofdt", false);
        RefreshStageStatus();
    }

    void RefreshStageStatus()
    {
        foreach(Button b in stages)
        {
            GDEStageData s;
            GDEDataManager.DataDictionary.TryGetCustom(b.name,out s);
            Debug.Log(s.Unlocked);
            if(s.Unlocked)
            {
                b.interactable = true;
            }
            else
            {
                b.interactable = false;
            }
        }
    }
}
