// Stand-in for the ProBuilder mesh tool's mesh component: vertices, shared-index groups and vertex colours.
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
		[SerializeField] private pb_IndexGroup[] _sharedIndices = new pb_IndexGroup[0];
		[SerializeField] private Color[] _colors = new Color[0];

		public pb_IndexGroup[] sharedIndices { get { return _sharedIndices; } }
		/// <summary>A copy of the vertex colours, one per vertex.</summary>
		public Color[] colors { get { return (Color[])_colors.Clone(); } }

		internal void Build(Vector3[] vertices, pb_IndexGroup[] sharedIndices)
		{
			_vertices = vertices;
			_sharedIndices = sharedIndices;
			_colors = new Color[vertices.Length];
			for (int i = 0; i < _colors.Length; i++) _colors[i] = Color.white;
		}

		public void SetColors(Color[] colors)
		{
			_colors = (Color[])colors.Clone();
		}

		/// <summary>Nothing is drawn here, so there is no mesh to rebuild.</summary>
		public void Refresh()
		{
		}
	}
}
