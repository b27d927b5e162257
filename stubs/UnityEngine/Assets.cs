// Stand-in for the Unity engine: resources from files, materials and renderers, lights, audio, prefs, ping, attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>The folder the resources are read from: Resources/ beside the program.</summary>
		public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		/// <summary>A .txt file gives a TextAsset, an image a Texture2D; a missing file gives null.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(folder, path);
			if (File.Exists(file + ".txt")) return new TextAsset(File.ReadAllText(file + ".txt")) { name = Path.GetFileName(path) };
			// An image gives an empty Texture2D named after the file, and its pixels are not read,
			// unlike Unity's Resources.Load.
			if (File.Exists(file + ".png") || File.Exists(file + ".jpg")) return new Texture2D { name = Path.GetFileName(path) };
			return null;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
		public override string ToString() { return text; }
	}

	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture : Object
	{
		public TextureWrapMode wrapMode;
	}

	public class Texture2D : Texture { }

	public class Font : Object { }

	public class Shader : Object
	{
		/// <summary>
		/// Always returns a shader, even for a name that matches none, where Unity's Shader.Find
		/// returns null.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	/// <summary>Colours, textures and texture offsets kept by property name.</summary>
	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Shader shader;

		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public Material(Material source)
		{
			name = source.name;
			shader = source.shader;
			props = new Dictionary<string, object>(source.props);
		}

		object Get(string key, object none) { object v; return props.TryGetValue(key, out v) ? v : none; }
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Color GetColor(string prop) { return (Color)Get(prop, Color.white); }
		public void SetColor(string prop, Color value) { props[prop] = value; }
		public Texture GetTexture(string prop) { return (Texture)Get(prop, null); }
		public void SetTexture(string prop, Texture value) { props[prop] = value; }
		public Vector2 GetTextureOffset(string prop) { return (Vector2)Get(prop + "_ST", new Vector2(0, 0)); }
		public void SetTextureOffset(string prop, Vector2 value) { props[prop + "_ST"] = value; }
	}

	/// <summary>material and materials give this renderer its own copies of the shared materials, made on first use.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] shared = new Material[0];
		bool instanced;

		public Material sharedMaterial
		{
			get { return shared.Length > 0 ? shared[0] : null; }
			set { shared = new[] { value }; instanced = false; }
		}
		public Material[] sharedMaterials { get { return shared; } set { shared = value; instanced = false; } }
		public Material material { get { return materials.Length > 0 ? materials[0] : null; } set { sharedMaterial = value; } }
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					instanced = true;
					shared = Array.ConvertAll(shared, m => m == null ? null : new Material(m) { name = m.name + " (Instance)" });
				}
				return shared;
			}
			set { shared = value; instanced = true; }
		}

		internal void CopyMaterials()
		{
			shared = (Material[])shared.Clone();
			if (instanced) shared = Array.ConvertAll(shared, m => m == null ? null : new Material(m));
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int vertexCount { get { return vertices.Length; } }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Animator : Behaviour
	{
		/// <summary>The state last asked to play.</summary>
		public string state;
		public void Play(string stateName) { state = stateName; }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = lengthSamples / (float)frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float vol = 1;
		bool playing;
		float started;

		public float volume { get { return vol; } set { vol = Mathf.Clamp01(value); } }
		/// <summary>
		/// No sound is played. A source with a clip counts as playing for clip.length seconds of
		/// Time.time after Play. A source with no clip counts as playing until Stop, unlike Unity,
		/// where it does not play at all.
		/// </summary>
		public bool isPlaying { get { return playing && (loop || clip == null || Time.time - started < clip.length); } }
		public void Play() { playing = true; started = Time.time; }
		public void Stop() { playing = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioLowPassFilter : Behaviour { }

	/// <summary>Kept in memory; Save writes them to file when one is set, and Load reads it back.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static string file;

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		public static IEnumerable<KeyValuePair<string, object>> All() { return values; }

		public static void Save()
		{
			if (file == null) return;
			var lines = new List<string>();
			foreach (var kv in values)
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : "float") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}

		public static void Load(string path)
		{
			file = path;
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				var p = line.Split('\t');
				if (p.Length != 3) continue;
				if (p[1] == "int") values[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
				else values[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
			}
		}
	}

	/// <summary>A real ICMP echo; isDone turns true once the reply has come. Frames here take no real time, so a check
	/// waits a few milliseconds for a reply on its way, as the frames between two checks would.</summary>
	public sealed class Ping
	{
		readonly Task<System.Net.NetworkInformation.PingReply> reply;
		public Ping(string address)
		{
			try { reply = new System.Net.NetworkInformation.Ping().SendPingAsync(address, 2000); }
			catch (Exception) { reply = null; }
		}
		public bool isDone
		{
			get
			{
				if (reply == null) return false;
				try { reply.Wait(20); } catch (AggregateException) { return false; }
				return reply.IsCompleted && reply.Result.Status == System.Net.NetworkInformation.IPStatus.Success;
			}
		}
	}

	/// <summary>
	/// The header text is dropped; Unity's HeaderAttribute keeps it in a field for the inspector.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	/// <summary>
	/// min and max are dropped; Unity's RangeAttribute keeps them in fields for the inspector
	/// slider.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}

namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
	}
}
