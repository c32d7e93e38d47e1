/*
 * Serializable data for one world: start zone holder, name, title and soundtrack clip.
 */
using UnityEngine;
using System;

[Serializable]
public class ListaDeMundos 
{
	public GameObject holderStartZone;
	public string name;
    public string TitleName;
    public AudioClip ost;
}
