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

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Cloner.Clone(original, position, rotation);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Scene.Snapshot().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		internal bool keepOnLoad;
		private bool _activeSelf = true;
		private Transform _transform;

		/// <summary>
		/// Any string is accepted as a tag here, and CompareTag and FindGameObjectWithTag just
		/// compare strings; Unity throws for a tag that is not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) : this(name, true) { }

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
					if (mb.enabled && activeInHierarchy && !mb.destroyed) mb.Call("OnEnable");
				}
			}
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

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Subtree().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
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

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Send(new[] { this }, methodName, value, options);
		}

		/// <summary>Calls the method on this object and on every parent.</summary>
		public void SendMessageUpwards(string methodName, SendMessageOptions options)
		{
			var targets = new List<GameObject>();
			for (var t = _transform; t != null; t = t.parent) targets.Add(t.gameObject);
			Send(targets, methodName, null, options);
		}

		private static void Send(IEnumerable<GameObject> targets, string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (var g in targets) received |= g.Deliver(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		private bool Deliver(string methodName, object value)
		{
			if (!activeInHierarchy) return false;
			bool received = false;
			foreach (var c in components.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour mb)) continue;
				if (Messages.Invoke(mb, methodName, value, out _)) received = true;
			}
			return received;
		}

		/// <summary>
		/// Names are matched whole here, so a name that contains '/' is not read as a path through
		/// the hierarchy, as Unity reads it.
		/// </summary>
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
		public T GetComponentInChildren<T>(bool includeInactive = false) { return _gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return _gameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return _gameObject.GetComponentInParent<T>(); }
		public void SendMessage(string methodName, SendMessageOptions options) { _gameObject.SendMessage(methodName, options); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { _gameObject.SendMessage(methodName, value, options); }
		public void SendMessageUpwards(string methodName, SendMessageOptions options) { _gameObject.SendMessageUpwards(methodName, options); }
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
			Messages.Invoke(this, message, null, out result);
			return result;
		}

		public void Invoke(string methodName, float time)
		{
			invokes.Add(new Scheduler.Invocation { method = methodName, due = Time.timeAsDouble + time, order = Scheduler.NextOrder() });
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (gameObject == null || !gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine(this, routine);
			coroutines.Add(co);
			co.Advance();
			return co;
		}

		public void StopCoroutine(Coroutine routine)
		{
			routine.Stop();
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

		public static bool Invoke(MonoBehaviour target, string name, object value, out object result)
		{
			result = null;
			bool hasValue = value != null;
			var methods = Find(target.GetType(), name);
			var none = methods.FirstOrDefault(m => m.GetParameters().Length == 0);
			var one = methods.FirstOrDefault(m => m.GetParameters().Length == 1 && (!hasValue || m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
			var chosen = hasValue ? one ?? none : none ?? one;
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
