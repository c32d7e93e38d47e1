/*
 * Serializable parallax sprites for one world: a background and three layers, each with a
 * destroyed variant, plus a destroyed flag.
 */
using UnityEngine;
using System;

[Serializable]
public class ParallaxWorld 
{
	public string nombreMundo;
	public Sprite fondo;
	public Sprite capa1;
	public Sprite capa2;
	public Sprite capa3;
	public bool isDestroyed;
	public Sprite fondoDestrozado;
	public Sprite capa1Destrozada;
	public Sprite capa2Destrozada;
	public Sprite capa3Destrozada;
		
}
