// Stand-in for EZ GUI (Unity add-on): the controls (buttons, toggles, slider, progress bar, text field); they keep their state and, on input, call their delegates and invoke their script's method.
using System;
using UnityEngine;

// A control that is not a sprite itself (a group of sprites and texts).
public class ControlBase : MonoBehaviour, IUIObject
{
	public SpriteText spriteText;
	public object data;
	public bool deleted;
	protected bool m_controlIsEnabled = true;
	protected IUIContainer container;
	protected EZInputDelegate inputDelegate;
	protected EZValueChangedDelegate changeDelegate;

	protected virtual void Awake() { }
	public virtual void Start() { }

	public virtual bool controlIsEnabled { get { return m_controlIsEnabled; } set { m_controlIsEnabled = value; } }
	public object Data { get { return data; } set { data = value; } }
	public virtual IUIContainer Container { get { return container; } set { container = value; } }
	public virtual string[] States { get { return new string[0]; } }
	public virtual EZTransitionList[] Transitions { get { return null; } set { } }
	public virtual EZTransitionList GetTransitions(int index) { return null; }
	public virtual void UpdateCollider() { }

	public virtual string Text
	{
		get { return spriteText != null ? spriteText.Text : ""; }
		set { if (spriteText == null) spriteText = EZText.Make(this); spriteText.Text = value; }
	}

	// Hands the input on to the container.
	public virtual void OnInput(POINTER_INFO ptr)
	{
		if (deleted) return;
		if (container != null) { ptr.callerIsControl = true; container.OnInput(ptr); }
	}

	public void SetInputDelegate(EZInputDelegate d) { inputDelegate = d; }
	public void AddInputDelegate(EZInputDelegate d) { inputDelegate += d; }
	public void SetValueChangedDelegate(EZValueChangedDelegate d) { changeDelegate = d; }
	public void AddValueChangedDelegate(EZValueChangedDelegate d) { changeDelegate += d; }
}

static class EZText
{
	// The label a control makes when its text is set and it has none.
	public static SpriteText Make(Component owner)
	{
		GameObject go = new GameObject(owner.name + " text");
		go.transform.parent = owner.transform;
		go.transform.localPosition = Vector3.zero;
		SpriteText st = go.AddComponent<SpriteText>();
		st.Parent = owner as IUIObject;
		return st;
	}
}

// A control drawn as an animated sprite, with one animation per state.
public abstract class AutoSpriteControlBase : AutoSpriteBase, IUIObject
{
	public SpriteText spriteText;
	public object data;
	public SpriteRoot[][] aggregateLayers;
	public bool customCollider, includeTextInAutoCollider;
	public Vector2 topLeftEdge, bottomRightEdge;
	protected bool m_controlIsEnabled = true;
	protected IUIContainer container;
	protected EZInputDelegate inputDelegate;
	protected EZValueChangedDelegate changeDelegate;

	public virtual bool controlIsEnabled { get { return m_controlIsEnabled; } set { m_controlIsEnabled = value; } }
	public object Data { get { return data; } set { data = value; } }
	public virtual IUIContainer Container { get { return container; } set { container = value; } }
	public virtual EZTransitionList[] Transitions { get { return null; } set { } }
	public virtual EZTransitionList GetTransitions(int index) { return null; }
	public virtual string GetStateLabel(int index) { return null; }
	public virtual void SetStateLabel(int index, string label) { }
	public virtual void DrawPreTransitionUI(int selState, IGUIScriptSelector gui) { }
	public Vector2 TopLeftEdge { get { return topLeftEdge; } }
	public Vector2 BottomRightEdge { get { return bottomRightEdge; } }

	public virtual string Text
	{
		get { return spriteText != null ? spriteText.Text : ""; }
		set { if (spriteText == null) spriteText = EZText.Make(this); spriteText.Text = value; }
	}

	// A state's label replaces the text unless it is empty or "[\"]" (keep the text).
	public void UseStateLabel(int index)
	{
		string l = GetStateLabel(index);
		if (!string.IsNullOrEmpty(l) && l != "[\"]") Text = l;
	}

	public bool RequestContainership(IUIContainer cont)
	{
		for (Transform t = transform.parent; t != null; t = t.parent)
			if (t == cont.transform) { Container = cont; return true; }
		return false;
	}

