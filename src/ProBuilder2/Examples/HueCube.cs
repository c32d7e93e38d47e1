/*
 * Builds a unit cube with ProBuilder and gives each shared-index group, meaning vertices at one
 * position, its own fully saturated hue. The hues are spaced evenly around the color wheel.
 */
using UnityEngine;
using ProBuilder2.Common;

namespace ProBuilder2.Examples
{
	public class HueCube : MonoBehaviour
	{
		pb_Object pb;

		void Start ()
		{
			pb = pb_ShapeGenerator.CubeGenerator(Vector3.one);

			int sc = pb.sharedIndices.Length;
			Color[] hues = new Color[sc];
			for(int i = 0; i < sc; i++)
				hues[i] = HSVtoRGB((float)i / sc * 360f, 1f, 1f);

			Color[] colors = pb.colors;

			for(int i = 0; i < pb.sharedIndices.Length; i++)
			{
				foreach(int common in pb.sharedIndices[i].array)
					colors[common] = hues[i];
			}

			pb.SetColors(colors);
			pb.Refresh();
		}

		static Color HSVtoRGB(float h, float s, float v)
		{
			if(s == 0f)
				return new Color(v,v,v,1f);
			// Splits hue into six 60-degree sectors, where i picks the sector and f is the
			// position inside it.
			h /= 60f;
			float r, g, b;
			int i = (int) Mathf.Floor(h);
			float f = h - i;
			float p = v*(1 - s);
			float q = v*(1 - s*f);
			float t = v*(1 - s*(1 - f));
			switch (i)
			{
			case 0:
				r = v; g = t; b = p; break;
			case 1:
				r = q; g = v; b = p; break;
			case 2:
				r = p; g = v; b = t; break;
			case 3:
				r = p; g = q; b = v; break;
			case 4:
				r = t; g = p; b = v; break;
			default:
				r = v; g = p; b = q; break;
			}
			return new Color(r, g, b, 1f);
		}
	}
}
