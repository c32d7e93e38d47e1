// Stand-in for the game engine (Unity): cameras, renderers, sprites, materials, particles, the
// animator, audio and gizmos. Nothing is drawn or heard: what the game sets is kept and read back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (var g in Scene.Snapshot())
				{
					if (!g.activeInHierarchy || g.tag != "MainCamera") continue;
					var c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>
		/// This maths treats every camera as orthographic and unrotated, using only its position,
		/// orthographicSize and the screen's aspect; Unity also applies the camera's projection and
		/// rotation.
		/// </summary>
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			var c = transform.position;
			float h = orthographicSize * 2f, w = h * aspect;
			return new Vector3((p.x - c.x) / w + 0.5f, (p.y - c.y) / h + 0.5f, p.z - c.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			var c = transform.position;
			float h = orthographicSize * 2f, w = h * aspect;
			return new Vector3(c.x + (v.x - 0.5f) * w, c.y + (v.y - 0.5f) * h, c.z + v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return ViewportToWorldPoint(new Vector3(p.x / Screen.width, p.y / Screen.height, p.z));
		}
	}

	public class Texture : Object
	{
	}

	/// <summary>A sprite; art is not here, so sprites are blank placeholders with a name.</summary>
	public class Sprite : Object
	{
		public Texture texture { get; set; } = new Texture();

		public Sprite() { }

		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class Shader : Object
	{
		private static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		/// <summary>
		/// Any name gives a shader here, made and cached on first ask, where Unity returns null for
		/// a shader it cannot find.
		/// </summary>
		public static Shader Find(string name)
		{
			Shader s;
			if (!shaders.TryGetValue(name, out s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;

		public Material(Shader shader)
		{
			this.shader = shader;
		}
	}

	public class Renderer : Component
	{
		private Material _material;
		public bool enabled = true;
		public int sortingOrder;

		public Material material
		{
			get { return _material ?? (_material = new Material(Shader.Find("Sprites/Default"))); }
			set { _material = value; }
		}

		/// <summary>True while the object's position lies inside the main camera's view.</summary>
		public bool isVisible
		{
			get
			{
				var cam = Camera.main;
				if (cam == null || !enabled || !gameObject.activeInHierarchy) return false;
				var v = cam.WorldToViewportPoint(transform.position);
				return v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1;
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;

		/// <summary>
		/// This colour is routed through the material here, so it shares state with material.color;
		/// in Unity, SpriteRenderer.color is kept apart from the material's colour.
		/// </summary>
		public Color color
		{
			get { return material.color; }
			set { material.color = value; }
		}
	}

	/// <summary>Emits nothing; the game only ever stops it.</summary>
	public class ParticleSystem : Component
	{
		public void Stop() { }
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName(string name)
		{
			return state == name;
		}
	}

	/// <summary>Keeps its parameters and the state asked for per layer; it plays no animation.</summary>
	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public readonly Dictionary<int, string> states = new Dictionary<int, string>();
		/// <summary>Every state passed to Play and every trigger set, in order.</summary>
		public readonly List<string> history = new List<string>();
		public float speed = 1f;
		public RuntimeAnimatorController runtimeAnimatorController;

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetInteger(string name, int value) { parameters[name] = value; }

		public void SetTrigger(string name)
		{
			parameters[name] = true;
			history.Add(name);
		}


		public bool GetBool(string name)
		{
			object v;
			return parameters.TryGetValue(name, out v) && v is bool b && b;
		}

		public int GetInteger(string name)
		{
			object v;
			return parameters.TryGetValue(name, out v) && v is int i ? i : 0;
		}

		public void Play(string stateName) { Play(stateName, 0); }

		public void Play(string stateName, int layer, float normalizedTime = float.NegativeInfinity)
		{
			states[layer < 0 ? 0 : layer] = stateName;
			history.Add(stateName);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			string s;
			states.TryGetValue(layerIndex, out s);
			return new AnimatorStateInfo { state = s };
		}
	}

	public class AudioClip : Object
	{
		public AudioClip() { }

		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	/// <summary>Records what it was asked to play and at what volume.</summary>
	public class AudioSource : Behaviour
	{
		public struct Played
		{
			public AudioClip clip;
			public float volume;
		}

		public readonly List<Played> played = new List<Played>();
		public AudioClip clip;
		public bool mute;
		public bool loop;
		public float volume = 1f;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop or Pause, however long the clip is, whereas in Unity it
		/// turns false when a clip that does not loop ends.
		/// </summary>
		public void Play()
		{
			isPlaying = clip != null;
			played.Add(new Played { clip = clip, volume = volume });
		}

		public void PlayOneShot(AudioClip clip)
		{
			PlayOneShot(clip, 1f);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			played.Add(new Played { clip = clip, volume = volume * volumeScale });
		}

		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }

		public AudioClip LastPlayed { get { return played.Count == 0 ? null : played[played.Count - 1].clip; } }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
