using UnityEngine;

/// <summary>
/// Shows the background and the three layers of the current world on its renderers. A destroyed
/// world shows its destroyed sprites.
/// </summary>
public class parallaxingController : MonoBehaviour {

	public ParallaxWorld[] mundos;
	public SpriteRenderer fondo;
	public SpriteRenderer capa1;
	public SpriteRenderer capa2;
	public SpriteRenderer capa3;
	private int indiceMundo;

	public void ChangeWorld (int indice)
	{
		indiceMundo = indice;
		ParallaxWorld mundo = mundos [indice];
		if (mundo.isDestroyed) {
			fondo.sprite = mundo.fondoDestrozado;
			capa1.sprite = mundo.capa1Destrozada;
			capa2.sprite = mundo.capa2Destrozada;
			capa3.sprite = mundo.capa3Destrozada;
		} else {
			fondo.sprite = mundo.fondo;
			capa1.sprite = mundo.capa1;
			capa2.sprite = mundo.capa2;
			capa3.sprite = mundo.capa3;
		}
	}

	public void DestroyNow ()
	{
		mundos [indiceMundo].isDestroyed = true;
		ChangeWorld (indiceMundo);
	}
}
