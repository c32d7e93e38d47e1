using UnityEngine;

/// <summary>
/// Serializable, so each skin's data can be set in the Inspector.
/// </summary>
[System.Serializable]
public class CharactersForGameManager {
	public string uniqueName;
	public RuntimeAnimatorController SkinAnimator;
	public Sprite[] spriteRopa2UpOrdenados;
	public Sprite[] spriteRopa1UpOrdenados;
	public Sprite[] spriteRopaSirArthurOrdenados;

	public GameObject brokenClothes;
	public GameObject gasesPrefab;
}
