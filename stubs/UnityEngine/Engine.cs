// Stand-in for Unity's player loop, which the engine runs and no script names: Awake for every new
// component, then Start, in the order they were added; then frames of a fixed simulated 1/60 s that
// call Update on active behaviours, resume coroutines, step LeanTween and carry out Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 1f / 60f;

		internal static readonly List<GameObject> gameObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
		static double now;
		static int frameCount;

		/// <summary>Drops the whole scene, its tweens and the clock, for a new scene in the same process.</summary>
		public static void Reset()
		{
			gameObjects.Clear();
			behaviours.Clear();
			doomed.Clear();
			now = 0;
			frameCount = 0;
			global::LeanTween.reset();
		}

		/// <summary>Runs whole frames for that many seconds of simulated time.</summary>
		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Step();
		}

		public static void Step()
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.started && !b.destroyed) { b.started = true; Send(b, "Start"); }

			now += frameTime;
			frameCount++;
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed && b.gameObject.activeInHierarchy) Send(b, "Update");
			foreach (MonoBehaviour b in behaviours.ToArray())
				foreach (Routine r in b.routines.ToArray())
					if (r.frame < frameCount && now >= r.resumeAt - 1e-6 && b.routines.Contains(r) && !r.Advance())
						b.routines.Remove(r);
			global::LeanTween.update(frameTime);

			foreach (KeyValuePair<Object, double> d in doomed.ToArray())
				if (now >= d.Value - 1e-6) { doomed.Remove(d); DestroyNow(d.Key); }
		}

		internal static void Destroy(Object obj, float t)
		{
			doomed.Add(new KeyValuePair<Object, double>(obj, now + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.components) c.destroyed = true;
				behaviours.RemoveAll(b => b.gameObject == null);
				go.transform.parent = null;
				gameObjects.Remove(go);
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour b) behaviours.Remove(b);
			}
		}

		static void Send(MonoBehaviour b, string message)
		{
			string key = b.GetType().FullName + "." + message;
			if (!messages.TryGetValue(key, out MethodInfo method))
				messages[key] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal class Routine
		{
			readonly IEnumerator body;
			internal double resumeAt;
			internal int frame;

			internal Routine(IEnumerator body) { this.body = body; }

			/// <summary>Runs to the next yield; false once the routine has ended.</summary>
			internal bool Advance()
			{
				frame = frameCount;
				if (!body.MoveNext()) return false;
				resumeAt = now + (body.Current is WaitForSeconds wait ? wait.seconds : 0);
				return true;
			}
		}
	}
}
