// The console player: does Unity's part for the game's scripts. It makes objects, attaches
// scripts, sets their inspector values, sends clicks and events, and plays frames through the
// engine stand-in in stubs/. Usage: Player SAVE_FOLDER < commands (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using Object = UnityEngine.Object;

public class Player
{
	const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
	static readonly Type[] types = typeof(GameObject).Assembly.GetTypes().Concat(typeof(createTxtScript).Assembly.GetTypes()).ToArray();

	public Player(string saveFolder)
	{
		Directory.CreateDirectory(saveFolder);
		Engine.Reset(Path.GetFullPath(saveFolder));
	}

	public static void Main(string[] args) => new Player(args[0]).Play(Console.In);

	public void Play(TextReader commands)
	{
		string line;
		while (!Engine.quit && (line = commands.ReadLine()) != null) Do(line);
	}

	/// One command; a fault in it is printed and the player goes on.
	public void Do(string line)
	{
		string[] w = line.Split('#')[0].Trim().Split(' ', 2);
		string rest = w.Length > 1 ? w[1] : "";
		Engine.loading = w[0] == "new" || w[0] == "add" || w[0] == "set";
		try
		{
			string[] a = rest.Split(' ', 3);
			switch (w[0])
			{
				case "":
					break;
				case "new":
					a = rest.Split(' ', 2);
					int slash = a[0].LastIndexOf('/');
					Transform parent = slash < 0 ? null : Find(a[0].Substring(0, slash)).transform;
					var go = new GameObject(a[0].Substring(slash + 1));
					go.transform.parent = parent;
					if (a.Length > 1) go.tag = a[1];
					break;
				case "add":
					Find(a[0]).AddComponent(TypeNamed(a[1]));
					break;
				case "set":
					if (a.Length == 3 && FindOrNull(a[0]) is GameObject target) Assign(target, a[1], a[2]);
					else Assign(null, (a = rest.Split(' ', 2))[0], a[1]);
					break;
				case "send":
					go = Find(a[0]);
					Engine.Ready();
					Type valueType = Engine.MessageType(go, a[1]);
					go.SendMessage(a[1], a.Length > 2 && valueType != null ? Parse(a[2], valueType) : null);
					Engine.EndFrame();
					break;
				case "run":
					Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
					break;
				case "show":
					if (rest == "") foreach (GameObject g in Engine.Objects) Console.WriteLine(PathOf(g));
					else if (FindOrNull((a = rest.Split(' ', 2))[0]) is GameObject shown)
						Console.WriteLine(a.Length > 1 ? Format(Get(shown, a[1])) : $"{PathOf(shown)} tag={shown.tag} active={shown.activeSelf} position={shown.transform.position} rotation={shown.transform.rotation}");
					else if (!rest.Contains('.')) throw new ArgumentException("no object " + rest);
					else Console.WriteLine(Format(Get(null, rest)));
					break;
				default:
					throw new ArgumentException("unknown command " + w[0]);
			}
		}
		catch (Exception e)
		{
			Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
		}
	}

	static Type TypeNamed(string name) => types.FirstOrDefault(t => t.Name == name) ?? throw new ArgumentException("no type " + name);

	/// A live object by path: a root's name, then child names, such as "shop/Label".
	static GameObject FindOrNull(string path)
	{
		string[] parts = path.Split('/', 2);
		GameObject root = Engine.Objects.FirstOrDefault(g => g.transform.parent is null && g.name == parts[0]);
		return parts.Length == 1 || root is null ? root : root.transform.Find(parts[1])?.gameObject;
	}

	static GameObject Find(string path) => FindOrNull(path) ?? throw new ArgumentException("no object " + path);

	static string PathOf(GameObject g) => g.transform.parent is null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;

	/// "TYPE.MEMBER": on an object, its GameObject, Transform or the component of that type;
	/// without one, a static of the class TYPE.
	static (Type, object, string) Member(GameObject go, string typeAndMember)
	{
		string[] tm = typeAndMember.Split('.', 2);
		object owner = go is null ? null : tm[0] == "GameObject" ? go : go.GetComponent(TypeNamed(tm[0])) ?? throw new ArgumentException("no " + tm[0] + " on " + go.name);
		return (owner?.GetType() ?? TypeNamed(tm[0]), owner, tm[1]);
	}

	/// A field or property, or a method that takes the one value, as Unity's inspector would set it.
	static void Assign(GameObject go, string typeAndMember, string text)
	{
		(Type type, object owner, string member) = Member(go, typeAndMember);
		if (type.GetField(member, Members) is FieldInfo f) f.SetValue(owner, Parse(text, f.FieldType));
		else if (type.GetProperty(member, Members) is PropertyInfo p) p.SetValue(owner, Parse(text, p.PropertyType));
		else if (type.GetMethod(member, Members) is MethodInfo m) m.Invoke(owner, new[] { Parse(text, m.GetParameters()[0].ParameterType) });
		else throw new ArgumentException("no member " + typeAndMember);
	}

	static object Get(GameObject go, string typeAndMember)
	{
		(Type type, object owner, string member) = Member(go, typeAndMember);
		if (type.GetField(member, Members) is FieldInfo f) return f.GetValue(owner);
		if (type.GetProperty(member, Members) is PropertyInfo p) return p.GetValue(owner);
		throw new ArgumentException("no member " + typeAndMember);
	}

	static object Parse(string text, Type type)
	{
		if (type == typeof(string) || type == typeof(object)) return text;
		if (type.IsArray)
		{
			string[] parts = text.Split(',');
			var array = Array.CreateInstance(type.GetElementType(), parts.Length);
			for (int i = 0; i < parts.Length; i++) array.SetValue(Parse(parts[i], type.GetElementType()), i);
			return array;
		}
		if (text.StartsWith('@'))
		{
			GameObject go = Find(text.Substring(1));
			return type == typeof(GameObject) ? go : go.GetComponent(type) ?? throw new ArgumentException("no " + type.Name + " on " + go.name);
		}
		if (type.IsEnum) return Enum.Parse(type, text);
		if (typeof(Object).IsAssignableFrom(type))
		{
			if (text == "null") return null;
			var asset = (Object)Activator.CreateInstance(type, true);
			asset.name = text;
			return asset;
		}
		if (type != typeof(Vector2) && type != typeof(Vector3) && type != typeof(Quaternion)) return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		float[] n = (text + ",0").Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
		if (type == typeof(Vector2)) return new Vector2(n[0], n[1]);
		if (type == typeof(Vector3)) return new Vector3(n[0], n[1], n[2]);
		return Quaternion.Euler(n[0], n[1], n[2]);
	}

	static string Format(object value) => value switch
	{
		null => "null",
		Object o when o == null => "null",
		string s => s,
		Array a => string.Join(",", a.Cast<object>().Select(Format)),
		_ => Convert.ToString(value, CultureInfo.InvariantCulture)
	};
}
