// Stand-in for UnityEngine's Resources and TextAsset, with the reader of the placeholder prefab text form (engine stub, written from the game's calls).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text { get; internal set; }
		public override string ToString() => text;
	}

	// Resources/NAME.txt is a TextAsset, Resources/NAME.prefab a prefab (not in the scene), anything else null.
	public static class Resources
	{
		static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		/// <summary>
		/// The stub reads files under AppContext.BaseDirectory/Resources at run time, whereas Unity
		/// loads from the project's Resources folders packed into the build.
		/// </summary>
		public static Object Load(string path)
		{
			if (cache.TryGetValue(path, out Object o)) return o;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			// Only NAME.txt gives a TextAsset here, whereas Unity also loads .bytes, .json, .csv,
			// .xml and other text files as TextAssets. A prefab here is built by PrefabReader from
			// its own text form, not from a Unity-serialized asset.
			if (File.Exists(file + ".txt")) o = new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + ".txt") };
			else if (File.Exists(file + ".prefab")) o = PrefabReader.Read(File.ReadAllLines(file + ".prefab"));
			if (o != null) cache[path] = o;
			return o;
		}

		public static Object Load(string path, Type type)
		{
			Object o = Load(path);
			return o != null && type.IsInstanceOfType(o) ? o : null;
		}
	}

	// Reads the placeholder prefab form (see the contract): "NAME [@x,y,z] [%scale] [!inactive] [: TOKEN ...]",
	// two spaces of indent per level, "{a..b}" in a NAME repeats the line and its subtree with "{i}"
	// replaced, TOKEN "Type" or "Type.member=value"; values are set once the whole tree exists.
	static class PrefabReader
	{
		class Line
		{
			public string text;
			public int indent;
			public List<Line> kids = new List<Line>();
		}

		static readonly Regex range = new Regex(@"\{(-?\d+)\.\.(-?\d+)\}");
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static GameObject Read(string[] lines)
		{
			Line top = new Line { indent = -1 };
			Stack<Line> open = new Stack<Line>();
			open.Push(top);
			foreach (string raw in lines)
			{
				string text = raw.Trim();
				if (text.Length == 0 || text.StartsWith("#")) continue;
				Line line = new Line { text = text, indent = (raw.Length - raw.TrimStart().Length) / 2 };
				while (open.Peek().indent >= line.indent) open.Pop();
				open.Peek().kids.Add(line);
				open.Push(line);
			}
			List<GameObject> made = new List<GameObject>();
			List<(Component, string, string)> sets = new List<(Component, string, string)>();
			Build(top.kids[0], null, null, sets, made);
			GameObject root = made[0];
			foreach ((Component c, string member, string value) in sets) Assign(c, member, value, root);
			return root;
		}

		static void Build(Line line, Transform parent, string number, List<(Component, string, string)> sets, List<GameObject> made)
		{
			string name = Tokens(line.text)[0];
			Match m = range.Match(name);
			if (!m.Success)
			{
				Make(line, number == null ? line.text : line.text.Replace("{i}", number), parent, number, sets, made);
				return;
			}
			for (int i = int.Parse(m.Groups[1].Value); i <= int.Parse(m.Groups[2].Value); i++)
			{
				string n = i.ToString(CultureInfo.InvariantCulture);
				string text = name.Replace(m.Value, n).Replace("{i}", n) + line.text.Substring(name.Length).Replace("{i}", n);
				Make(line, text, parent, n, sets, made);
			}
		}

		static void Make(Line line, string text, Transform parent, string number, List<(Component, string, string)> sets, List<GameObject> made)
		{
			List<string> tokens = Tokens(text);
			GameObject g = new GameObject(tokens[0], false);
			made.Add(g);
			if (parent != null) { g.transform.p = parent; parent.kids.Add(g.transform); }
			int k = 1;
			for (; k < tokens.Count && tokens[k] != ":"; k++)
			{
				if (tokens[k] == "!inactive") g.activeValue = false;
				else if (tokens[k].StartsWith("@")) g.transform.lp = (Vector3)Convert(tokens[k].Substring(1), typeof(Vector3), null);
				else if (tokens[k].StartsWith("%")) g.transform.ls = (Vector3)Convert(tokens[k].Substring(1), typeof(Vector3), null);
			}
			for (k++; k < tokens.Count; k++)
			{
				int eq = tokens[k].IndexOf('='), dot = tokens[k].IndexOf('.');
				Type type = FindType(eq < 0 ? tokens[k] : tokens[k].Substring(0, dot));
				Component c = g.GetComponent(type) ?? g.AddComponent(type);
				if (eq >= 0) sets.Add((c, tokens[k].Substring(dot + 1, eq - dot - 1), tokens[k].Substring(eq + 1)));
			}
			foreach (Line kid in line.kids) Build(kid, g.transform, number, sets, made);
		}

		// Splits on spaces outside "quotes" and [brackets].
		static List<string> Tokens(string text)
		{
			List<string> list = new List<string>();
			StringBuilder sb = new StringBuilder();
			bool quoted = false;
			int depth = 0;
			foreach (char ch in text)
			{
				if (ch == '"') quoted = !quoted;
				else if (!quoted && ch == '[') depth++;
				else if (!quoted && ch == ']') depth--;
				if (ch == ' ' && !quoted && depth == 0) { if (sb.Length > 0) list.Add(sb.ToString()); sb.Clear(); }
				else sb.Append(ch);
			}
			if (sb.Length > 0) list.Add(sb.ToString());
			return list;
		}

		static Type FindType(string name)
		{
			if (types.TryGetValue(name, out Type found)) return found;
			for (int pass = 0; pass < 2 && found == null; pass++)
			{
				if (pass == 1)
					foreach (string asm in new[] { "Assembly-CSharp", "NGUI", "DOTween" })
						try { Assembly.Load(asm); } catch (IOException) { }
				foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] all;
					try { all = asm.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
					foreach (Type t in all)
						if (t != null && t.Name == name && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
					if (found != null) break;
				}
			}
			if (found == null) throw new InvalidOperationException("prefab: no component type " + name);
			return types[name] = found;
		}

		static void Assign(Component c, string member, string value, GameObject root)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			FieldInfo f = c.GetType().GetField(member, flags);
			PropertyInfo p = f == null ? c.GetType().GetProperty(member, flags) : null;
			if (f == null && p == null) throw new InvalidOperationException("prefab: " + c.GetType().Name + " has no member " + member);
			object v = Convert(value, f != null ? f.FieldType : p.PropertyType, root);
			if (f != null) f.SetValue(c, v);
			else p.SetValue(c, v);
		}

		static object Convert(string value, Type type, GameObject root)
		{
			if (type.IsArray && value.StartsWith("["))
			{
				List<string> items = new List<string>();
				foreach (string item in Split(value.Substring(1, value.Length - 2)))
				{
					Match m = range.Match(item);
					if (!m.Success) { items.Add(item); continue; }
					for (int i = int.Parse(m.Groups[1].Value); i <= int.Parse(m.Groups[2].Value); i++)
						items.Add(item.Replace(m.Value, i.ToString(CultureInfo.InvariantCulture)));
				}
				Array a = Array.CreateInstance(type.GetElementType(), items.Count);
				for (int i = 0; i < items.Count; i++) a.SetValue(Convert(items[i], type.GetElementType(), root), i);
				return a;
			}
			if (value.StartsWith("&"))
			{
				string path = value.Substring(1);
				Transform t = path == "." ? root.transform : root.transform.Find(path);
				if (t == null) throw new InvalidOperationException("prefab: no object at " + path);
				if (type == typeof(GameObject) || type == typeof(Object)) return t.gameObject;
				return type.IsAssignableFrom(typeof(Transform)) ? t : t.GetComponent(type);
			}
			if (value == "null" && !type.IsValueType) return null;
			if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\"")) value = value.Substring(1, value.Length - 2);
			if (type == typeof(string)) return value;
			if (type.IsEnum) return Enum.Parse(type, value);
			if (type == typeof(Vector3) || type == typeof(Vector2))
			{
				string[] p = value.Split(',');
				float x = float.Parse(p[0], CultureInfo.InvariantCulture), y = float.Parse(p[1], CultureInfo.InvariantCulture);
				return type == typeof(Vector2) ? new Vector2(x, y) : new Vector3(x, y, p.Length > 2 ? float.Parse(p[2], CultureInfo.InvariantCulture) : 0);
			}
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		// Splits a list on commas outside quotes.
		static List<string> Split(string list)
		{
			List<string> items = new List<string>();
			StringBuilder sb = new StringBuilder();
			bool quoted = false;
			foreach (char ch in list)
			{
				if (ch == '"') quoted = !quoted;
				if (ch == ',' && !quoted) { items.Add(sb.ToString().Trim()); sb.Clear(); }
				else sb.Append(ch);
			}
			if (sb.ToString().Trim().Length > 0) items.Add(sb.ToString().Trim());
			return items;
		}
	}
}
