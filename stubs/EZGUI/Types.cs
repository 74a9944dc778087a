// Stand-in for EZ GUI (Unity add-on): pointer info, delegates, interfaces and the small data types its controls share.
using System;
using System.Collections.Generic;
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT { NO_CHANGE, PRESS, RELEASE, TAP, MOVE, MOVE_OFF, RELEASE_OFF, DRAG, HOVER, NO_PRESS }
	public enum POINTER_TYPE { FINGER, TOUCHPAD }
	public POINTER_TYPE type;
	public INPUT_EVENT evt;
	public bool active, isTap, callerIsControl;
	public Vector3 devicePos, origPos, inputDelta;
	public Ray ray, prevRay;
	public RaycastHit hitInfo;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);
public delegate void EZValueChangedDelegate(IUIObject obj);

public interface IUIObject
{
	GameObject gameObject { get; }
	Transform transform { get; }
}

public interface IUIContainer : IUIObject
{
	void AddChild(GameObject go);
	void RemoveChild(GameObject go);
	void AddSubject(GameObject go);
	void RemoveSubject(GameObject go);
	void OnInput(POINTER_INFO ptr);
}

public interface IUIListObject : IUIObject
{
	bool IsContainer();
	void FindOuterEdges();
	Vector2 TopLeftEdge { get; }
	Vector2 BottomRightEdge { get; }
	void Hide(bool tf);
	bool Managed { get; }
	Rect3D ClippingRect { get; set; }
	bool Clipped { get; set; }
	void Unclip();
	void UpdateCollider();
	void SetList(UIScrollList c);
	int Index { get; set; }
	string Text { get; set; }
	SpriteText TextObj { get; }
	object Data { get; set; }
	bool selected { get; set; }
	void Delete();
}

public interface IGUIScriptSelector
{
	MonoBehaviour DrawScriptSelection(MonoBehaviour script, ref string method);
}

[Flags]
public enum ControlCopyFlags { None = 0, State = 1, Invocation = 2, Sound = 4, Settings = 8, List = 16, Collider = 32, All = 63 }

public struct Rect3D
{
	public Vector3 topLeft, topRight, bottomLeft;
	public Rect3D(Vector3 tl, Vector3 tr, Vector3 bl) { topLeft = tl; topRight = tr; bottomLeft = bl; }
	public void MultFast(Matrix4x4 m)
	{
		topLeft = m.MultiplyPoint3x4(topLeft); topRight = m.MultiplyPoint3x4(topRight); bottomLeft = m.MultiplyPoint3x4(bottomLeft);
	}
}

public struct SpriteChar
{
	public int id;
	public Rect UVs;
	public float xOffset, yOffset, xAdvance;
	public Dictionary<char, float> kernings, origKernings;
	public float GetKerning(char prev)
	{
		float k;
		return kernings != null && kernings.TryGetValue(prev, out k) ? k : 0f;
	}
}

[Serializable]
public class CSpriteFrame
{
	public string name;
	public Rect uvs;
	public Vector2 scaleFactor = new Vector2(0.5f, 0.5f), topLeftOffset = new Vector2(-1f, 1f), bottomRightOffset = new Vector2(1f, -1f);
}

// The frame a sprite shows (frameInfo / staticFrameInfo).
public class SpriteFrameInfo
{
	public Rect uvs;
	public Vector2 scaleFactor, topLeftOffset, bottomRightOffset;
	public void Copy(CSpriteFrame f) { uvs = f.uvs; scaleFactor = f.scaleFactor; topLeftOffset = f.topLeftOffset; bottomRightOffset = f.bottomRightOffset; }
}

[Serializable]
public class TextureAnim
{
	public string name;
	public CSpriteFrame[] spriteFrames = new CSpriteFrame[0];
	public TextureAnim() { }
	public TextureAnim(string n) { name = n; }
}

// A named animation of a sprite; only its state is kept.
[Serializable]
public class SpriteAnim
{
	public string name;
	public int loopCycles;
	public CSpriteFrame[] frames = new CSpriteFrame[0];
	public SpriteAnim() { }
	public SpriteAnim(string n) { name = n; }
	public int GetFrameCount() { return frames.Length; }
}
