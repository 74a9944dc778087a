// Stand-in for EZ GUI (Unity add-on): SpriteText, a text label that keeps its text, font, size, colour and layout settings and draws nothing.
using System;
using UnityEngine;

/// <summary>
/// Keeps a label's settings as plain fields; CalcSize only copies the text to the display string,
/// and the corner properties place that string's box around the anchor, shifted left half its width
/// per anchor column and up half its height per anchor row.
/// </summary>
[RequireComponent(typeof(MeshRenderer))]
public class SpriteText : MonoBehaviour
{
	public enum Anchor_Pos { Upper_Left, Upper_Center, Upper_Right, Middle_Left, Middle_Center, Middle_Right, Lower_Left, Lower_Center, Lower_Right }
	public enum Alignment_Type { Left, Center, Right }

	public string text = "";
	public TextAsset font = new TextAsset();	// blank: the stand-in lays out no glyphs
	public float characterSize = 1f, characterSpacing = 1f, lineSpacing = 1.1f, maxWidth;
	public Color color = Color.white;
	public Anchor_Pos anchor = Anchor_Pos.Upper_Left;
	public Alignment_Type alignment = Alignment_Type.Left;
	protected string displayString = "";
	protected bool m_hidden, clipped, deleted;
	protected Rect3D clippingRect;

	public IUIObject Parent { get; set; }

	public string Text
	{
		get { return text; }
		set { text = value ?? ""; displayString = text; }
	}
	public string DisplayString { get { return displayString; } }

	public void SetFont(TextAsset f, Material mat) { font = f; if (renderer != null) renderer.sharedMaterial = mat; }
	public void SetCharacterSize(float s) { characterSize = s; }
	public void SetLineSpacing(float s) { lineSpacing = s; }
	public void SetColor(Color c) { color = c; }
	public void SetAnchor(Anchor_Pos a) { anchor = a; }
	public void SetAlignment(Alignment_Type a) { alignment = a; }
	public void CalcSize() { displayString = text; }
	public void Hide(bool tf) { m_hidden = tf; }
	public bool IsHidden() { return m_hidden; }
	public void Delete() { deleted = true; m_hidden = true; }

	public Rect3D ClippingRect { get { return clippingRect; } set { clippingRect = value; clipped = true; } }
	public bool Clipped { get { return clipped; } set { clipped = value; } }
	public void Unclip() { clipped = false; }

	// The text's box in local space: half a character size wide per character, one line spacing per line.
	Vector2 Size
	{
		get
		{
			string[] lines = displayString.Split('\n');
			int n = 0;
			foreach (string l in lines) n = Math.Max(n, l.Length);
			return new Vector2(n * characterSize * characterSpacing * 0.5f, lines.Length * characterSize * lineSpacing);
		}
	}
	public Vector3 TopLeft
	{
		get
		{
			Vector2 s = Size;
			int a = (int)anchor;
			return new Vector3(-(a % 3) * s.x / 2, (a / 3) * s.y / 2, 0);
		}
	}
	public Vector3 BottomRight { get { Vector2 s = Size; return TopLeft + new Vector3(s.x, -s.y, 0); } }
	public Vector3 UnclippedTopLeft { get { return TopLeft; } }
	public Vector3 UnclippedBottomRight { get { return BottomRight; } }
}
