// The host's input: one typed command a line, as a user's taps, drags, keys and the device would give them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Turns a text line into calls on the scene. Run splits the line, and Execute picks a case by the
/// first word. Most cases send messages with Loop.Send or set the Input fields, then call Loop.Step
/// so scripts see each change before the next one. Show and the listing commands only print.
/// </summary>
public static class Commands
{
	/// <summary>
	/// Every number parsed or printed here uses the invariant culture. This keeps "0.5" meaning one
	/// half under any system locale, so a command script reads the same on every machine.
	/// </summary>
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	/// <summary>Runs one command line; a bad path or argument prints one error line.</summary>
	public static void Run(string line)
	{
		// A blank line, or one that is only a # comment, splits to no words and does nothing.
		var args = Split(line);
		if (args.Count == 0) return;
		try
		{
			// Execute also gets the raw line, because "type" and "gui" take their text from it to
			// keep spaces. A missing argument makes a List index throw
			// ArgumentOutOfRangeException. That is an ArgumentException, so the filter turns it
			// into an error line. Exceptions of other kinds leave Run uncaught.
			Execute(args[0], args.Skip(1).ToList(), line);
		}
		catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is KeyNotFoundException)
		{
			Console.WriteLine("error: " + e.Message);
		}
	}

	/// <summary>Words split at spaces; "double quotes" keep a path with spaces together; # starts a comment.</summary>
	static List<string> Split(string line)
	{
		var list = new List<string>();
		var word = new System.Text.StringBuilder();
		// any marks that a word has begun, even with no characters, so "" gives one empty word.
		// Runs of spaces give no empty words, because any is false between them.
		bool quoted = false, any = false;
		foreach (char c in line)
		{
			// The quote characters are dropped, and a quote in mid-word just joins the parts. For
			// example, type "My Box/Input" hi splits to type, My Box/Input and hi.
			if (c == '"') { quoted = !quoted; any = true; continue; }
			// A # inside quotes stays part of the word.
			if (c == '#' && !quoted) break;
			// Only the space character separates words, so a tab stays inside a word.
			if (c == ' ' && !quoted)
			{
				if (any) list.Add(word.ToString());
				word.Clear();
				any = false;
				continue;
			}
			word.Append(c);
			any = true;
		}
		// The last word is added here. An unclosed quote simply runs to the end of the line.
		if (any) list.Add(word.ToString());
		return list;
	}

	/// <summary>An active object by path, or an inactive one below an active ancestor on the path.</summary>
	static GameObject Find(string path)
	{
		// GameObject.Find returns active objects only, so this first try misses anything inactive
		// on the path.
		var go = GameObject.Find(path);
		var parts = path.Split('/');
		// Tries ever shorter active prefixes, with the rest of the path searched below them by
		// transform.Find, which also finds inactive children. For UI Root/Settings/MusicBar with
		// Settings inactive: k=2 fails, then k=1 finds UI Root, then Settings/MusicBar is found
		// below it. k never reaches 0, so an inactive root object is not found.
		for (int k = parts.Length - 1; go == null && k > 0; k--)
		{
			var parent = GameObject.Find(string.Join("/", parts, 0, k));
			var child = parent == null ? null : parent.transform.Find(string.Join("/", parts, k, parts.Length - k));
			if (child != null) go = child.gameObject;
		}
		// The message reaches the user through Run's catch as "error: no object PATH".
		if (go == null) throw new ArgumentException("no object " + path);
		return go;
	}

	static float Num(string s) { return float.Parse(s, Inv); }

	/// <summary>
	/// arg stays null for messages that take no argument, such as OnClick.
	/// </summary>
	static void Send(GameObject go, string method, object arg = null) { Loop.Send(go, method, arg); }

	/// <summary>
	/// a holds the words after the command. line is the raw text, used where the split would lose
	/// spaces.
	/// </summary>
	static void Execute(string command, List<string> a, string line)
	{
		GameObject go;
		switch (command)
		{
			case "wait":
				Loop.Run(Num(a[0]));
				break;
			// The release and OnClick go out in the same step, release first, so an OnClick
			// handler sees the press already ended.
			case "click":
				go = Find(a[0]);
				Send(go, "OnPress", true);
				Loop.Step();
				Send(go, "OnPress", false);
				Send(go, "OnClick");
				Loop.Step();
				break;
			case "press":
			case "release":
				// One case serves both words. The flag is true only for "press".
				Send(Find(a[0]), "OnPress", command == "press");
				Loop.Step();
				break;
			case "hover":
				// Any word but "on" counts as off.
				Send(Find(a[0]), "OnHover", a[1] == "on");
				Loop.Step();
				break;
			// The bar is held pressed while its value changes and for three further steps, so
			// scripts that read it while pressed see the new value. The value is not clamped here.
			case "slide":
				go = Find(a[0]);
				var bar = go.GetComponent<UIScrollBar>();
				if (bar == null) throw new ArgumentException(a[0] + " has no UIScrollBar");
				Send(go, "OnPress", true);
				Loop.Step();
				bar.value = Num(a[1]);
				for (int i = 0; i < 3; i++) Loop.Step();
				Send(go, "OnPress", false);
				Loop.Step();
				break;
			case "type":
				var input = Find(a[0]).GetComponent<UIInput>();
				if (input == null) throw new ArgumentException(a[0] + " has no UIInput");
				// Finds where the text starts after the path, stepping past a closing quote if the
				// path was quoted. For type Search hello world: IndexOf gives 5, plus 6 gives 11,
				// which is the space, so the value becomes "hello world". A # after the path stays
				// in the text. With nothing after the path, the value is empty.
				int at = line.IndexOf(a[0]) + a[0].Length + (line.Contains("\"" + a[0] + "\"") ? 1 : 0);
				// The input is selected, then its value is set, then it is deselected, each in its
				// own step, as a user focusing, typing and leaving would do.
				input.isSelected = true;
				Loop.Step();
				input.value = line.Length > at + 1 ? line.Substring(at + 1) : "";
				Loop.Step();
				input.isSelected = false;
				Loop.Step();
				break;
			case "tap":
				go = Find(a[0]);
				// Unlike click, this also sets the mouse position and button 0. Scripts that poll
				// Input see the tap as well as those that get messages.
				Input.mousePosition = new Vector3(Num(a[1]), Num(a[2]), 0);
				Input.SetMouseButton(0, true);
				Send(go, "OnPress", true);
				Loop.Step();
				Input.SetMouseButton(0, false);
				Send(go, "OnPress", false);
				Send(go, "OnClick");
				Loop.Step();
				break;
			case "drag":
				Drag(Find(a[0]), Num(a[1]), Num(a[2]), Num(a[3]), Num(a[4]));
				break;
			case "wheel":
				go = Find(a[0]);
				Send(go, "OnHover", true);
				// The wheel amount goes to the "Mouse ScrollWheel" axis while the object is
				// hovered.
				Input.SetAxis("Mouse ScrollWheel", Num(a[1]));
				Loop.Step();
				break;
			case "pinch":
				Pinch(Find(a[0]), Num(a[1]));
				break;
			case "key":
				// Enum.Parse here is case-sensitive (for example Escape). An unknown name throws
				// ArgumentException, which becomes an error line.
				var key = (KeyCode)Enum.Parse(typeof(KeyCode), a[0]);
				Input.SetKey(key, true);
				Loop.Step();
				Input.SetKey(key, false);
				Loop.Step();
				break;
			case "gyro":
				// The four numbers are the quaternion's x, y, z and w. rotationRate is nonzero
				// only during the Loop.Run(1) call and is zeroed afterwards.
				Input.gyro.attitude = new Quaternion(Num(a[0]), Num(a[1]), Num(a[2]), Num(a[3]));
				Input.gyro.rotationRate = new Vector3(0.5f, 0.5f, 0.5f);
				Loop.Run(1);
				Input.gyro.rotationRate = Vector3.zero;
				break;
			case "gui":
				// The +4 skips "gui" and one space, so gui Play Now gives the caption "Play Now".
				string caption = line.Substring(line.IndexOf("gui") + 4);
				GUI.pressed = caption;
				// lastPressed is cleared first so that a value left by an earlier press cannot
				// count as this one.
				GUI.lastPressed = null;
				Loop.Step();
				Console.WriteLine(GUI.lastPressed != null ? "pressed: " + GUI.lastPressed : "error: no button " + caption);
				break;
			case "send":
				// An optional third word is passed as a string argument.
				Find(a[0]).SendMessage(a[1], a.Count > 2 ? a[2] : null);
				Loop.Step();
				break;
			case "set":
				Set(Find(a[0]), a[1], a[2]);
				break;
			case "focus":
				Loop.Broadcast("OnApplicationFocus", a[0] == "on");
				Loop.Step();
				break;
			case "cross":
				AMEvents.Ad.ClickCross();
				Loop.Step();
				break;
			case "load":
				// Two steps follow the load request, where most commands give one.
				Application.LoadLevel(a[0]);
				Loop.Step();
				Loop.Step();
				break;
			case "show":
				Show(Find(a[0]));
				break;
			case "tree":
				// Lists only direct children, inactive ones included. It shows activeSelf, not the
				// in-hierarchy state that Show prints.
				foreach (Transform t in Find(a[0]).transform)
					Console.WriteLine(t.name + " active=" + t.gameObject.activeSelf + " pos=" + t.localPosition);
				break;
			case "prefs":
				// The keys are sorted so the listing comes out in the same order each time.
				foreach (var kv in PlayerPrefs.All().OrderBy(kv => kv.Key))
					Console.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, Inv));
				break;
			case "scene":
				Console.WriteLine("scene: " + Application.loadedLevelName);
				break;
			default:
				throw new ArgumentException("unknown command " + command);
		}
	}

	/// <summary>Mouse held on go, moved in ten frames, released; the mouse axes give the movement as the engine does (0.1 a pixel).</summary>
	static void Drag(GameObject go, float x1, float y1, float x2, float y2)
	{
		// The start position is set before the press, so the first step already sees the pointer
		// at x1, y1.
		Input.mousePosition = new Vector3(x1, y1, 0);
		Input.SetMouseButton(0, true);
		Send(go, "OnPress", true);
		Loop.Step();
		for (int i = 1; i <= 10; i++)
		{
			// Each step moves a tenth of the way. For 0 to 100 in x, the positions are 10, 20 and
			// so on up to 100.
			Input.mousePosition = new Vector3(x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10, 0);
			// The per-step pixel delta is scaled by 0.1. A 100-pixel drag moves 10 pixels a step,
			// which gives an axis value of 1.
			Input.SetAxis("Mouse X", (x2 - x1) / 10 * 0.1f);
			Input.SetAxis("Mouse Y", (y2 - y1) / 10 * 0.1f);
			Loop.Step();
		}
		Input.SetMouseButton(0, false);
		Send(go, "OnPress", false);
		Loop.Step();
	}

	/// <summary>Two touches on go, spreading apart (d &gt; 0) or closing in by d pixels over ten frames.</summary>
	static void Pinch(GameObject go, float d)
	{
		// The pinch uses only the touch list. No mouse state is set.
		Send(go, "OnPress", true);
		for (int i = 1; i <= 10; i++)
		{
			// half is each finger's distance from x 512, and it grows by step each iteration,
			// matching deltaPosition. For d=100, half runs 105, 110 and so on to 150, so the
			// fingers end 300 pixels apart. A negative d closes them in.
			float half = 100 + d / 2 * i / 10, step = d / 20;
			// The list is refilled each step so that exactly two touches are present.
			Input.touches.Clear();
			Input.touches.Add(new Touch { fingerId = 0, position = new Vector2(512 - half, 384), deltaPosition = new Vector2(-step, 0), phase = TouchPhase.Moved });
			Input.touches.Add(new Touch { fingerId = 1, position = new Vector2(512 + half, 384), deltaPosition = new Vector2(step, 0), phase = TouchPhase.Moved });
			Loop.Step();
		}
		// The touches are removed before the release, so the last step sees none.
		Input.touches.Clear();
		Send(go, "OnPress", false);
		Loop.Step();
	}

	/// <summary>Sets COMPONENT.FIELD of go from text, as the Inspector does.</summary>
	static void Set(GameObject go, string target, string value)
	{
		// "UILabel.text" gives the component's short type name and a member name. Text with no dot
		// makes parts[1] throw IndexOutOfRangeException, which becomes an error line.
		var parts = target.Split('.');
		// When several components share the name, only the first is set.
		var component = go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == parts[0]);
		if (component == null) throw new ArgumentException(go.name + " has no " + parts[0]);
		var flags = BindingFlags.Instance | BindingFlags.Public;
		var field = component.GetType().GetField(parts[1], flags);
		var property = component.GetType().GetProperty(parts[1], flags);
		// A public field wins over a public property with the same name.
		var type = field != null ? field.FieldType : property != null ? property.PropertyType : null;
		if (type == null) throw new ArgumentException(parts[0] + " has no " + parts[1]);
		// Enum names parse case-sensitively. Other text goes through Convert.ChangeType with the
		// invariant culture, so "0.5" becomes a Single.
		object v = type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, Inv);
		if (field != null) field.SetValue(component, v);
		else property.SetValue(component, v);
	}

	/// <summary>
	/// Prints up to three decimals and drops trailing zeros: 0.5 prints as "0.5", 1.23456 as
	/// "1.235" and 2 as "2".
	/// </summary>
	static string F(float f) { return f.ToString("0.###", Inv); }

	/// <summary>Prints the transform, then one line for each component's state.</summary>
	public static void Show(GameObject go)
	{
		var t = go.transform;
		// Prints activeInHierarchy, so a child of an inactive parent shows false here even when it
		// is set active itself.
		Console.WriteLine(go.name + " active=" + go.activeInHierarchy + " pos=" + V(t.localPosition) + " euler=" + V(t.localEulerAngles) + " scale=" + V(t.localScale));
		foreach (var c in go.GetComponents<Component>())
		{
			// The transform is already printed on the first line.
			if (c is Transform) continue;
			// The checks are separate ifs, not else-ifs. A component of several listed types gets
			// every matching part, in this order.
			string s = "  " + c.GetType().Name;
			if (c is UILabel) s += " text=\"" + ((UILabel)c).text + "\" size=" + ((UILabel)c).fontSize;
			if (c is UISprite) s += " sprite=" + ((UISprite)c).spriteName + " fill=" + F(((UISprite)c).fillAmount) + " invert=" + ((UISprite)c).invert;
			if (c is UIWidget) s += " alpha=" + F(((UIWidget)c).alpha) + " width=" + ((UIWidget)c).width;
			if (c is UIScrollBar) s += " value=" + F(((UIScrollBar)c).value);
			if (c is UIInput) s += " value=\"" + ((UIInput)c).value + "\" selected=" + ((UIInput)c).isSelected;
			if (c is UITweener) s += " factor=" + F(((UITweener)c).tweenFactor);
			if (c is TweenAlpha) s += " alpha=" + F(((TweenAlpha)c).value);
			if (c is AudioSource) s += " volume=" + F(((AudioSource)c).volume) + " playing=" + ((AudioSource)c).isPlaying;
			if (c is Light) s += " intensity=" + F(((Light)c).intensity);
			if (c is Camera) s += " fov=" + F(((Camera)c).fieldOfView);
			if (c is Animator) s += " state=" + ((Animator)c).state;
			if (c is TextMesh) s += " text=\"" + ((TextMesh)c).text + "\"";
			if (c is BoxCollider) s += " enabled=" + ((BoxCollider)c).enabled + " size=" + V(((BoxCollider)c).size);
			var r = c as Renderer;
			if (r != null)
			{
				var m = r.sharedMaterial;
				// With no shared material, only enabled is printed. A material with no main
				// texture prints "none".
				s += " enabled=" + r.enabled + (m == null ? "" : " material=" + m.name + " color=" + m.color + " texture=" + (m.mainTexture == null ? "none" : m.mainTexture.name));
			}
			if (c is Behaviour) s += " enabled=" + ((Behaviour)c).enabled;
			Console.WriteLine(s);
		}
	}

	/// <summary>
	/// Prints as "(1, 2.5, 0)".
	/// </summary>
	static string V(Vector3 v) { return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")"; }
}
