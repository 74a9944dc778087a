// Stand-in for EZ GUI (Unity add-on): the sprite classes; they keep size, colour, UVs, visibility and animation state, and draw nothing.
using System;
using UnityEngine;

// The sprite's mesh; nothing is drawn, so it only holds the colour.
public class SpriteMesh
{
	public Color color = Color.white;
	/// <summary>
	/// In this stub the colour is only stored; in EZ GUI the sprite mesh writes it into the mesh's
	/// vertex colours.
	/// </summary>
	public void UpdateColors(Color c) { color = c; }
}

public class SpriteRoot : MonoBehaviour
{
	public enum ANCHOR_METHOD { UPPER_LEFT, UPPER_CENTER, UPPER_RIGHT, MIDDLE_LEFT, MIDDLE_CENTER, MIDDLE_RIGHT, LOWER_LEFT, LOWER_CENTER, LOWER_RIGHT, TEXTURE_OFFSET, SCALED }

	public float width, height;
	public Color color = Color.white;
	public ANCHOR_METHOD anchor = ANCHOR_METHOD.TEXTURE_OFFSET;
	public Vector2 pixelDimensions, bleedCompensation;
	public Rect uvRect;
	public SpriteFrameInfo frameInfo = new SpriteFrameInfo();
	public SpriteMesh m_spriteMesh = new SpriteMesh();
	public bool managed;
	public MonoBehaviour manager;
	public bool deleted;
	protected bool m_hidden, m_started, clipped;
	protected Rect3D clippingRect;

	public bool Managed { get { return managed; } }

	protected virtual void Awake() { }
	public virtual void Start() { if (m_started) return; m_started = true; InitUVs(); }
	protected virtual void OnEnable() { }
	protected virtual void OnDisable() { }
	public virtual void OnDestroy() { }

	public virtual void InitUVs() { uvRect = frameInfo.uvs; }
	/// <summary>
	/// Here Hide only sets the flag; in EZ GUI it also turns the sprite's renderer off and on.
	/// </summary>
	public virtual void Hide(bool tf) { m_hidden = tf; }
	public bool IsHidden() { return m_hidden; }
	public virtual void SetColor(Color c) { color = c; m_spriteMesh.UpdateColors(c); }
	public virtual void SetSize(float w, float h) { width = w; height = h; }
	public void SetAnchor(ANCHOR_METHOD a) { anchor = a; }
	public void SetPixelDimensions(int w, int h) { pixelDimensions = new Vector2(w, h); }
	public virtual void SetUVs(Rect uv) { uvRect = uv; frameInfo.uvs = uv; }
	public Rect GetUVs() { return uvRect; }
	public void SetBleedCompensation(Vector2 b) { bleedCompensation = b; }
	public Vector2 PixelSpaceToUVSpace(int x, int y) { return PixelSpaceToUVSpace((float)x, (float)y); }
	public Vector2 PixelSpaceToUVSpace(float x, float y)
	{
		return pixelDimensions.x == 0 || pixelDimensions.y == 0 ? Vector2.zero : new Vector2(x / pixelDimensions.x, y / pixelDimensions.y);
	}
	/// <summary>
	/// Empty in this stub; in EZ GUI this works out the sprite's size from its pixel dimensions and
	/// the camera.
	/// </summary>
	public virtual void CalcSize() { }
	public virtual int GetStateIndex(string stateName) { return -1; }
	public virtual void SetState(int index) { }
	public virtual void Copy(SpriteRoot s)
	{
		width = s.width; height = s.height; color = s.color; anchor = s.anchor; uvRect = s.uvRect; pixelDimensions = s.pixelDimensions;
	}
	public virtual void Delete() { deleted = true; m_hidden = true; }

	// Corners in local space, from the size and the anchor.
	public Vector3 UnclippedTopLeft
	{
		get
		{
			int a = (int)anchor;
			float x = a > 8 ? -width / 2 : -(a % 3) * width / 2, y = a > 8 ? height / 2 : (a / 3) * height / 2;
			return new Vector3(x, y, 0);
		}
	}
	public Vector3 UnclippedBottomRight { get { return UnclippedTopLeft + new Vector3(width, -height, 0); } }

	public virtual Rect3D ClippingRect { get { return clippingRect; } set { clippingRect = value; clipped = true; } }
	public virtual bool Clipped { get { return clipped; } set { clipped = value; } }
	public virtual void Unclip() { clipped = false; }
}

public class SpriteBase : SpriteRoot { }

public class SimpleSprite : SpriteBase { }

// A sprite with named animations; playing one keeps its index and frame.
public class AutoSpriteBase : SpriteBase
{
	public SpriteAnim[] animations = new SpriteAnim[0];
	public int defaultAnim;
	public bool playAnimOnStart;
	protected int curAnimIndex = -1, curFrame;
	protected bool animating;

	public virtual TextureAnim[] States { get { return new TextureAnim[0]; } set { } }
	public int CurAnimIndex { get { return curAnimIndex; } }
	public SpriteAnim GetCurAnim() { return curAnimIndex >= 0 && curAnimIndex < animations.Length ? animations[curAnimIndex] : null; }

	public void PlayAnim(int index, int frame) { curAnimIndex = index; curFrame = frame; animating = true; }
	public void PlayAnim(int index) { PlayAnim(index, 0); }
	public void PlayAnim(string name) { PlayAnim(name, 0); }
	public void PlayAnim(string name, int frame)
	{
		int i = Array.FindIndex(animations, a => a != null && a.name == name);
		// An unknown name adds an empty animation and plays it in this stub; EZ GUI does not add
		// animations when asked to play one.
		if (i < 0) { Array.Resize(ref animations, animations.Length + 1); animations[i = animations.Length - 1] = new SpriteAnim(name); }
		PlayAnim(i, frame);
	}
	public void DoAnim(int index) { if (!animating || curAnimIndex != index) PlayAnim(index); }
	public void StopAnim() { animating = false; curFrame = 0; }
	public void PauseAnim() { animating = false; }

	public override int GetStateIndex(string stateName)
	{
		return Array.FindIndex(animations, a => a != null && string.Equals(a.name, stateName, StringComparison.OrdinalIgnoreCase));
	}
	public override void SetState(int index) { curAnimIndex = index; curFrame = 0; animating = false; }

	// A control's animations are its states.
	void InitAnims()
	{
		TextureAnim[] s = States;
		if (animations.Length == 0 && s != null && s.Length > 0)
			animations = Array.ConvertAll(s, t => new SpriteAnim(t.name) { frames = t.spriteFrames });
	}
	protected override void Awake() { InitAnims(); }
	public override void Start()
	{
		if (m_started) return;
		InitAnims();
		base.Start();
		if (playAnimOnStart && defaultAnim < animations.Length) PlayAnim(defaultAnim);
	}
}

public class PackedSprite : AutoSpriteBase
{
	public SpriteFrameInfo staticFrameInfo = new SpriteFrameInfo();
	public override void InitUVs() { frameInfo.uvs = staticFrameInfo.uvs; base.InitUVs(); }
}
