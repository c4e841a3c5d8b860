// Stand-ins for engine components and assets that the game holds, switches or plays. There is no physics, audio or
// particle renderer here: a ParticleSystem only knows whether it plays, an Animation which clip plays until its
// length has passed, a Material which textures and colours were set on it; sounds are not heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public int particleCount { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Clear()
		{
			particleCount = 0;
		}
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
		}
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
	}

	public class Animation : Behaviour
	{
		float _endTime;

		public AnimationClip clip { get; set; }

		public bool Play()
		{
			if (clip == null)
				return false;
			_endTime = Time.time + clip.length;
			return true;
		}

		public void Stop()
		{
			_endTime = Time.time;
		}

		public bool IsPlaying(string name)
		{
			return clip != null && clip.name == name && Time.time < _endTime;
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		public Shader shader { get; private set; }

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		readonly Dictionary<string, Vector4> _vectors = new Dictionary<string, Vector4>();

		public float GetFloat(string name)
		{
			Vector4 value;
			return _vectors.TryGetValue(name, out value) ? value.x : 0f;
		}

		public void SetFloat(string name, float value)
		{
			_vectors[name] = new Vector4(value, 0f, 0f, 0f);
		}

		public void SetVector(string name, Vector4 value)
		{
			_vectors[name] = value;
		}

		public Texture GetTexture(string name)
		{
			Texture texture;
			return _textures.TryGetValue(name, out texture) ? texture : null;
		}

		public void SetTexture(string name, Texture texture)
		{
			_textures[name] = texture;
		}

		public Color GetColor(string name)
		{
			Color color;
			return _colors.TryGetValue(name, out color) ? color : Color.clear;
		}

		public void SetColor(string name, Color color)
		{
			_colors[name] = color;
		}
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public class Renderer : Component
	{
		public Material material { get; set; }

		/// <summary>The size of what it draws: its object's scale, there being no meshes here.</summary>
		public Bounds bounds
		{
			get { return new Bounds { size = transform.localScale }; }
		}
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Material[] materials { get; set; }
	}

	public class ParticleRenderer : Renderer
	{
	}

	public static class Input
	{
		internal static int[] mouseButtonsHeld = new int[0];

		public static bool GetMouseButton(int button)
		{
			return System.Array.IndexOf(mouseButtonsHeld, button) >= 0;
		}
	}
}
