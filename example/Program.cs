// The start: builds the scene, runs the player loop, then reads commands from standard input, one a
// line, as Unity's event system and inspector would hand them to the scripts:
//   Type.Method args   calls a public method on the scene's component of that type, or a static one
//   Type.field [value] sets a public field, and prints it
//   wait S             runs S seconds of frames
//   show NAME          prints that object and its children
// An optional first argument names the platform (a RuntimePlatform name such as Android).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using TMPro;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0) Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
		Scene.Build();
		Engine.Step();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) continue;
			try { Command(line); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
	}

	static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string[] args = words.Skip(1).ToArray();
		if (words[0] == "wait") { Engine.Run(float.Parse(args[0], CultureInfo.InvariantCulture)); return; }
		if (words[0] == "show")
		{
			string name = string.Join(" ", args);
			Show(UnityEngine.Object.FindObjectsOfType(typeof(Transform), true).Cast<Transform>().First(t => t.name == name), "");
			return;
		}

		string[] parts = words[0].Split('.');
		Type type = new[] { typeof(GameController).Assembly, typeof(Engine).Assembly }
			.SelectMany(a => a.GetTypes()).First(t => t.Name == parts[0]);
		object target = typeof(Component).IsAssignableFrom(type) ? UnityEngine.Object.FindObjectsOfType(type, true)[0] : null;

		FieldInfo field = type.GetField(parts[1]);
		if (field != null)
		{
			if (args.Length > 0) field.SetValue(target, Convert(string.Join(" ", args), field.FieldType));
			Console.WriteLine(words[0] + " = " + field.GetValue(target));
			return;
		}
		MethodInfo method = type.GetMethods().First(m => m.Name == parts[1] && m.GetParameters().Length == args.Length);
		object result = method.Invoke(target, method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray());
		if (method.ReturnType != typeof(void)) Console.WriteLine(result);
	}

	static object Convert(string text, Type type)
	{
		if (type == typeof(int[])) return text.Split(',').Select(int.Parse).ToArray();
		if (type.IsEnum) return Enum.Parse(type, text);
		return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static void Show(Transform t, string indent)
	{
		string line = indent + t.name + (t.gameObject.activeSelf ? "" : " (inactive)") + " pos " + t.localPosition + " scale " + t.localScale;
		Renderer rend = t.GetComponent<Renderer>();
		if (rend != null)
			line += " renderer " + (rend.enabled ? "on" : "off") + " color " + rend.material.color + (rend.material.mainTexture == null ? "" : " texture " + rend.material.mainTexture.name);
		if (rend is SpriteRenderer sprite && sprite.sprite != null) line += " sprite " + sprite.sprite.name;
		TextMeshPro label = t.GetComponent<TextMeshPro>();
		if (label != null) line += " text \"" + label.text + "\" alpha " + label.alpha.ToString("F2", CultureInfo.InvariantCulture);
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
	}
}
