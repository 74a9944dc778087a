// Stand-in for iTween (Unity add-on): tweens of position, rotation, scale, colour and the camera fade, stepped over their time in the player loop, then "oncomplete" is sent to "oncompletetarget" (or the tweened object).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeInOutCubic, easeInQuart, easeOutQuart, easeInOutQuart,
		easeInQuint, easeOutQuint, easeInOutQuint, easeInSine, easeOutSine, easeInOutSine, easeInExpo, easeOutExpo, easeInOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc, linear, spring, bounce, easeInBack, easeOutBack, easeInOutBack, elastic, punch
	}
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Rotate, Color, Punch, PunchScale, Fade }

	static GameObject cameraFade;
	static float cameraFadeAlpha;

	Dictionary<string, object> args;
	Kind kind;
	bool local, by, from, started, forward = true;
	float time, wait, elapsed;
	EaseType ease;
	LoopType loop;
	Vector3 v0, v1;
	Color c0, c1;

	public static Hashtable Hash(params object[] a)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < a.Length; i += 2) h[a[i]] = a[i + 1];
		return h;
	}

	public static void MoveTo(GameObject go, Hashtable h) { Launch(go, h, Kind.Move, false, false); }
	public static void MoveBy(GameObject go, Hashtable h) { Launch(go, h, Kind.Move, true, false); }
	public static void MoveBy(GameObject go, Vector3 amount, float time) { MoveBy(go, Hash("amount", amount, "time", time)); }
	public static void ScaleTo(GameObject go, Hashtable h) { Launch(go, h, Kind.Scale, false, false); }
	public static void ScaleBy(GameObject go, Hashtable h) { Launch(go, h, Kind.Scale, true, false); }
	public static void ScaleFrom(GameObject go, Hashtable h) { Launch(go, h, Kind.Scale, false, true); }
	public static void RotateTo(GameObject go, Hashtable h) { Launch(go, h, Kind.Rotate, false, false); }
	public static void RotateBy(GameObject go, Hashtable h) { Launch(go, h, Kind.Rotate, true, false); }
	public static void RotateBy(GameObject go, Vector3 amount, float time) { RotateBy(go, Hash("amount", amount, "time", time)); }
	public static void ColorTo(GameObject go, Hashtable h) { Launch(go, h, Kind.Color, false, false); }
	public static void PunchPosition(GameObject go, Vector3 amount, float time) { Launch(go, Hash("amount", amount, "time", time), Kind.Punch, true, false); }
	public static void PunchScale(GameObject go, Vector3 amount, float time) { Launch(go, Hash("amount", amount, "time", time), Kind.PunchScale, true, false); }

	// A one-pixel texture of the colour, for the camera fade.
	public static Texture2D CameraTexture(Color color)
	{
		Texture2D t = new Texture2D(1, 1);
		t.SetPixel(0, 0, color);
		t.Apply();
		return t;
	}
	// The camera fade is an object holding the fade's alpha (0 at first); nothing is drawn.
	public static GameObject CameraFadeAdd(Texture2D texture, int depth)
	{
		if (cameraFade == null) { cameraFade = new GameObject("iTween Camera Fade"); cameraFadeAlpha = 0; }
		return cameraFade;
	}
	public static void CameraFadeTo(Hashtable h) { if (cameraFade != null) Launch(cameraFade, h, Kind.Fade, false, false); }
	public static void CameraFadeFrom(Hashtable h) { if (cameraFade != null) Launch(cameraFade, h, Kind.Fade, false, true); }

	public static void Stop()
	{
		foreach (iTween t in FindObjectsOfType(typeof(iTween))) t.Finish(false);
	}
	public static void Stop(GameObject go)
	{
		foreach (iTween t in go.GetComponents<iTween>()) t.Finish(false);
	}

	static void Launch(GameObject go, Hashtable h, Kind kind, bool by, bool from)
	{
		if (go == null) return;
		iTween t = go.AddComponent<iTween>();
		t.args = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		foreach (DictionaryEntry e in h) t.args[e.Key.ToString()] = e.Value;
		t.kind = kind; t.by = by; t.from = from;
		// Only "time" sets the duration here; iTween's "speed" argument is ignored.
		t.time = t.Get("time", 1f);
		t.wait = t.Get("delay", 0f);
		t.local = t.Get("islocal", false);
		object ea = t.Arg("easetype"), lo = t.Arg("looptype");
		t.ease = ea is EaseType ? (EaseType)ea : ea != null && Enum.TryParse(ea.ToString(), true, out EaseType et) ? et : EaseType.easeOutExpo;
		t.loop = lo is LoopType ? (LoopType)lo : lo != null && Enum.TryParse(lo.ToString(), true, out LoopType lt) ? lt : LoopType.none;
	}

	object Arg(string key) { object o; return args.TryGetValue(key, out o) ? o : null; }
	T Get<T>(string key, T def) { object o = Arg(key); return o == null ? def : (T)Convert.ChangeType(o, typeof(T)); }

	Vector3 Current
	{
		get
		{
			Transform tr = transform;
			switch (kind)
			{
				case Kind.Move: case Kind.Punch: return local ? tr.localPosition : tr.position;
				case Kind.Rotate: return local ? tr.localEulerAngles : tr.eulerAngles;
				case Kind.Scale: case Kind.PunchScale: return tr.localScale;
				default: return new Vector3(cameraFadeAlpha, 0, 0);
			}
		}
		set
		{
			Transform tr = transform;
			switch (kind)
			{
				case Kind.Move: case Kind.Punch: if (local) tr.localPosition = value; else tr.position = value; break;
				case Kind.Rotate: if (local) tr.localEulerAngles = value; else tr.eulerAngles = value; break;
				case Kind.Scale: case Kind.PunchScale: tr.localScale = value; break;
				case Kind.Fade: cameraFadeAlpha = value.x; break;
			}
		}
	}

	// The target from the arguments: a vector or Transform ("position", "scale", "rotation", "amount") or single axes ("x", "y", "z").
	Vector3 Target(Vector3 start)
	{
		string key = by ? "amount" : kind == Kind.Move ? "position" : kind == Kind.Scale ? "scale" : "rotation";
		object o = Arg(key);
		if (kind == Kind.Fade) return new Vector3(Get("amount", 0f), 0, 0);
		Vector3 v = by ? Vector3.zero : start;
		if (o is Vector3) v = (Vector3)o;
		else if (o is Transform) { Transform t = (Transform)o; v = kind == Kind.Move ? t.position : kind == Kind.Scale ? t.localScale : t.eulerAngles; }
		else
		{
			if (Arg("x") != null) v.x = Get("x", 0f);
			if (Arg("y") != null) v.y = Get("y", 0f);
			if (Arg("z") != null) v.z = Get("z", 0f);
		}
		if (!by) return v;
		switch (kind)
		{
			case Kind.Scale: return new Vector3(start.x * v.x, start.y * v.y, start.z * v.z);
			case Kind.Rotate: return start + v * 360f;
			case Kind.Punch: case Kind.PunchScale: return v;
			default: return start + v;
		}
	}

	void Begin()
	{
		if (kind == Kind.Color)
		{
			Renderer r = GetComponent<Renderer>();
			c0 = r != null && r.material != null ? r.material.color : Color.white;
			// Only a "color" value is read here, unlike iTween, which also takes "r", "g", "b" and
			// "a" arguments and recolours the children too.
			object o = Arg("color");
			c1 = o is Color ? (Color)o : c0;
			return;
		}
		v0 = Current;
		v1 = Target(v0);
		if (from) { Vector3 x = v0; v0 = v1; v1 = x; Current = v0; }
	}

	void Apply(float p)
	{
		switch (kind)
		{
			case Kind.Color:
				Renderer r = GetComponent<Renderer>();
				if (r != null && r.material != null) r.material.color = c0 + (c1 - c0) * p;
				break;
			case Kind.Punch:
			case Kind.PunchScale:
				Current = v0 + v1 * (float)(Math.Sin(p * Math.PI * 6) * (1 - p));
				break;
			default:
				Current = v0 + (v1 - v0) * p;
				break;
		}
	}

	static float Ease(EaseType e, float t)
	{
		string n = e.ToString();
		if (n == "linear") return t;
		// Back, spring, bounce, elastic and punch fall back to plain power curves in this stub,
		// without iTween's overshoot or bounce. Expo is a sixth power here, not iTween's
		// exponential curve.
		float k = n.EndsWith("Quad") || n.EndsWith("Circ") || n.EndsWith("Back") ? 2 : n.EndsWith("Cubic") ? 3 : n.EndsWith("Quart") ? 4 : n.EndsWith("Quint") ? 5 : n.EndsWith("Expo") ? 6 : n.EndsWith("Sine") ? 1.5f : 2;
		if (n.StartsWith("easeInOut")) return t < 0.5f ? (float)Math.Pow(2 * t, k) / 2 : 1 - (float)Math.Pow(2 - 2 * t, k) / 2;
		if (n.StartsWith("easeIn")) return (float)Math.Pow(t, k);
		return 1 - (float)Math.Pow(1 - t, k);
	}

	void Update()
	{
		if (args == null) return;
		float dt = Time.deltaTime;
		if (wait > 0) { wait -= dt; if (wait > 0) return; dt = -wait; }
		if (!started) { started = true; Begin(); }
		elapsed += dt;
		if (elapsed < time) { float p = Ease(ease, elapsed / time); Apply(forward ? p : 1 - p); return; }
		if (loop == LoopType.none) { Finish(true); return; }
		elapsed = 0;
		if (loop == LoopType.pingPong) forward = !forward;
		Apply(forward ? 0 : 1);
	}

	// Ends the tween; when complete, at its end value and sending "oncomplete".
	void Finish(bool complete)
	{
		if (args == null) return;
		if (complete)
		{
			if (!started) { started = true; Begin(); }
			Apply(kind == Kind.Punch || kind == Kind.PunchScale ? 0 : 1);
		}
		Dictionary<string, object> a = args;
		args = null;
		Destroy(this);
		// Only "oncomplete" is sent in this stub; iTween's "onstart" and "onupdate" callbacks are
		// never called.
		string method = complete ? a.TryGetValue("oncomplete", out object m) ? m as string : null : null;
		if (string.IsNullOrEmpty(method)) return;
		GameObject target = a.TryGetValue("oncompletetarget", out object tg) && tg is GameObject ? (GameObject)tg : gameObject;
		a.TryGetValue("oncompleteparams", out object prm);
		target.SendMessage(method, prm, SendMessageOptions.DontRequireReceiver);
	}
}
