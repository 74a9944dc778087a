// Stand-in for EZ GUI (Unity add-on): UIManager (the input manager, its cameras and the keyboard focus), its camera settings, and UIPanelManager's layer helper.
using System.Collections.Generic;
using UnityEngine;

public class EZCameraSettings
{
	public Camera camera;
	public int mask = -1, block;
	public float rayDepth = float.PositiveInfinity;
}

// One per scene; made on first use when the scene has none.
public class UIManager : MonoBehaviour
{
	public enum POINTER_TYPE { MOUSE, TOUCHPAD, AUTO_TOUCHPAD }
	static UIManager s_instance;

	public POINTER_TYPE pointerType = POINTER_TYPE.AUTO_TOUCHPAD;
	public bool blockInput, warnOnNonUiHits = true;
	public float dragThreshold = 8f;
	IUIObject focusObj;
	TouchScreenKeyboard keyboard;
	readonly List<EZCameraSettings> uiCameras = new List<EZCameraSettings>();

	public static UIManager instance
	{
		get
		{
			if (s_instance == null) s_instance = FindObjectOfType(typeof(UIManager)) as UIManager;
			if (s_instance == null) s_instance = new GameObject("UIManager").AddComponent<UIManager>();
			return s_instance;
		}
	}

	void Awake() { if (s_instance == null) s_instance = this; }

	// A text field given the focus opens the phone's keyboard with the field's text.
	public IUIObject FocusObject
	{
		get { return focusObj; }
		set
		{
			focusObj = value;
			UITextField textField = value as UITextField;
			keyboard = textField != null ? TouchScreenKeyboard.Open(textField.Text) : null;
		}
	}

	// What is typed on the keyboard goes into the focused field; when the keyboard is done the field
	// loses the focus and commits.
	void Update()
	{
		UITextField field = focusObj as UITextField;
		if (keyboard == null || field == null) return;
		field.Text = keyboard.text;
		if (!keyboard.done) return;
		FocusObject = null;
		field.Commit();
	}

	public void AddCamera(Camera cam) { AddCamera(cam, -1, float.PositiveInfinity, uiCameras.Count); }
	public void AddCamera(Camera cam, int mask, float depth, int index)
	{
		uiCameras.Insert(Mathf.Clamp(index, 0, uiCameras.Count), new EZCameraSettings { camera = cam, mask = mask, rayDepth = depth });
	}
	public void RemoveCamera(Camera cam) { uiCameras.RemoveAll(c => c.camera == cam); }
	public void RemoveCamera(int index) { if (index >= 0 && index < uiCameras.Count) uiCameras.RemoveAt(index); }
	public EZCameraSettings GetCameraSetting(Camera cam) { return uiCameras.Find(c => c.camera == cam); }

	// Blocks (or unblocks) input through the cameras added so far.
	public void BlockCamera(bool block)
	{
		foreach (EZCameraSettings c in uiCameras) c.block = Mathf.Max(0, c.block + (block ? 1 : -1));
	}
}

public class UIPanelManager : MonoBehaviour
{
	public static void SetLayerRecursively(GameObject go, int layer)
	{
		foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) t.gameObject.layer = layer;
	}
}
