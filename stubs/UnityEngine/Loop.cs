// Stand-in for the Unity engine: the player loop (one Step() a frame, 0.02 s of game time), coroutines and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: the player and the tests drive the game through it.</summary>
	public static class Loop
	{
		public const float FrameTime = 0.02f;
		/// <summary>Scene builders by name, registered by the host; LoadLevel runs them.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<BoxCollider> colliders = new List<BoxCollider>();
		internal static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly HashSet<long> touching = new HashSet<long>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool loading;
		static string pendingScene;
		static AsyncOperation pendingOp;
		internal static double clock;

		/// <summary>Runs one frame: Start, FixedUpdate and triggers, Update, coroutines, LateUpdate, OnGUI, destroys, scene loads.</summary>
		public static void Step()
		{
			Time.frameCount++;
			// Here deltaTime is always FrameTime times timeScale, unlike Unity, where it follows
			// the real frame time. FixedUpdate below also runs at most once a frame. In Unity it
			// runs on its own fixed step, which can fire zero or several times in one frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			var list = behaviours.ToArray();
			foreach (var b in list)
				if (!b.started && b.isActiveAndEnabled)
				{
					b.started = true;
					var r = Call(b, "Start", null) as IEnumerator;
					if (r != null) b.StartCoroutine(r);
				}
			if (Time.timeScale > 0)
			{
				foreach (var b in list) if (b.started && b.isActiveAndEnabled) Call(b, "FixedUpdate", null);
				Triggers();
			}
			foreach (var b in list) if (b.started && b.isActiveAndEnabled) Call(b, "Update", null);
			foreach (var c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner == null || !c.owner.gameObject.activeInHierarchy) c.done = true;
				else if (c.Ready()) Advance(c);
			}
			coroutines.RemoveAll(c => c.done);
			foreach (var b in list) if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate", null);
			foreach (var b in list) if (b.started && b.isActiveAndEnabled) Call(b, "OnGUI", null);
			GUI.pressed = null;
			foreach (var d in pendingDestroy.ToArray())
				if (d.Value <= Time.time + 1e-4f) { pendingDestroy.Remove(d); DestroyNow(d.Key); }
			if (pendingScene != null) LoadScene(pendingScene);
			Input.EndFrame();
		}

		/// <summary>Runs frames for the given seconds of unscaled time.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames; i++) Step();
		}

		/// <summary>Destroys every object (kept ones too) with their callbacks and starts the engine afresh.</summary>
		public static void Reset()
		{
			foreach (var go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
			coroutines.Clear();
			pendingDestroy.Clear();
			touching.Clear();
			pendingScene = null;
			clock = 0;
			Time.time = 0;
			Time.timeScale = 1;
			Application.loadedLevelName = "";
			AudioListener.volume = 1;
			Input.EndFrame();
			Input.Release();
			PlayerPrefs.DeleteAll();
		}

		public static void RequestScene(string name, AsyncOperation op)
		{
			pendingScene = name;
			pendingOp = op;
		}

		/// <summary>Destroys all objects not kept across loads, then builds the named scene and wakes its objects.</summary>
		public static void LoadScene(string name)
		{
			pendingScene = null;
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded");
				return;
			}
			foreach (var go in objects.ToArray())
				if (!go.destroyed && go.transform.parent == null && !go.keep) DestroyNow(go);
			Application.loadedLevelName = name;
			int first = objects.Count;
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (var go in objects.GetRange(first, objects.Count - first).ToArray())
				if (go.transform.parent == null) Refresh(go);
			if (pendingOp != null) { pendingOp.isDone = true; pendingOp = null; }
		}

		internal static void Register(Component c)
		{
			if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
			if (c is BoxCollider) colliders.Add((BoxCollider)c);
		}

		/// <summary>Sends Awake, OnEnable and OnDisable to the behaviours below go whose state changed.</summary>
		internal static void Refresh(GameObject go)
		{
			if (loading || go.destroyed) return;
			bool active = go.activeInHierarchy;
			foreach (var c in go.components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b == null) continue;
				if (active && !b.awoken) { b.awoken = true; Call(b, "Awake", null); }
				bool on = active && b.enabled && !b.destroyed;
				if (on != b.onEnabled)
				{
					b.onEnabled = on;
					Call(b, on ? "OnEnable" : "OnDisable", null);
				}
			}
			foreach (var t in go.transform.children.ToArray()) Refresh(t.gameObject);
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			var go = o as GameObject;
			if (go != null)
			{
				foreach (var t in go.transform.children.ToArray()) DestroyNow(t.gameObject);
				foreach (var c in go.components.ToArray()) DestroyNow(c);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				go.destroyed = true;
				objects.Remove(go);
				return;
			}
			var b = o as MonoBehaviour;
			if (b != null)
			{
				if (b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable", null); }
				if (b.awoken) Call(b, "OnDestroy", null);
				behaviours.Remove(b);
			}
			if (o is BoxCollider) colliders.Remove((BoxCollider)o);
			o.destroyed = true;
			var comp = o as Component;
			if (comp != null && !(comp is Transform)) comp.gameObject.components.Remove(comp);
		}

		internal static IEnumerable<Component> ActiveComponents(Type type)
		{
			foreach (var go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (var c in go.components.ToArray())
						if (type.IsInstanceOfType(c)) yield return c;
		}

		/// <summary>Copies a hierarchy with its components; references inside it point at the copies.</summary>
		internal static Object Instantiate(Object original)
		{
			var srcGo = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			var copy = Clone(srcGo, null, map);
			copy.name = srcGo.name + "(Clone)";
			foreach (var pair in map)
			{
				if (!(pair.Value is Component) || pair.Value is Transform) continue;
				for (var type = pair.Value.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var v = f.GetValue(pair.Value) as Object;
						Object mapped;
						if (!ReferenceEquals(v, null) && map.TryGetValue(v, out mapped)) f.SetValue(pair.Value, mapped);
					}
			}
			Refresh(copy);
			return original is GameObject ? (Object)copy : map[original];
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			bool wasLoading = loading;
			loading = true;
			var go = new GameObject(src.name);
			map[src] = go;
			map[src.transform] = go.transform;
			var t = go.transform;
			if (parent != null) t.SetParent(parent, false);
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			if (!src.activeSelf) go.SetActive(false);
			foreach (var c in src.components)
			{
				if (c is Transform) continue;
				var cc = (Component)c.Copy();
				cc.gameObject = go;
				var b = cc as MonoBehaviour;
				if (b != null) { b.awoken = b.onEnabled = b.started = false; }
				var r = cc as Renderer;
				if (r != null) r.CopyMaterials();
				go.components.Add(cc);
				Register(cc);
				map[c] = cc;
			}
			foreach (var child in src.transform.children.ToArray()) Clone(child.gameObject, t, map);
			loading = wasLoading;
			return go;
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
			methods[key] = m;
			return m;
		}

		/// <summary>Calls a message method by name, whatever its access; an exception is logged and the loop goes on.</summary>
		internal static object Call(MonoBehaviour b, string name, object arg)
		{
			var m = Method(b.GetType(), name);
			if (m == null) return null;
			try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		/// <summary>Sends a message to every active object, as the engine does with OnApplicationFocus and OnApplicationPause.</summary>
		public static void Broadcast(string name, object arg)
		{
			foreach (var go in objects.ToArray()) if (go.activeInHierarchy) Send(go, name, arg);
		}

		/// <summary>Calls the method on every behaviour of go that has it; false when none has.</summary>
		public static bool Send(GameObject go, string name, object arg)
		{
			bool found = false;
			foreach (var c in go.components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b == null || b.destroyed || Method(b.GetType(), name) == null) continue;
				found = true;
				Call(b, name, arg);
			}
			return found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (var c in coroutines) if (ReferenceEquals(c.owner, owner)) c.done = true;
		}

		static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e) { Debug.LogException(e); c.done = true; return; }
			c.wait = c.routine.Current;
			c.frame = Time.frameCount;
			var w = c.wait as WaitForSeconds;
			if (w != null) c.until = clock + w.seconds;
			var nested = c.wait as IEnumerator;
			if (nested != null) c.wait = StartCoroutine(c.owner, nested);
		}

		/// <summary>Sends OnTriggerEnter/OnTriggerExit to both objects of each pair of overlapping colliders where one is a trigger.</summary>
		static void Triggers()
		{
			var live = colliders.FindAll(c => c.enabled && c.gameObject.activeInHierarchy);
			var boxes = live.ConvertAll(c => c.WorldBox());
			var now = new HashSet<long>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					// Any pair with a trigger counts here, with no Rigidbody, and no OnTriggerStay
					// is ever sent. Unity sends trigger messages only when a Rigidbody takes part
					// in the pair, and it sends OnTriggerStay while the colliders overlap.
					if (!live[i].isTrigger && !live[j].isTrigger || Physics.Ignored(live[i], live[j])) continue;
					Collider a = live[i], b = live[j];
					if (a.GetInstanceID() > b.GetInstanceID()) { var s = a; a = b; b = s; }
					long key = (long)a.GetInstanceID() << 32 | (uint)b.GetInstanceID();
					if (!BoxCollider.Overlap(boxes[i], boxes[j])) continue;
					now.Add(key);
					if (touching.Contains(key)) continue;
					touching.Add(key);
					Send(a.gameObject, "OnTriggerEnter", b);
					if (b.enabled && b.gameObject.activeInHierarchy) Send(b.gameObject, "OnTriggerEnter", a);
				}
			foreach (var key in new List<long>(touching))
			{
				if (now.Contains(key)) continue;
				touching.Remove(key);
				Collider a = live.Find(c => c.GetInstanceID() == (int)(key >> 32)), b = live.Find(c => c.GetInstanceID() == (int)key);
				if (a == null || b == null) continue;
				Send(a.gameObject, "OnTriggerExit", b);
				Send(b.gameObject, "OnTriggerExit", a);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime = Loop.FrameTime;
		public static float time;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object wait;
		internal double until;
		internal int frame;
		internal bool done;

		internal bool Ready()
		{
			if (Time.frameCount <= frame) return false;
			if (wait is WaitForSeconds) return Loop.clock >= until - 1e-6;
			if (wait is Coroutine) return ((Coroutine)wait).done;
			if (wait is AsyncOperation) return ((AsyncOperation)wait).isDone;
			return true;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer }

	public enum SystemLanguage { Chinese, English, French, German, Russian, Spanish, ChineseSimplified, ChineseTraditional, Unknown }

	public static class Application
	{
		public static string loadedLevelName = "";
		/// <summary>Set by the host before the first scene.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static int targetFrameRate = -1;
		public static void LoadLevel(string name) { Loop.RequestScene(name, null); }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			var op = new AsyncOperation();
			Loop.RequestScene(name, op);
			return op;
		}
		/// <summary>
		/// Only prints the URL to the console, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes in this stub, unlike Unity, where width and height report the real screen or
		/// window.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Profiler
	{
		public static int maxNumberOfSamplesPerFrame;
	}

	public static class Debug
	{
		/// <summary>
		/// Log, LogWarning and LogError all write the same plain line to the console here, with no
		/// level or context object, unlike Unity's console.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine(message); }
		public static void LogException(Exception e)
		{
			string trace = e.StackTrace ?? "";
			// Prints the exception type, the message and only the first line of the stack trace,
			// unlike Unity, which logs the full trace.
			Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + trace.Split('\n')[0].TrimEnd());
		}
	}
}
