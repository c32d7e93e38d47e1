// Stand-in for the ProBuilder mesh tool's mesh component: vertices, triangles, shared-index groups and vertex colours.
using System;
using UnityEngine;

namespace ProBuilder2.Common
{
	/// <summary>The indices of vertices that sit at the same place (one corner of the shape).</summary>
	[Serializable]
	public class pb_IndexGroup
	{
		public int[] array;

		public pb_IndexGroup(int[] array)
		{
			this.array = array;
		}
	}

	public class pb_Object : MonoBehaviour
	{
		[SerializeField] private Vector3[] _vertices = new Vector3[0];
		[SerializeField] private int[] _triangles = new int[0];
		[SerializeField] private pb_IndexGroup[] _sharedIndices = new pb_IndexGroup[0];
		[SerializeField] private Color[] _colors = new Color[0];

		/// <summary>How many times Refresh was called.</summary>
		public int refreshCount { get; private set; }

		public int vertexCount { get { return _vertices.Length; } }
		/// <summary>A copy of the vertex positions, local to the object.</summary>
		public Vector3[] vertices { get { return (Vector3[])_vertices.Clone(); } }
		/// <summary>A copy of the triangle list, three vertex indices each, clockwise seen from outside.</summary>
		public int[] triangles { get { return (int[])_triangles.Clone(); } }
		public pb_IndexGroup[] sharedIndices { get { return _sharedIndices; } }
		/// <summary>A copy of the vertex colours, one per vertex.</summary>
		public Color[] colors { get { return (Color[])_colors.Clone(); } }

		internal void Build(Vector3[] vertices, int[] triangles, pb_IndexGroup[] sharedIndices)
		{
			_vertices = vertices;
			_triangles = triangles;
			_sharedIndices = sharedIndices;
			_colors = new Color[vertices.Length];
			for (int i = 0; i < _colors.Length; i++) _colors[i] = Color.white;
		}

		public void SetColors(Color[] colors)
		{
			if (colors == null) throw new ArgumentNullException("colors");
			if (colors.Length != _vertices.Length) throw new ArgumentException("SetColors needs one colour per vertex (" + _vertices.Length + "), got " + colors.Length + ".");
			_colors = (Color[])colors.Clone();
		}

		public void Refresh()
		{
			refreshCount++;
		}
	}
}
