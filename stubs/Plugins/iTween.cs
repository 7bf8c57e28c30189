// Stand-in for the iTween tween asset (not its code): MoveTo on y and FadeTo on the renderer's
// alpha, run frame by frame on a component added to the object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInBack }
	public enum LoopType { none, pingPong }

	bool fade;
	float to, from, time, elapsed;
	EaseType ease;
	LoopType loop;
	bool begun;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false, "y"); }

	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, true, "alpha"); }

	static void Launch(GameObject target, Hashtable args, bool fade, string key)
	{
		// A new tween of the same kind replaces the one running on the object.
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.fade == fade)
				Destroy(old);
		iTween tween = target.AddComponent<iTween>();
		tween.fade = fade;
		tween.to = Convert.ToSingle(args[key]);
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.ease = args.ContainsKey("easeType") ? (EaseType)args["easeType"] : EaseType.linear;
		tween.loop = args.ContainsKey("loopType") ? (LoopType)args["loopType"] : LoopType.none;
	}

	float Value
	{
		get { return fade ? renderer.material.color.a : transform.position.y; }
		set
		{
			if (fade)
			{
				Color c = renderer.material.color;
				renderer.material.color = new Color(c.r, c.g, c.b, value);
			}
			else
				transform.position = new Vector3(transform.position.x, value, transform.position.z);
		}
	}

	void Update()
	{
		if (fade && renderer == null)
			return;
		if (!begun)
		{
			begun = true;
			from = Value;
		}
		elapsed += Time.deltaTime;
		float t = elapsed / time;
		if (loop == LoopType.pingPong)
			t = t % 2 > 1 ? 2 - t % 2 : t % 2;
		else if (t >= 1)
		{
			t = 1;
			Destroy(this);
		}
		if (ease == EaseType.easeInBack)
			t = t * t * (2.70158f * t - 1.70158f);
		Value = from + (to - from) * t;
	}
}
