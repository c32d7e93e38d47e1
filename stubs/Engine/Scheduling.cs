// Stand-in for the game engine (Unity): the scene list, coroutines, invokes, destruction and copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal double resumeAt;
		internal Coroutine waitingFor;
		internal bool done;
		internal int frameStarted;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal void Stop()
		{
			done = true;
			owner.coroutines.Remove(this);
		}

		internal bool Due
		{
			get
			{
				if (done) return false;
				if (waitingFor != null) return waitingFor.done;
				if (frameStarted == Time.frameCount) return false;
				return Time.timeAsDouble + 1e-6 >= resumeAt;
			}
		}

		/// <summary>Runs the routine up to its next yield and decides when it goes on.</summary>
		internal void Advance()
		{
			frameStarted = Time.frameCount;
			waitingFor = null;
			while (!done)
			{
				if (owner.destroyed) { Stop(); return; }
				var top = stack.Peek();
				if (!top.MoveNext())
				{
					stack.Pop();
					if (stack.Count == 0) { Stop(); return; }
					continue;
				}
				var y = top.Current;
				if (y is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				if (y is WaitForSeconds w)
				{
					resumeAt = Time.timeAsDouble + w.seconds;
				}
				else if (y is Coroutine c)
				{
					if (!c.done) waitingFor = c;
					else continue;
					resumeAt = 0;
				}
				else
				{
					resumeAt = 0;
				}
				return;
			}
		}
	}

	internal static class Scheduler
	{
		internal struct Invocation
		{
			public string method;
			public double due;
			public long order;
		}

		private static long order;

		internal static long NextOrder()
		{
			return ++order;
		}

		internal static void Reset()
		{
			order = 0;
		}

		/// <summary>Runs the invokes and coroutines that are due, in the order they were asked for.</summary>
		internal static void RunDue()
		{
			foreach (var mb in Scene.Behaviours())
			{
				if (mb.destroyed) continue;
				foreach (var inv in mb.invokes.Where(i => Time.timeAsDouble + 1e-6 >= i.due).OrderBy(i => i.order).ToArray())
				{
					if (mb.destroyed) break;
					if (!mb.invokes.Remove(inv)) continue;
					EngineHost.Guard(() => mb.Call(inv.method));
				}
				foreach (var co in mb.coroutines.ToArray())
				{
					if (co.Due) EngineHost.Guard(co.Advance);
				}
			}
		}
	}

	/// <summary>Every game object of the running scene, in the order they were made.</summary>
	internal static class Scene
	{
		private static readonly List<GameObject> objects = new List<GameObject>();
		private static readonly List<(Object obj, double due)> doomed = new List<(Object, double)>();

		internal static void Register(GameObject go)
		{
			objects.Add(go);
		}

		internal static void Reset()
		{
			objects.Clear();
			doomed.Clear();
		}

		/// <summary>Destroys every object but those kept on load, as loading another scene does.</summary>
		internal static void Unload()
		{
			foreach (var g in Snapshot())
				if (!g.destroyed && g.transform.parent == null && !g.keepOnLoad) DestroyNow(g);
			doomed.RemoveAll(d => d.obj.destroyed);
		}

		internal static GameObject[] Snapshot()
		{
			return objects.Where(g => !g.destroyed && !g.isAsset).ToArray();
		}

		internal static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (var g in Snapshot())
				foreach (var c in g.components.ToArray())
					if (c is MonoBehaviour mb && !mb.destroyed) yield return mb;
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			doomed.Add((obj, Time.timeAsDouble + t));
		}

		/// <summary>Destroys what is due; the engine does it at the end of the frame.</summary>
		internal static void DestroyDue()
		{
			foreach (var d in doomed.Where(d => Time.timeAsDouble + 1e-6 >= d.due).ToArray())
			{
				doomed.Remove(d);
				DestroyNow(d.obj);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var g in go.Subtree().Reverse().ToArray())
				{
					bool active = g.activeInHierarchy;
					foreach (var c in g.components.ToArray())
						DestroyComponent(c, active);
				}
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				foreach (var g in go.Subtree().ToArray())
				{
					g.destroyed = true;
					objects.Remove(g);
				}
			}
			else if (obj is Component c)
			{
				// A Transform is destroyed and removed here like any other component, whereas
				// Unity refuses to destroy a Transform, logs an error and leaves it in place.
				DestroyComponent(c, c.gameObject != null && c.gameObject.activeInHierarchy);
				if (c.gameObject != null) c.gameObject.components.Remove(c);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		private static void DestroyComponent(Component c, bool active)
		{
			if (c.destroyed) return;
			if (c is MonoBehaviour mb)
			{
				if (active && mb.awoken && mb.enabled) EngineHost.Guard(() => mb.Call("OnDisable"));
				if (mb.awoken) EngineHost.Guard(() => mb.Call("OnDestroy"));
				mb.StopAllCoroutines();
				mb.invokes.Clear();
			}
			c.destroyed = true;
		}
	}

	/// <summary>
	/// Copies a game object with its components and children, as Instantiate does: the copy's fields
	/// take the original's serialized values, and references to the original's own parts point at the copy's.
	/// </summary>
	internal static class Cloner
	{
		private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly Assembly engine = typeof(Object).Assembly;

		internal static Object Clone(Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var made = new List<GameObject>();
			var root = CopyTree(source, null, map, made);
			foreach (var pair in map.ToArray())
				if (pair.Key is Component from) CopyFields(from, pair.Value, map);
			root.name = source.name + "(Clone)";
			var t = root.transform;
			t._parent = null;
			t.localPosition = position;
			t.localRotation = rotation;
			t.localScale = source.transform.lossyScale;
			foreach (var g in made) Scene.Register(g);
			foreach (var g in made)
				if (g.activeInHierarchy) g.Activated();
			return (Object)map[original];
		}

		private static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<GameObject> made)
		{
			var go = new GameObject(src.name, false);
			go.tag = src.tag;
			go.layer = src.layer;
			if (!src.activeSelf) SetInactiveQuiet(go);
			map[src] = go;
			made.Add(go);
			foreach (var c in src.components)
			{
				if (c.destroyed) continue;
				Component copy;
				if (c is Transform st)
				{
					copy = go.transform;
					var tt = (Transform)copy;
					tt.localPosition = st.localPosition;
					tt.localRotation = st.localRotation;
					tt.localScale = st.localScale;
					tt._parent = parent;
					if (parent != null) parent.children.Add(tt);
				}
				else
				{
					copy = (Component)Activator.CreateInstance(c.GetType(), true);
					go.AddCopied(copy);
				}
				map[c] = copy;
			}
			foreach (var child in src.transform.children)
				CopyTree(child.gameObject, go.transform, map, made);
			return go;
		}

		private static void SetInactiveQuiet(GameObject go)
		{
			typeof(GameObject).GetField("_activeSelf", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(go, false);
		}

		private static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (var t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				if (t == typeof(Object) || t == typeof(Component) || t == typeof(MonoBehaviour) || t == typeof(Transform)) continue;
				bool engineType = t.Assembly == engine;
				foreach (var f in t.GetFields(Fields))
				{
					if (f.IsInitOnly || f.IsLiteral) continue;
					if (!engineType && !Serialized(f)) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		private static bool Serialized(FieldInfo f)
		{
			if (f.IsNotSerialized) return false;
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) return false;
			return IsSerializableType(f.FieldType);
		}

		private static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
			// Arrays or lists whose elements are themselves arrays or lists pass this check and
			// get copied. Unity's serializer does not handle such nested containers, so a Unity
			// clone keeps them at their initial values.
			if (t.IsArray) return IsSerializableType(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableType(t.GetGenericArguments()[0]);
			if (t.Assembly == engine) return true;
			return t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t) && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Dictionary<,>));
		}

		private static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (value is Object o)
			{
				object mapped;
				return map.TryGetValue(o, out mapped) ? mapped : o;
			}
			var type = value.GetType();
			if (type.IsPrimitive || type.IsEnum || value is string) return value;
			if (value is Array arr)
			{
				var copy = Array.CreateInstance(type.GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(type);
				foreach (var item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			// A struct is returned as it is, so an Object reference inside a serializable struct
			// still points at the original's part. Unity's Instantiate redirects such references
			// to the copy as well.
			if (type.IsValueType) return value;
			if (type.Assembly == engine || type.IsSerializable)
			{
				var copy = Activator.CreateInstance(type, true);
				CopyFields(value, copy, map);
				return copy;
			}
			return value;
		}
	}
}
