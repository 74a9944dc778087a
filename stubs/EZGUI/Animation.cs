// Stand-in for EZ GUI (Unity add-on): EZAnimation (move, scale, fade over time, stepped by EZAnimator in the player loop) and the control transitions.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class EZAnimation
{
	public enum ANIM_MODE { By, To }
	/// <summary>
	/// Only three easing curves exist in this stub, whereas EZ GUI's EASING_TYPE offers many more
	/// curves to choose from.
	/// </summary>
	public enum EASING_TYPE { QuarticEaseIn, BACK_OUT, Spring }
	public delegate float Interpolator(float time, float start, float delta, float duration);
	public delegate void CompletionDelegate(EZAnimation anim);

	public static Interpolator linear = (t, b, c, d) => b + c * t / d;
	public static Interpolator GetInterpolator(EASING_TYPE type)
	{
		switch (type)
		{
			case EASING_TYPE.QuarticEaseIn: return (t, b, c, d) => b + c * (float)Math.Pow(t / d, 4);
			case EASING_TYPE.BACK_OUT: return (t, b, c, d) => { float s = 1.70158f, x = t / d - 1; return b + c * (x * x * ((s + 1) * x + s) + 1); };
			default: return (t, b, c, d) => { float x = t / d; return b + c * (1 - (float)(Math.Cos(x * Math.PI * 4.5) * Math.Pow(1 - x, 2.2))); };
		}
	}

	public bool pingPong;
	public GameObject subject;
	protected ANIM_MODE mode;
	protected Interpolator interp;
	protected float duration, wait, elapsed;
	protected CompletionDelegate startDel, endDel;
	protected bool running, started, forward = true;

	// Starts the animation; a negative duration repeats it until it is stopped.
	protected void Begin(GameObject sub, ANIM_MODE m, Interpolator i, float dur, float delay, CompletionDelegate s, CompletionDelegate e)
	{
		subject = sub; mode = m; interp = i ?? linear; duration = dur; wait = delay; startDel = s; endDel = e; running = true;
		EZAnimator.instance.Add(this);
	}
	protected abstract void Init();
	protected abstract void Apply(float t);

	public bool Running { get { return running; } }
	public void Stop() { running = false; }

	// Advances by dt seconds; false once it has finished.
	public bool Step(float dt)
	{
		if (!running) return false;
		if (wait > 0) { wait -= dt; if (wait > 0) return true; dt = -wait; }
		if (!started) { started = true; Init(); if (startDel != null) startDel(this); }
		float len = Math.Abs(duration);
		elapsed += dt;
		if (elapsed < len) { float f = interp(elapsed, 0, 1, len); Apply(forward ? f : 1 - f); return true; }
		Apply(forward ? 1 : 0);
		if (duration >= 0) running = false;
		if (endDel != null) endDel(this);
		if (!running) return false;
		elapsed = 0;
		if (pingPong) forward = !forward;
		return true;
	}
	// Finishes at once at the end value and calls the completion delegate.
	public void End()
	{
		if (!running) return;
		if (!started) { started = true; Init(); }
		Apply(1);
		running = false;
		if (endDel != null) endDel(this);
	}
}

public class AnimatePosition : EZAnimation
{
	Vector3 from, to, dest;
	public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		AnimatePosition a = new AnimatePosition { dest = dest };
		a.Begin(sub, mode, interp, dur, delay, startDel, endDel);
		return a;
	}
	protected override void Init() { from = subject.transform.localPosition; to = mode == ANIM_MODE.By ? from + dest : dest; }
	protected override void Apply(float t) { subject.transform.localPosition = from + (to - from) * t; }
}

public class AnimateScale : EZAnimation
{
	Vector3 from, to, dest;
	public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		AnimateScale a = new AnimateScale { dest = dest };
		a.Begin(sub, mode, interp, dur, delay, startDel, endDel);
		return a;
	}
	protected override void Init() { from = subject.transform.localScale; to = mode == ANIM_MODE.By ? new Vector3(from.x * dest.x, from.y * dest.y, from.z * dest.z) : dest; }
	protected override void Apply(float t) { subject.transform.localScale = from + (to - from) * t; }
}

public class FadeSprite : EZAnimation
{
	SpriteRoot sprite;
	Color from, to;
	public static FadeSprite Do(SpriteRoot sprite, ANIM_MODE mode, Color begin, Color end, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate endDel)
	{
		FadeSprite a = new FadeSprite { sprite = sprite, from = begin, to = mode == ANIM_MODE.By ? begin + end : end };
		a.Begin(sprite.gameObject, mode, interp, dur, delay, startDel, endDel);
		return a;
	}
	protected override void Init() { }
	protected override void Apply(float t) { if (sprite != null) sprite.SetColor(from + (to - from) * t); }
}

// Steps the running animations each frame.
public class EZAnimator : MonoBehaviour
{
	static EZAnimator s_instance;
	readonly List<EZAnimation> anims = new List<EZAnimation>();

	public static bool Exists() { return s_instance != null; }
	public static EZAnimator instance
	{
		get
		{
			if (s_instance == null)
			{
				GameObject go = new GameObject("EZAnimator");
				DontDestroyOnLoad(go);
				s_instance = go.AddComponent<EZAnimator>();
			}
			return s_instance;
		}
	}

	public void Add(EZAnimation a) { anims.Add(a); }

	// Stops the subject's animations; with end they first jump to their end value.
	public void Stop(GameObject sub, bool end)
	{
		foreach (EZAnimation a in anims.ToArray())
			if (a.subject == sub) { if (end) a.End(); else a.Stop(); }
	}

	void Update()
	{
		float dt = Time.deltaTime;
		foreach (EZAnimation a in anims.ToArray())
			if (!a.Step(dt)) anims.Remove(a);
	}
}

// A control's state transition; it holds no animation elements, so it ends as soon as it starts.
public class EZTransition
{
	public delegate void OnTransitionEndDelegate(EZTransition transition);
	public string name;
	public GameObject MainSubject { get; set; }
	readonly List<GameObject> subSubjects = new List<GameObject>();
	OnTransitionEndDelegate onEnd;
	bool running;

	public EZTransition(string n) { name = n; }
	public void AddSubSubject(GameObject go) { subSubjects.Add(go); }
	public void AddTransitionEndDelegate(OnTransitionEndDelegate d) { onEnd += d; }
	public void RemoveTransitionEndDelegate(OnTransitionEndDelegate d) { onEnd -= d; }
	public bool IsRunning() { return running; }
	public void Start() { running = true; End(); }
	public void End() { running = false; if (onEnd != null) onEnd(this); }
	public void StopSafe() { if (running) End(); }
}

public class EZTransitionList
{
	public EZTransition[] list;
	public EZTransitionList(EZTransition[] l) { list = l; }
}
