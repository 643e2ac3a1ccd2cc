// Stand-in for the LeanTween tweening library: each tween moves its value from where it stands
// when the tween starts (after its delay) to the target over the duration, eased where asked, one
// step a frame of the engine's player loop. A duration of 0 lands on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
	internal GameObject target;
	internal float delay, duration;
	internal double elapsed;
	internal bool started, easeInOutSine;
	internal Action begin;
	internal Action<float> apply;

	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	public LTDescr setEaseInOutSine() { easeInOutSine = true; return this; }
}

public static class LeanTween
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr moveLocalX(GameObject target, float to, float time)
	{
		float from = 0f;
		return Add(target, time, () => from = target.transform.localPosition.x, t => {
			Vector3 p = target.transform.localPosition;
			target.transform.localPosition = new Vector3(from + (to - from) * t, p.y, p.z);
		});
	}

	public static LTDescr moveLocalY(GameObject target, float to, float time)
	{
		float from = 0f;
		return Add(target, time, () => from = target.transform.localPosition.y, t => {
			Vector3 p = target.transform.localPosition;
			target.transform.localPosition = new Vector3(p.x, from + (to - from) * t, p.z);
		});
	}

	public static LTDescr scale(GameObject target, Vector3 to, float time)
	{
		Vector3 from = Vector3.zero;
		return Add(target, time, () => from = target.transform.localScale, t => target.transform.localScale = from + (to - from) * t);
	}

	public static LTDescr value(GameObject target, Action<float> callOnUpdate, float from, float to, float time)
	{
		return Add(target, time, null, t => callOnUpdate(from + (to - from) * t));
	}

	/// <summary>Turns the object about its own axis by that many degrees in all, a share each
	/// frame, so tweens on one object add up.</summary>
	public static LTDescr rotateAroundLocal(GameObject target, Vector3 axis, float degrees, float time)
	{
		float turned = 0f;
		return Add(target, time, null, t => {
			float step = degrees * t - turned;
			turned += step;
			target.transform.localRotation = target.transform.localRotation * Quaternion.AngleAxis(step, axis);
		});
	}

	public static void cancel(GameObject target)
	{
		tweens.RemoveAll(tween => ReferenceEquals(tween.target, target));
	}

	/// <summary>Drops every tween; the engine calls it with a new scene.</summary>
	public static void reset() { tweens.Clear(); }

	/// <summary>Steps every tween by one frame; the engine's player loop calls it.</summary>
	public static void update(float deltaTime)
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (!tweens.Contains(tween)) continue;
			if (tween.target == null) { tweens.Remove(tween); continue; }
			tween.elapsed += deltaTime;
			if (tween.elapsed < tween.delay - 1e-6) continue;
			if (!tween.started) { tween.started = true; tween.begin?.Invoke(); }
			float t = tween.duration <= 0f ? 1f : (float)Math.Min(1.0, (tween.elapsed - tween.delay) / tween.duration);
			if (t > 1f - 1e-5f) t = 1f;
			tween.apply(tween.easeInOutSine ? (float)(-(Math.Cos(Math.PI * t) - 1) / 2) : t);
			if (t >= 1f) tweens.Remove(tween);
		}
	}

	static LTDescr Add(GameObject target, float time, Action begin, Action<float> apply)
	{
		LTDescr tween = new LTDescr { target = target, duration = time, begin = begin, apply = apply };
		tweens.Add(tween);
		return tween;
	}
}