	public virtual void FindOuterEdges()
	{
		topLeftEdge = UnclippedTopLeft;
		bottomRightEdge = UnclippedBottomRight;
	}
	public virtual void UpdateCollider()
	{
		BoxCollider bc = collider as BoxCollider;
		if (bc != null && !customCollider) bc.size = new Vector3(width, height, 0.001f);
	}
	public void AddCollider() { gameObject.AddComponent<BoxCollider>(); UpdateCollider(); }

	/// <summary>
	/// These truncation methods do nothing in this stub, whereas in EZ GUI they cut off the given
	/// fraction of the sprite's drawn area from that side.
	/// </summary>
	public virtual void TruncateRight(float pct) { }
	public virtual void TruncateLeft(float pct) { }
	public virtual void TruncateTop(float pct) { }
	public virtual void TruncateBottom(float pct) { }
	public virtual void Untruncate() { }

	public override void Copy(SpriteRoot s) { Copy(s, ControlCopyFlags.All); }
	public virtual void Copy(SpriteRoot s, ControlCopyFlags flags)
	{
		base.Copy(s);
		AutoSpriteControlBase c = s as AutoSpriteControlBase;
		if (c == null) return;
		if ((flags & ControlCopyFlags.Invocation) != 0) { inputDelegate = c.inputDelegate; changeDelegate = c.changeDelegate; }
		if ((flags & ControlCopyFlags.State) != 0) { m_controlIsEnabled = c.m_controlIsEnabled; data = c.data; }
	}

	public override void Start()
	{
		if (m_started) return;
		base.Start();
		FindOuterEdges();
	}

	// Hands the input on to the container, as the input the control itself does not use.
	public virtual void OnInput(ref POINTER_INFO ptr)
	{
		if (deleted) return;
		if (container != null) { ptr.callerIsControl = true; container.OnInput(ptr); }
	}
	public void OnInput(POINTER_INFO ptr) { OnInput(ref ptr); }

	public void SetInputDelegate(EZInputDelegate d) { inputDelegate = d; }
	public void AddInputDelegate(EZInputDelegate d) { inputDelegate += d; }
	public void SetValueChangedDelegate(EZValueChangedDelegate d) { changeDelegate = d; }
	public void AddValueChangedDelegate(EZValueChangedDelegate d) { changeDelegate += d; }

	// Runs scriptWithMethodToInvoke.methodToInvoke after the delay and the value-changed delegates.
	protected void Invocation(MonoBehaviour script, string method, float delay)
	{
		if (script != null && !string.IsNullOrEmpty(method)) script.Invoke(method, delay);
		if (changeDelegate != null) changeDelegate(this);
	}
}

public class UIButton : AutoSpriteControlBase
{
	public enum CONTROL_STATE { NORMAL, OVER, ACTIVE, DISABLED }

	public TextureAnim[] states = { new TextureAnim("Normal"), new TextureAnim("Over"), new TextureAnim("Active"), new TextureAnim("Disabled") };
	public string[] stateLabels = { "[\"]", "[\"]", "[\"]", "[\"]" };
	public EZTransitionList[] transitions = new EZTransitionList[0];
	public SpriteRoot[] layers = new SpriteRoot[0];
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public float delay;
	public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	public AudioSource soundOnOver, soundOnClick;
	public bool repeat;
	protected CONTROL_STATE m_ctrlState;

	public CONTROL_STATE controlState { get { return m_ctrlState; } }
	public override TextureAnim[] States { get { return states; } set { states = value; } }
	public override EZTransitionList[] Transitions { get { return transitions; } set { transitions = value; } }
	public override EZTransitionList GetTransitions(int index) { return index < transitions.Length ? transitions[index] : null; }
	public override string GetStateLabel(int index) { return stateLabels[index]; }
	public override void SetStateLabel(int index, string label) { stateLabels[index] = label; }

