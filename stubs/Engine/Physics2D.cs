// Stand-in for the game engine (Unity): plain 2D physics. Bodies keep what they are given and move
// nothing; colliders answer overlap and point queries. Trigger and collision messages are sent by
// the host, as the physics engine would.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		/// <summary>The forces and torques given, in order.</summary>
		public readonly List<Vector2> forces = new List<Vector2>();
		public readonly List<float> torques = new List<float>();

		public void AddForce(Vector2 force) { forces.Add(force); }
		public void AddTorque(float torque) { torques.Add(torque); }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;

		internal virtual Vector2 Extent { get { return Vector2.one; } }

		internal Rect WorldRect
		{
			get
			{
				var s = transform.lossyScale;
				var c = (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
				var e = Extent;
				float w = System.Math.Abs(e.x * s.x), h = System.Math.Abs(e.y * s.y);
				return new Rect(c.x - w / 2, c.y - h / 2, w, h);
			}
		}

		/// <summary>True while the two colliders' boxes overlap.</summary>
		public bool IsTouching(Collider2D other)
		{
			Rect a = WorldRect, b = other.WorldRect;
			return a.xMin < b.xMax && b.xMin < a.xMax && a.yMin < b.yMax && b.yMin < a.yMax;
		}

		internal bool Takes(int layerMask)
		{
			return !destroyed && enabled && gameObject.activeInHierarchy && (layerMask & (1 << gameObject.layer)) != 0;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal override Vector2 Extent { get { return size; } }
	}

	public class Collision2D
	{
		public Collision2D(Collider2D collider)
		{
			this.collider = collider;
		}

		public Collider2D collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.collider != null;
		}
	}

	public static class Physics2D
	{
		public const int AllLayers = -1;

		private static IEnumerable<Collider2D> Colliders(int layerMask)
		{
			foreach (var g in Scene.Snapshot())
				foreach (var c in g.GetComponents<Collider2D>())
					if (c.Takes(layerMask)) yield return c;
		}

		/// <summary>The first enabled collider on an active object of the masked layers that the circle touches.</summary>
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = AllLayers)
		{
			foreach (var c in Colliders(layerMask))
			{
				var r = c.WorldRect;
				float nx = Mathf.Clamp(point.x, r.xMin, r.xMax), ny = Mathf.Clamp(point.y, r.yMin, r.yMax);
				float dx = point.x - nx, dy = point.y - ny;
				if (dx * dx + dy * dy <= radius * radius) return c;
			}
			return null;
		}

		/// <summary>With a zero direction, the collider under the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			foreach (var c in Colliders(AllLayers))
			{
				var r = c.WorldRect;
				if (origin.x >= r.xMin && origin.x <= r.xMax && origin.y >= r.yMin && origin.y <= r.yMax)
					return new RaycastHit2D { collider = c };
			}
			return new RaycastHit2D();
		}
	}
}
