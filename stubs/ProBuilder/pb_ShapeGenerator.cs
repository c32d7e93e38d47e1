// Stand-in for the ProBuilder mesh tool's shape generator: makes a new game object holding a cube.
using System.Collections.Generic;
using UnityEngine;

namespace ProBuilder2.Common
{
	public static class pb_ShapeGenerator
	{
		// Corner i of the unit cube has x, y, z = bits 0, 1, 2 of i (0 = -0.5, 1 = +0.5).
		private static readonly int[][] Faces =
		{
			new[] { 1, 3, 7, 5 },	// +x
			new[] { 4, 6, 2, 0 },	// -x
			new[] { 2, 6, 7, 3 },	// +y
			new[] { 4, 0, 1, 5 },	// -y
			new[] { 5, 7, 6, 4 },	// +z
			new[] { 0, 2, 3, 1 },	// -z
		};

		/// <summary>A cube of the given size centred on a new game object "Cube": 6 faces of 4 vertices, 8 corners of 3.</summary>
		public static pb_Object CubeGenerator(Vector3 size)
		{
			var vertices = new Vector3[24];
			var corners = new List<int>[8];
			for (int c = 0; c < 8; c++) corners[c] = new List<int>();
			for (int f = 0; f < Faces.Length; f++)
			{
				for (int k = 0; k < 4; k++)
				{
					int c = Faces[f][k];
					vertices[f * 4 + k] = new Vector3(((c & 1) - 0.5f) * size.x, (((c >> 1) & 1) - 0.5f) * size.y, (((c >> 2) & 1) - 0.5f) * size.z);
					corners[c].Add(f * 4 + k);
				}
			}
			var shared = new pb_IndexGroup[8];
			for (int c = 0; c < 8; c++) shared[c] = new pb_IndexGroup(corners[c].ToArray());

			var pb = new GameObject("Cube").AddComponent<pb_Object>();
			pb.Build(vertices, shared);
			return pb;
		}
	}
}
