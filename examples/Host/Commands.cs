// The player's commands, one a line: frames, touch, drag, release, click, call, look, quit.
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Commands
{
	// runs one command; false on quit
	public static bool Execute(string line, TextWriter output)
	{
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return true;
		try
		{
			switch (w[0])
			{
			case "frames":
				int n = int.Parse(w[1]);
				for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame();
				break;
			case "touch": Input.Press(Number(w[1]), Number(w[2])); Engine.Frame(); break;
			case "drag": Input.Move(Number(w[1]), Number(w[2])); Engine.Frame(); break;
			case "release": Input.Release(); Engine.Frame(); break;
			case "click": Click(Rest(line, 1), output); break;
			case "call": Call(w[1], w[2], w[3], output); break;
			case "look": Look(output); break;
			case "quit": return false;
			default: output.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (IndexOutOfRangeException) { output.WriteLine("missing argument: " + line.Trim()); }
		catch (FormatException) { output.WriteLine("not a number: " + line.Trim()); }
		catch (Exception e) { output.WriteLine("exception: " + e); }
		return !Engine.QuitRequested;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// the text after the first n words (names may hold spaces: "Image Button")
	static string Rest(string line, int n)
	{
		string s = line.Trim();
		for (int i = 0; i < n; i++)
		{
			int blank = s.IndexOfAny(new char[] { ' ', '\t' });
			if (blank < 0) throw new IndexOutOfRangeException();
			s = s.Substring(blank + 1).TrimStart();
		}
		return s;
	}

	// NGUI sends OnClick to the button under the finger: the object itself or its first button inside
	// "NAME N" clicks the N-th active object of that name, counted as look lists them
	// (a name that look shows only inside paths counts all its objects)
	static void Click(string name, TextWriter output)
	{
		int nth, space = name.LastIndexOf(' ');
		if (space > 0 && int.TryParse(name.Substring(space + 1), out nth)) name = name.Substring(0, space).TrimEnd();
		else nth = 1;
		GameObject go = null;
		for (int pass = 0, left = nth; pass < 2 && go == null && left == nth; pass++)
			foreach (Transform t in Object.FindObjectsOfType(typeof(Transform)))
				if ((pass == 1 || Listed(t)) && (t.name == name || Name(t) == name || Name(t).EndsWith("/" + name)) && --left == 0) { go = t.gameObject; break; }
		if (go == null) { output.WriteLine("no such object: " + name); return; }
		UIButtonMessage button = go.GetComponent<UIButtonMessage>();
		if (button == null)
			foreach (UIButtonMessage b in go.GetComponentsInChildren<UIButtonMessage>()) { button = b; break; }
		(button != null ? button.gameObject : go).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		Engine.Frame();
	}

	static void Call(string obj, string component, string method, TextWriter output)
	{
		GameObject go = GameObject.Find(obj);
		if (go == null) { output.WriteLine("no such object: " + obj); return; }
		Component c = go.GetComponent(component);
		if (c == null) { output.WriteLine("no such component: " + component); return; }
		MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null);
		if (m == null) { output.WriteLine("no such method: " + method); return; }
		try { m.Invoke(c, null); }
		catch (TargetInvocationException e) { throw e.InnerException; }
		Engine.Frame();
	}

	// the text screen: active objects, then the save data
	static void Look(TextWriter output)
	{
		foreach (Transform t in Object.FindObjectsOfType(typeof(Transform)))
		{
			if (!Listed(t)) continue;
			Vector3 p = t.position;
			string s = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}, {3:0.##})", Name(t), p.x, p.y, p.z);
			UILabel label = t.GetComponent<UILabel>();
			if (label != null) s += " label \"" + label.text.Replace("\n", "\\n") + "\"";
			UISprite sprite = t.GetComponent<UISprite>();
			if (sprite != null && sprite.spriteName != null) s += " sprite " + sprite.spriteName;
			output.WriteLine(s);
		}
		foreach (FieldInfo f in typeof(SaveData).GetFields())
		{
			object v = f.GetValue(CSaveData.data);
			output.WriteLine("save " + f.Name + " = " + (v is Array ? string.Join(",", Items((Array)v)) : Convert.ToString(v, CultureInfo.InvariantCulture)));
		}
	}

	// look leaves out what holds only a transform, or a transform and an anchor
	static bool Listed(Transform t)
	{
		return t.GetComponents<Component>().Length != 1 && (t.GetComponent<UIAnchor>() == null || t.GetComponents<Component>().Length != 2);
	}

	static string Name(Transform t)
	{
		return t.parent == null ? t.name : Name(t.parent) + "/" + t.name;
	}

	static string[] Items(Array a)
	{
		string[] s = new string[a.Length];
		for (int i = 0; i < a.Length; i++) s[i] = Convert.ToString(a.GetValue(i), CultureInfo.InvariantCulture);
		return s;
	}
}
