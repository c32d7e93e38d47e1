/*
 * Fills the attached Text with the translation of translationCode from sheet on Start, each time
 * it is enabled, and whenever RefreshLanguageNow is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class LangStringObtainer : MonoBehaviour {

    public string translationCode;

    public string sheet = "MainMenu";

	// Use this for initialization
	void Start () {
        GetComponent<Text>().text = Language.Get(translationCode, sheet);
	}

    void OnEnable()
    {
        GetComponent<Text>().text = Language.Get(translationCode, sheet);
    }

    public void RefreshLanguageNow()
    {
        GetComponent<Text>().text = Language.Get(translationCode, sheet);
    }
}
