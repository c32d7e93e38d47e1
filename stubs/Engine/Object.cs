// Stand-in for the game engine (Unity): objects, game objects, components and their messages.
// No engine runs here; this keeps the scene in memory and is driven by EngineHost.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string _name = string.Empty;
		internal bool destroyed;
		internal bool pendingDestroy;

		public virtual string name
		{
			get { return _name; }
			set { _name = value ?? string.Empty; }
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object other)
		{
			if (other is Object o) return this == o;
			return other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		private static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Scene.ScheduleDestroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (IsNull(obj)) return;
			Scene.DestroyNow(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original, null, null);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Cloner.Clone(original, position, rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, position, rotation);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Scene.Snapshot().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (var go in Scene.Snapshot())
			{
				if (!go.activeInHierarchy) continue;
				var c = go.GetComponent<T>();
				if (c != null) return c;
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		internal bool keepOnLoad;
		private bool _activeSelf = true;
		private Transform _transform;

		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			_transform = new Transform();
			Attach(_transform);
			Scene.Register(this);
			foreach (var t in components) AddComponent(t);
		}

		internal GameObject(string name, bool register)
		{
			this.name = name;
			_transform = new Transform();
			Attach(_transform);
			if (register) Scene.Register(this);
		}

		private void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (!_activeSelf || destroyed) return false;
				var p = _transform.parent;
				return p == null ? !isAsset : p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			var before = Subtree().ToDictionary(g => g, g => g.activeInHierarchy);
			_activeSelf = value;
			foreach (var g in before.Keys)
			{
				bool now = g.activeInHierarchy;
				if (now == before[g]) continue;
				if (now) g.Activated(); else g.Deactivated();
			}
		}

		internal IEnumerable<GameObject> Subtree()
		{
			yield return this;
			foreach (var child in _transform.children.ToArray())
				foreach (var g in child.gameObject.Subtree()) yield return g;
		}

		internal void Activated()
		{
			foreach (var c in components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.destroyed)
				{
					mb.Wake();
					if (mb.enabled && g_activeCheck(mb)) mb.Call("OnEnable");
				}
			}
		}

		private static bool g_activeCheck(MonoBehaviour mb)
		{
			return mb.gameObject.activeInHierarchy && !mb.destroyed;
		}

		internal void Deactivated()
		{
			foreach (var c in components.ToArray())
			{
				if (c is MonoBehaviour mb && mb.awoken && mb.enabled) mb.Call("OnDisable");
				if (c is MonoBehaviour m) m.StopAllCoroutines();
			}
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (c is MonoBehaviour mb && activeInHierarchy)
			{
				mb.Wake();
				if (mb.enabled && activeInHierarchy && !mb.destroyed) mb.Call("OnEnable");
			}
			return c;
		}

		internal void AddCopied(Component c)
		{
			if (c is Transform t)
			{
				components.Remove(_transform);
				_transform = t;
				components.Insert(0, t);
				t.gameObject = this;
				return;
			}
			Attach(c);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (var c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentInChildren<T>(false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			foreach (var g in Subtree())
			{
				if (!includeInactive && !g.activeInHierarchy) continue;
				var c = g.GetComponent(typeof(T));
				if (c != null) return (T)(object)c;
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			foreach (var g in Subtree())
				if (includeInactive || g.activeInHierarchy) list.AddRange(g.GetComponents<T>());
			return list.ToArray();
		}

		public T GetComponentInParent<T>()
		{
			for (var t = _transform; t != null; t = t.parent)
			{
				var c = t.gameObject.GetComponent(typeof(T));
				if (c != null) return (T)(object)c;
			}
			return default(T);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = Deliver(methodName, value, value != null);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void SendMessageUpwards(string methodName)
		{
			SendMessageUpwards(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, object value)
		{
			SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			SendMessageUpwards(methodName, null, options);
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			for (var t = _transform; t != null; t = t.parent)
				received |= t.gameObject.Deliver(methodName, value, value != null);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (var g in Subtree()) received |= g.Deliver(methodName, value, value != null);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		private bool Deliver(string methodName, object value, bool hasValue)
		{
			if (!activeInHierarchy) return false;
			bool received = false;
			foreach (var c in components.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour mb)) continue;
				if (Messages.Invoke(mb, methodName, value, hasValue, out _)) received = true;
			}
			return received;
		}

		public static GameObject Find(string name)
		{
			foreach (var g in Scene.Snapshot())
				if (g.activeInHierarchy && g.name == name) return g;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (var g in Scene.Snapshot())
				if (g.activeInHierarchy && g.tag == tag) return g;
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Scene.Snapshot().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject
		{
			get { return _gameObject; }
			internal set { _gameObject = value; }
		}

		public Transform transform { get { return _gameObject == null ? null : _gameObject.transform; } }

		public override string name
		{
			get { return _gameObject == null ? base.name : _gameObject.name; }
			set { if (_gameObject != null) _gameObject.name = value; else base.name = value; }
		}

		public string tag
		{
			get { return _gameObject.tag; }
			set { _gameObject.tag = value; }
		}

		public bool CompareTag(string tag) { return _gameObject.CompareTag(tag); }
		public T GetComponent<T>() { return _gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return _gameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return _gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return _gameObject.GetComponentInChildren<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive) { return _gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>() { return _gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return _gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName) { _gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { _gameObject.SendMessage(methodName, value); }
		public void SendMessage(string methodName, SendMessageOptions options) { _gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { _gameObject.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName) { _gameObject.SendMessageUpwards(methodName); }
		public void SendMessageUpwards(string methodName, object value) { _gameObject.SendMessageUpwards(methodName, value); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { _gameObject.SendMessageUpwards(methodName, options); }
		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options) { _gameObject.SendMessageUpwards(methodName, value, options); }
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { _gameObject.BroadcastMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				var mb = this as MonoBehaviour;
				if (mb == null || !mb.awoken || gameObject == null || !gameObject.activeInHierarchy || destroyed) return;
				mb.Call(value ? "OnEnable" : "OnDisable");
			}
		}

		public bool isActiveAndEnabled
		{
			get { return _enabled && gameObject != null && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal readonly List<Scheduler.Invocation> invokes = new List<Scheduler.Invocation>();
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		internal void Wake()
		{
			if (awoken) return;
			awoken = true;
			Call("Awake");
		}

		internal object Call(string message)
		{
			object result;
			Messages.Invoke(this, message, null, false, out result);
			return result;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			invokes.Add(new Scheduler.Invocation { method = methodName, due = Time.timeAsDouble + time, order = Scheduler.NextOrder() });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Scheduler.Invocation { method = methodName, due = Time.timeAsDouble + time, repeat = repeatRate, order = Scheduler.NextOrder() });
		}

		public void CancelInvoke()
		{
			invokes.Clear();
		}

		public void CancelInvoke(string methodName)
		{
			invokes.RemoveAll(i => i.method == methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return invokes.Any(i => i.method == methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return StartCoroutine(routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			object result;
			Messages.Invoke(this, methodName, value, value != null, out result);
			var routine = result as IEnumerator;
			if (routine == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return StartCoroutine(routine, methodName);
		}

		private Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			if (gameObject == null || !gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine, methodName);
			coroutines.Add(co);
			co.Advance();
			return co;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (var co in coroutines.Where(c => c.methodName == methodName).ToArray()) co.Stop();
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (var co in coroutines.Where(c => c.routine == routine).ToArray()) co.Stop();
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.Stop();
		}

		public void StopAllCoroutines()
		{
			foreach (var co in coroutines.ToArray()) co.Stop();
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	/// <summary>Finds and calls a message method by name, private ones included, as the engine does.</summary>
	internal static class Messages
	{
		private static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		private static MethodInfo[] Find(Type type, string name)
		{
			MethodInfo[] found;
			if (cache.TryGetValue((type, name), out found)) return found;
			var list = new List<MethodInfo>();
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) list.Add(m);
			}
			found = list.ToArray();
			cache[(type, name)] = found;
			return found;
		}

		public static bool Invoke(MonoBehaviour target, string name, object value, bool hasValue, out object result)
		{
			result = null;
			var methods = Find(target.GetType(), name);
			MethodInfo chosen = null;
			foreach (var m in methods)
			{
				var ps = m.GetParameters();
				if (ps.Length == 1 && (!hasValue || ps[0].ParameterType.IsInstanceOfType(value) || (value == null && !ps[0].ParameterType.IsValueType)))
				{
					if (hasValue || chosen == null) chosen = m;
				}
				else if (ps.Length == 0 && (chosen == null || hasValue == false))
				{
					if (chosen == null || chosen.GetParameters().Length == 1 && !hasValue) chosen = m;
				}
			}
			if (chosen == null) return false;
			var args = chosen.GetParameters().Length == 1 ? new[] { hasValue ? value : DefaultOf(chosen.GetParameters()[0].ParameterType) } : new object[0];
			try
			{
				result = chosen.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}

		private static object DefaultOf(Type t)
		{
			return t.IsValueType ? Activator.CreateInstance(t) : null;
		}
	}
}
