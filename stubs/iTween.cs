// Stand-in for the iTween tweening asset: FadeTo, ScaleTo, RotateTo and MoveTo as a component
// that takes a value from where it is to the target over "time" after "delay", eased, then sends
// "oncomplete" to "oncompletetarget". Keys match whatever their case.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine, easeOutCirc, easeInOutSine }
	enum Kind { Fade, Scale, Rotate, Move }

	Kind mk_kind;
	Hashtable mh_args;
	EaseType me_ease;
	float mf_time, mf_delay, mf_elapsed;
	bool mb_ignoreTimeScale, mb_local, mb_started, mb_done;
	Vector3 mv_from, mv_to;
	Vector3[] mv_path;
	List<Behaviour> ml_faded;
	List<float> ml_fromAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, Kind.Fade, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.Rotate, args); }
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	static bool SameArgs(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
			if (!b.ContainsKey(e.Key) || !Equals(e.Value, b[e.Key])) return false;
		return true;
	}

	// A new tween of a kind replaces the one of that kind running on the object, unless it is the
	// same tween again (as from a call every frame), which is dropped.
	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		foreach (iTween old in target.GetComponentsInChildren<iTween>(true))
			if (old.gameObject == target && old.mk_kind == kind && !old.mb_done)
			{
				if (SameArgs(old.mh_args, args)) return;
				old.mb_done = true;
				Destroy(old);
			}
		iTween t = target.AddComponent<iTween>();
		t.mk_kind = kind;
		t.mh_args = args;
		t.mf_time = Number(args, "time", 1);
		t.mf_delay = Number(args, "delay", 0);
		t.mb_ignoreTimeScale = args.ContainsKey("ignoreTimeScale") && (bool)args["ignoreTimeScale"];
		t.mb_local = args.ContainsKey("islocal") && (bool)args["islocal"];
		// Left unset, the easing is linear in this stub, unlike iTween, whose default ease is
		// easeOutExpo; only four ease types exist here.
		t.me_ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		if (t.mf_time <= 0 && t.mf_delay <= 0) { t.Begin(); t.Finish(); }
	}

	void Update()
	{
		if (mb_done) return;
		float dt = mb_ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (mf_delay > 0) { mf_delay -= dt; if (mf_delay > 0) return; dt = -mf_delay; }
		if (!mb_started) Begin();
		mf_elapsed += dt;
		if (mf_elapsed >= mf_time) Finish();
		else Apply(Ease(mf_elapsed / mf_time));
	}

	void Begin()
	{
		mb_started = true;
		Hashtable a = mh_args;
		if (mk_kind == Kind.Fade)
		{
			// Only GUITexture and GUIText alphas fade here, while iTween's FadeTo also fades
			// renderer materials.
			ml_faded = new List<Behaviour>(gameObject.GetComponentsInChildren<GUITexture>(true));
			ml_faded.AddRange(gameObject.GetComponentsInChildren<GUIText>(true));
			ml_fromAlpha = ml_faded.ConvertAll(b => b is GUITexture ? ((GUITexture)b).color.a : ((GUIText)b).color.a);
			return;
		}
		mv_from = mk_kind == Kind.Scale ? transform.localScale
			: mk_kind == Kind.Rotate ? (mb_local ? transform.localEulerAngles : transform.eulerAngles)
			: (mb_local ? transform.localPosition : transform.position);
		mv_to = new Vector3(Number(a, "x", mv_from.x), Number(a, "y", mv_from.y), Number(a, "z", mv_from.z));
		if (mk_kind == Kind.Rotate)
			mv_to = mv_from + new Vector3(Mathf.DeltaAngle(mv_from.x, mv_to.x), Mathf.DeltaAngle(mv_from.y, mv_to.y), Mathf.DeltaAngle(mv_from.z, mv_to.z));
		if (mk_kind == Kind.Move && a.ContainsKey("path") && a["path"] != null)
		{
			List<Vector3> nodes = new List<Vector3> { mv_from };
			nodes.AddRange((Vector3[])a["path"]);
			mv_path = nodes.ToArray();
		}
	}

	void Apply(float p)
	{
		if (mk_kind == Kind.Fade)
		{
			float to = Number(mh_args, "alpha", 0);
			for (int i = 0; i < ml_faded.Count; i++)
			{
				float alpha = ml_fromAlpha[i] + (to - ml_fromAlpha[i]) * p;
				GUITexture tex = ml_faded[i] as GUITexture;
				if (tex != null) tex.color.a = alpha; else ((GUIText)ml_faded[i]).color.a = alpha;
			}
			return;
		}
		// A path is followed here in straight segments, measured by length, where iTween runs a
		// curved spline through the nodes.
		Vector3 v = mv_path != null ? OnPath(p) : mv_from + (mv_to - mv_from) * p;
		if (mk_kind == Kind.Scale) transform.localScale = v;
		else if (mk_kind == Kind.Rotate) { if (mb_local) transform.localEulerAngles = v; else transform.eulerAngles = v; }
		else if (mb_local) transform.localPosition = v;
		else transform.position = v;
	}

	// The point at fraction p of the path's length.
	Vector3 OnPath(float p)
	{
		float total = 0;
		for (int i = 1; i < mv_path.Length; i++) total += Vector3.Distance(mv_path[i - 1], mv_path[i]);
		float left = total * p;
		for (int i = 1; i < mv_path.Length; i++)
		{
			float len = Vector3.Distance(mv_path[i - 1], mv_path[i]);
			if (left <= len && len > 0) return Vector3.Lerp(mv_path[i - 1], mv_path[i], left / len);
			left -= len;
		}
		return mv_path[mv_path.Length - 1];
	}

	void Finish()
	{
		Apply(1);
		mb_done = true;
		Destroy(this);
		if (!mh_args.ContainsKey("oncomplete")) return;
		GameObject target = mh_args.ContainsKey("oncompletetarget") ? (GameObject)mh_args["oncompletetarget"] : gameObject;
		target.SendMessage((string)mh_args["oncomplete"]);
	}

	float Ease(float t)
	{
		switch (me_ease)
		{
			case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeOutCirc: return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
			case EaseType.easeInOutSine: return (float)(1 - Math.Cos(t * Math.PI)) / 2;
			default: return t;
		}
	}
}
