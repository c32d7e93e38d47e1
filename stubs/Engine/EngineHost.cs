// Stand-in for the game engine (Unity): the host's handle. Not part of the engine's API; the example
// and the tests use it to reset the scene, step frames and play the input a player would give.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameTime = 1f / 30f;

		/// <summary>Exceptions thrown by the game's messages during frames, logged as the engine does.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();
		/// <summary>Every line written through Debug.</summary>
		public static readonly List<string> Logs = new List<string>();
		/// <summary>Every scene asked for through Application.LoadLevel, by name or by index.</summary>
		public static readonly List<string> ScenesAsked = new List<string>();
		/// <summary>URLs opened and whether Quit was asked for.</summary>
		public static readonly List<string> UrlsOpened = new List<string>();
		public static bool QuitAsked;
		/// <summary>When false, Debug writes nothing to standard output (it still records).</summary>
		public static bool Echo = true;

		public static string LastSceneAsked { get { return ScenesAsked.LastOrDefault(); } }

		/// <summary>Forgets the scene, time, input, saved prefs and everything recorded.</summary>
		public static void Reset()
		{
			Scene.Reset();
			Scheduler.Reset();
			Time.Reset();
			Input.Reset();
			PlayerPrefs.DeleteAll();
			Application.Reset();
			Screen.width = 800;
			Screen.height = 480;
			Random.InitState(1);
			Exceptions.Clear();
			Logs.Clear();
			ScenesAsked.Clear();
			UrlsOpened.Clear();
			QuitAsked = false;
			UnityEngine.EventSystems.EventSystem.current = null;
			Social.Reset();
			Plugins.Reset();
		}

		/// <summary>Loads another scene: every object goes but those kept with DontDestroyOnLoad; prefs and time stay.</summary>
		public static void LoadScene(string name)
		{
			Scene.Unload();
			Application.loadedLevelName = name;
		}

		/// <summary>Takes an object out of the scene so it acts as a prefab: it gets no messages, and Instantiate copies it.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			if (go.activeInHierarchy)
				foreach (var g in go.Subtree()) g.Deactivated();
			go.isAsset = true;
			return go;
		}

		/// <summary>Runs frames: Start where due, FixedUpdate, Update, LateUpdate, due invokes and coroutines, OnGUI, then destruction.</summary>
		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		/// <summary>Steps frames until the scaled time has moved on by at least the given seconds.</summary>
		public static void StepSeconds(float seconds)
		{
			double end = Time.timeAsDouble + seconds - 1e-6;
			int guard = 0;
			while (Time.timeAsDouble < end && guard++ < 20000) Frame();
		}

		private static void Frame()
		{
			Time.Advance();
			Input.BeginFrame();
			foreach (var mb in Scene.Behaviours().ToArray())
			{
				if (mb.started || !mb.awoken || mb.destroyed || !mb.isActiveAndEnabled) continue;
				mb.started = true;
				Guard(() =>
				{
					var routine = mb.Call("Start") as IEnumerator;
					if (routine != null) mb.StartCoroutine(routine);
				});
			}
			Broadcast("FixedUpdate");
			Broadcast("Update");
			Broadcast("LateUpdate");
			Scheduler.RunDue();
			Broadcast("OnGUI");
			Scene.DestroyDue();
			Input.EndFrame();
		}

		private static void Broadcast(string message)
		{
			foreach (var mb in Scene.Behaviours().ToArray())
			{
				if (!mb.started || mb.destroyed || !mb.isActiveAndEnabled) continue;
				Guard(() => mb.Call(message));
			}
		}

		internal static void Guard(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Exceptions.Add(e);
				Debug.LogException(e);
			}
		}

		/// <summary>A key goes down on the next frame and up on the frame after.</summary>
		public static void Press(KeyCode key) { Input.Queue(key.ToString(), true, true); }
		/// <summary>A key goes down on the next frame and stays held until Release.</summary>
		public static void Hold(KeyCode key) { Input.Queue(key.ToString(), true, false); }
		public static void Release(KeyCode key) { Input.Queue(key.ToString(), false, false); }
		/// <summary>A virtual button such as "Jump": down on the next frame, up on the one after.</summary>
		public static void PressButton(string button) { Input.Queue("button:" + button, true, true); }
		/// <summary>An axis such as "Vertical" reads the value on the next frame only.</summary>
		public static void PressAxis(string axis, float value) { Input.QueueAxis(axis, value); }
		/// <summary>Clicks (or taps) at a screen point, origin bottom left, on the next frame.</summary>
		public static void Click(Vector2 screenPoint) { Input.QueueClick(screenPoint); }
	}
}