	public override bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		set
		{
			bool was = m_controlIsEnabled;
			m_controlIsEnabled = value;
			if (!value) SetControlState(CONTROL_STATE.DISABLED);
			else if (!was) SetControlState(CONTROL_STATE.NORMAL);
		}
	}

	/// <summary>
	/// In this stub, a change of state swaps the sprite animation, label and layers but never
	/// starts the state's entry in transitions, whereas the EZ GUI button runs that transition on
	/// each state change.
	/// </summary>
	public void SetControlState(CONTROL_STATE s)
	{
		if (m_ctrlState == s) return;
		m_ctrlState = s;
		SetState((int)s);
		UseStateLabel((int)s);
		m_controlIsEnabled = s != CONTROL_STATE.DISABLED;
		int i = (int)s;
		if (i < states.Length)
			foreach (SpriteRoot l in layers)
				if (l != null) { int k = l.GetStateIndex(states[i].name); if (k >= 0) { l.Hide(false); l.SetState(k); } }
	}

	public override void Start()
	{
		if (m_started) return;
		base.Start();
		SetState((int)m_ctrlState);
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (deleted) return;
		if (!m_controlIsEnabled || IsHidden()) { base.OnInput(ref ptr); return; }
		if (inputDelegate != null) inputDelegate(ref ptr);
		if (!m_controlIsEnabled || IsHidden()) { base.OnInput(ref ptr); return; }
		switch (ptr.evt)
		{
			// soundOnOver is never played in this stub, whereas the EZ GUI button plays it when
			// the pointer moves onto the control.
			case POINTER_INFO.INPUT_EVENT.MOVE: SetControlState(CONTROL_STATE.OVER); break;
			case POINTER_INFO.INPUT_EVENT.PRESS:
			case POINTER_INFO.INPUT_EVENT.DRAG: SetControlState(CONTROL_STATE.ACTIVE); break;
			case POINTER_INFO.INPUT_EVENT.TAP:
			case POINTER_INFO.INPUT_EVENT.RELEASE:
			case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
			case POINTER_INFO.INPUT_EVENT.RELEASE_OFF: SetControlState(CONTROL_STATE.NORMAL); break;
		}
		base.OnInput(ref ptr);
		if (repeat ? m_ctrlState != CONTROL_STATE.ACTIVE : ptr.evt != whenToInvoke) return;
		if (ptr.evt == whenToInvoke && soundOnClick != null) soundOnClick.PlayOneShot(soundOnClick.clip);
		Invocation(scriptWithMethodToInvoke, methodToInvoke, delay);
	}

	public override void Hide(bool tf)
	{
		base.Hide(tf);
		if (spriteText != null) spriteText.Hide(tf);
	}

	public override void Copy(SpriteRoot s) { Copy(s, ControlCopyFlags.All); }
	public override void Copy(SpriteRoot s, ControlCopyFlags flags)
	{
		base.Copy(s, flags);
		UIButton b = s as UIButton;
		if (b == null) return;
		if ((flags & ControlCopyFlags.State) != 0) SetControlState(b.controlState);
		if ((flags & ControlCopyFlags.Invocation) != 0) { scriptWithMethodToInvoke = b.scriptWithMethodToInvoke; methodToInvoke = b.methodToInvoke; whenToInvoke = b.whenToInvoke; delay = b.delay; }
		if ((flags & ControlCopyFlags.Sound) != 0) { soundOnOver = b.soundOnOver; soundOnClick = b.soundOnClick; }
		if ((flags & ControlCopyFlags.Settings) != 0) repeat = b.repeat;
	}
}

// A button that steps through its states on each tap.
public class UIStateToggleBtn : AutoSpriteControlBase
{
	public TextureAnim[] states = { new TextureAnim("Unnamed") };
	public string[] stateLabels = new string[0];
	public int defaultState;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public float delay;
	public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	protected int curStateIndex;
	bool stateSet;   // a state set before Start is kept by Start

	public override TextureAnim[] States { get { return states; } set { states = value; } }
	public override string GetStateLabel(int index) { return index < stateLabels.Length ? stateLabels[index] : null; }
	public override void SetStateLabel(int index, string label) { if (index < stateLabels.Length) stateLabels[index] = label; }
	public int StateNum { get { return curStateIndex; } }
	public string StateName { get { return curStateIndex < states.Length ? states[curStateIndex].name : null; } }

	public void SetToggleState(int s)
	{
		stateSet = true;
		curStateIndex = states.Length > 0 ? ((s % states.Length) + states.Length) % states.Length : 0;
		SetState(curStateIndex);
		UseStateLabel(curStateIndex);
	}
	// A state name the sprite does not have yet is added to its states.
	public void SetToggleState(string stateName)
	{
		int i = Array.FindIndex(states, t => t.name == stateName);
		if (i < 0)
		{
			Array.Resize(ref states, states.Length + 1);
			states[i = states.Length - 1] = new TextureAnim(stateName);
			if (animations.Length == i) { Array.Resize(ref animations, states.Length); animations[i] = new SpriteAnim(stateName); }
		}
		SetToggleState(i);
	}
	public void ToggleState() { SetToggleState(curStateIndex + 1); }

