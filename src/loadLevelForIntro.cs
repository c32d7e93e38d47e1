/*
 * Loads build scene 2, as introController.SkipIntro does.
 */
using UnityEngine;

public class loadLevelForIntro : MonoBehaviour {

	public void CargarLevel()
	{
		Application.LoadLevel (2);
	}
}
