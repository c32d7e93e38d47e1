/*
 * Forwards named in-game achievements to Google Play through GooglePlayManager. IncrementarLogro
 * adds progress to one or more incremental achievements for each name, and UnlockAchievement
 * unlocks one achievement for each name. Both return at once unless achievementsEnabled is true
 * and SuperHelmetsGameManager.instance reports internet. Awake publishes the component as
 * instance, Start requests the first unlock, and Update checks every frame for a dead runner at 50
 * points or fewer.
 */
using UnityEngine;
using UnityEngine.UI;



public class HoF_achievementManager : MonoBehaviour {

	public SuperHelmetsGameManager helmetsOnFireGM;
	public ControladorRunner runner;
	public static HoF_achievementManager instance; 
	 
	/// <summary>
	/// Starts false, so every report is dropped until something sets it.
	/// </summary>
	public bool achievementsEnabled = false;

	// Use this for initialization
	void Awake () {
		instance = this;
	}
	
	void Start () {
		// If achievementsEnabled is still false when Start runs, this unlock is dropped and is not
		// tried again.
		UnlockAchievement ("Helmet Ready"); // you know your GPGS is WORKING.

	}

	void Update()
	{

		// Esto no cuenta como TheKid.
		if (achievementsEnabled && !runner.AskIfIsAlive() && helmetsOnFireGM.puntos <= 50)
		{
			// The condition is tested every frame, so while the runner stays dead at 50 points or
			// fewer, say 40, this call is made again on each frame.
			UnlockAchievement("Really?"); // If u somehow enter the game and lose with less than 50 points.
		}

	}


	// Call this when you have to add something to a achievement cumulative
	public void IncrementarLogro(string nombreDelLogro, int cantidad)
	{

		// Dropped increments are not queued or retried later.
		if (!achievementsEnabled || !SuperHelmetsGameManager.instance.internet) {
			return;
		}
		
		Debug.Log ("Incrementado");
		// One name can advance several achievements by the same cantidad:
		// IncrementarLogro("Patos", 3) adds 3 to two of them, and Nyan feeds four. Names must
		// match exactly, including case, and an unknown name does nothing.
		if (nombreDelLogro == "Patos") { 
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_01", cantidad);
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_02", cantidad);
		} else if (nombreDelLogro == "Happy Land") {
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_03", cantidad);
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_04", cantidad);
		} else if (nombreDelLogro == "Tons of characters") {
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_05", cantidad);
		} else if (nombreDelLogro == "Nyan") {
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_06", cantidad);
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_07", cantidad);
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_08", cantidad);
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_09", cantidad);
		} else if (nombreDelLogro == "Mummies") {
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_10", cantidad);
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_11", cantidad);
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_12", cantidad);
		} else if (nombreDelLogro == "Energy") {
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_13", cantidad);
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_14", cantidad);
			SA_Singleton<GooglePlayManager>.Instance.IncrementAchievementById ("YOUR_ACHIEVEMENT_ID_15", cantidad);
		}

	}

	// Call this when you have to launch the UNLOCKED event.
	public void UnlockAchievement(string nombreDelLogro)
	{
		
		// Same gate as IncrementarLogro.
		if (!achievementsEnabled || !SuperHelmetsGameManager.instance.internet) {
			return;
		}
		
		// Each name unlocks exactly one id. Happy Land also appears in IncrementarLogro but maps
		// to a different id here, and names not listed, such as Patos, do nothing.
		if (nombreDelLogro == "Helmet Ready") {
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_16");
		} else if (nombreDelLogro == "Really?") {
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_17");
		} else if(nombreDelLogro == "Beat it"){
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_18");
		} else if (nombreDelLogro == "Work-Friendly") {
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_19");
		} else if (nombreDelLogro == "Lightning") {
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_20");
		} else if (nombreDelLogro == "Let it go") {
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_21");
		} else if (nombreDelLogro == "Arthur will be proud") {
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_22");
		} else if (nombreDelLogro == "It's super effective") {
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_23");
		} else if (nombreDelLogro == "Happy Land") {
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_24");
		} else if (nombreDelLogro == "Sacrifices") {
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_25");
		} else if (nombreDelLogro == "Now") {
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_26");
		} else if (nombreDelLogro == "StopMe") {
			SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById ("YOUR_ACHIEVEMENT_ID_27");
		}
       


	}
}
