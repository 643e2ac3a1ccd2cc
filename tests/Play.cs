using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the scene as the start builds it, and reads it back.</summary>
static class Play
{
	/// <summary>A new scene on that platform, through its first frame; the prefs are wiped unless kept.</summary>
	public static void Boot(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, bool keepPrefs = false, Action beforeStart = null)
	{
		Engine.Reset();
		if (!keepPrefs) PlayerPrefs.DeleteAll();
		Application.platform = platform;
		GameController.instance = null;
		DataController.instance = null;
		Scene.Build();
		beforeStart?.Invoke();
		Engine.Step();
	}

	public static T Get<T>() where T : Component { return (T)UnityEngine.Object.FindObjectsOfType(typeof(T), true)[0]; }

	public static GameObject Find(string name)
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(Transform), true).Cast<Transform>().First(t => t.name == name).gameObject;
	}

	/// <summary>The child part of that name, as the start names each part after its field.</summary>
	public static GameObject Part(GameObject owner, string name)
	{
		for (int i = 0; i < owner.transform.childCount; i++)
			if (owner.transform.GetChild(i).name == name) return owner.transform.GetChild(i).gameObject;
		return null;
	}

	public static string Label(GameObject owner, string name) { return Part(owner, name).GetComponent<TMPro.TextMeshPro>().text; }

	public static Renderer Rend(GameObject owner, string name) { return Part(owner, name).GetComponent<Renderer>(); }

	/// <summary>What the action prints: Debug.Log and the audio lines.</summary>
	public static string Said(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter said = new StringWriter();
		Console.SetOut(said);
		try { action(); } finally { Console.SetOut(old); }
		return said.ToString();
	}

	public static GameController Game { get { return GameController.instance; } }
}
