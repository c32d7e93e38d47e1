/*
 * Dismisses the arcade hint by storing the hidden flag and Easy difficulty, removing the canvas
 * and going on to character selection.
 */
using UnityEngine;

public class HintHelperArcade : MonoBehaviour {

    public GameObject canvas;

    public MainMenuController menuController;

	public void HideAndNeverShowAgain ()
    {
        PlayerPrefs.SetInt("ArcadeTooltipHidden", 1);
        PlayerPrefs.SetString("Diffuclty", "Easy");
        Destroy(canvas);
        menuController.SelectCharacter();
	}
	

}
