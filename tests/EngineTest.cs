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
}
