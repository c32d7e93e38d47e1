using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every test starts on an empty scene, with fresh time, input, prefs and stand-ins.</summary>
public abstract class EngineTest
{
	protected EngineTest()
	{
		EngineHost.Reset();
		EngineHost.Echo = false;
	}

	protected static T Make<T>(string name = null) where T : Component
	{
		return new GameObject(name ?? typeof(T).Name).AddComponent<T>();
	}

	protected static GameObject Obj(string name, bool active = false)
	{
		var go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	/// <summary>The runner meets the object's collider, as the physics engine would report it.</summary>
	protected static GameObject Touch(Scenes.ArcadeLevel l, GameObject go)
	{
		l.runner.gameObject.SendMessage("OnTriggerEnter2D", go.GetComponent<Collider2D>());
		return go;
	}
}
