// A small replacement for iTween: MoveFrom, MoveBy. Keys: x, y, z, time, islocal, easeType (linear, else easeOutExpo).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween {
	Transform target;
	bool local, linear;
	Vector3 from, to;
	float time, elapsed;
	internal static List<iTween> tweens = new List<iTween>();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for(int i = 0; i < args.Length; i += 2)
		{
			h[args[i]] = args[i + 1];
		}
		return h;
	}

	static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	static iTween Start(GameObject target, Hashtable args)
	{
		iTween t = new iTween { target = target.transform, local = args["islocal"] is true, linear = "linear".Equals(args["easeType"]), time = Get(args, "time", 1) };
		t.from = t.to = t.local ? t.target.localPosition : t.target.position;
		tweens.Add(t);
		return t;
	}

	//From the given coordinates back to where it stands
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		iTween t = Start(target, args);
		t.from = new Vector3(Get(args, "x", t.to.x), Get(args, "y", t.to.y), Get(args, "z", t.to.z));
		t.Set(t.from);
	}

	public static void MoveBy(GameObject target, Hashtable args)
	{
		iTween t = Start(target, args);
		t.to = t.from + new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0));
	}

	void Set(Vector3 p)
	{
		if(local)
		{
			target.localPosition = p;
		}
		else
		{
			target.position = p;
		}
	}

	internal static void Tick(float deltaTime)
	{
		// Tweens run to their end even when the target is destroyed or inactive; real iTween is a
		// component on the target and stops with it.
		foreach(iTween t in tweens.ToArray())
		{
			t.elapsed += deltaTime;
			float p = Mathf.Clamp01(t.elapsed / t.time);
			t.Set(t.from + (t.to - t.from) * (t.linear || p == 1 ? p : 1 - (float)Math.Pow(2, -10 * p)));
			if(p == 1)
			{
				tweens.Remove(t);
			}
		}
	}
}