	public override void Start()
	{
		if (m_started) return;
		base.Start();
		SetToggleState(stateSet ? curStateIndex : defaultState);
	}

	public override void Hide(bool tf)
	{
		base.Hide(tf);
		if (spriteText != null) spriteText.Hide(tf);
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (deleted) return;
		if (!m_controlIsEnabled || IsHidden()) { base.OnInput(ref ptr); return; }
		if (inputDelegate != null) inputDelegate(ref ptr);
		if (!m_controlIsEnabled || IsHidden()) { base.OnInput(ref ptr); return; }
		if (ptr.evt == whenToInvoke) ToggleState();
		base.OnInput(ref ptr);
		if (ptr.evt == whenToInvoke) Invocation(scriptWithMethodToInvoke, methodToInvoke, delay);
	}
}

// A radio button: a tap sets its value.
public class UIRadioBtn : AutoSpriteControlBase
{
	public bool defaultValue;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public float delay;
	public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
	protected bool radioValue;

	public bool Value
	{
		get { return radioValue; }
		set
		{
			bool was = radioValue;
			radioValue = value;
			SetState(value ? 0 : 1);
			if (was != value && changeDelegate != null) changeDelegate(this);
		}
	}

	public override void Start()
	{
		if (m_started) return;
		base.Start();
		radioValue = defaultValue;
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (deleted) return;
		if (m_controlIsEnabled && !IsHidden())
		{
			if (inputDelegate != null) inputDelegate(ref ptr);
			if (ptr.evt == whenToInvoke)
			{
				// Setting Value to true here leaves every other radio button as it was, whereas in
				// EZ GUI it turns off the other buttons in the same radio group.
				Value = true;
				if (scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke)) scriptWithMethodToInvoke.Invoke(methodToInvoke, delay);
			}
		}
		base.OnInput(ref ptr);
	}
}

// A slider whose Value (0..1) is kept; setting it calls the value-changed delegates.
public class UISlider : AutoSpriteControlBase
{
	public float defaultValue;
	public Vector2 knobSize;
	protected float m_value;

	/// <summary>
	/// This setter only clamps and stores the value and calls the delegates, whereas the EZ GUI
	/// slider also moves its knob to the matching place along the bar.
	/// </summary>
	public float Value
	{
		get { return m_value; }
		set { m_value = Mathf.Clamp01(value); if (changeDelegate != null) changeDelegate(this); }
	}

	public override void Start()
	{
		if (m_started) return;
		base.Start();
		m_value = Mathf.Clamp01(defaultValue);
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (deleted) return;
		if (m_controlIsEnabled && !IsHidden() && inputDelegate != null) inputDelegate(ref ptr);
		base.OnInput(ref ptr);
	}
}

public class UIProgressBar : AutoSpriteControlBase
{
	protected float m_value;
	/// <summary>
	/// This setter only clamps and stores the value, whereas the EZ GUI progress bar also redraws
	/// its filled part to match.
	/// </summary>
	public float Value { get { return m_value; } set { m_value = Mathf.Clamp01(value); } }
}

// A text input field; the text is kept in its label. A tap gives it the focus (the phone's keyboard opens);
// Commit, when the keyboard is done, invokes its script's method.
public class UITextField : AutoSpriteControlBase
{
	public int maxLength;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public override string Text
	{
		get { return base.Text; }
		set { base.Text = maxLength > 0 && value != null && value.Length > maxLength ? value.Substring(0, maxLength) : value; }
	}

	public override void OnInput(ref POINTER_INFO ptr)
	{
		if (deleted) return;
		if (m_controlIsEnabled && !IsHidden())
		{
			if (inputDelegate != null) inputDelegate(ref ptr);
			if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) UIManager.instance.FocusObject = this;
		}
		base.OnInput(ref ptr);
	}

	public void Commit()
	{
		if (scriptWithMethodToInvoke != null && !string.IsNullOrEmpty(methodToInvoke)) scriptWithMethodToInvoke.Invoke(methodToInvoke, 0);
	}
}
