/*
 * Draws outlined text from five SpriteText children: a center copy in the text color and four
 * copies in the edge color, offset up, down, left and right by m_edgeThickness and shifted by
 * m_edgeDepth on z. Awake finds existing children by name, Start creates a set when any is
 * missing, and Child_Update pushes every setting onto all five. In edit mode, Update compares the
 * public fields against an EdgedTextMirror snapshot and reapplies them when one has changed. At
 * play time, changes go through SetText, SetColor and SetCharacterSize.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EdgedText : MonoBehaviour {
	/// <summary>
	/// These are the GameObject names of the five children; Child_Get matches on them, so renaming
	/// a child unlinks it.
	/// </summary>
	public const string CENTER = "center";
	public const string UP = "up";
	public const string DOWN = "down";
	public const string LEFT = "left";
	public const string RIGHT = "right";
	
	
	
	public string m_text;
	public float m_characterSize;
	public SpriteText.Anchor_Pos m_anchor;
	public SpriteText.Alignment_Type m_alignment;
	
	public TextAsset m_font = null;
	public Material m_fontMaterial = null;
	
	public Color m_colorText;
	public Color m_colorEdge;
	/// <summary>
	/// Offset of each edge copy from the center copy, in local units.
	/// </summary>
	public float m_edgeThickness = 2.0f;
	/// <summary>
	/// z offset of the edge copies relative to the center copy.
	/// </summary>
	public float m_edgeDepth = 2.0f;
	
	public float m_maxWidth = 0.0f;
	public float m_lineSpacing = 1.1f;
	public float m_characterSpacing = 1;
	
	protected SpriteText m_center = null;
	protected SpriteText m_up = null;
	protected SpriteText m_down = null;
	protected SpriteText m_left = null;
	protected SpriteText m_right = null;
	
	/// <summary>
	/// Snapshot of the last applied settings, used only in edit mode and created on the first
	/// DoMirror.
	/// </summary>
	protected EdgedTextMirror m_mirror = null;
	
	protected virtual void Awake()
	{
		Child_Get();
	}
	
	protected virtual void Start()
	{
		if(Child_Exist() == false)
			Child_Create();
		
		Child_Update();
	}
	
	void Update()
	{
		if(Application.isPlaying == false)
			DoMirror();
	}
	
	SpriteText Child_Get(string name, SpriteText[] sts)
	{
		foreach(SpriteText child in sts)
		{
			if(name == child.name)
				return child;
		}
		
		return null;
	}
	
	/// <summary>
	/// True only when all five references are set; a partial set gives false just as an empty one
	/// does, so Start then creates a new full set.
	/// </summary>
	bool Child_Exist()
	{
		if(null != m_center && null != m_up
		&& null != m_down && null != m_left
		&& null != m_right)
			return true;
		
		if(null == m_center && null == m_up
		&& null == m_down && null == m_left
		&& null == m_right)
			return false;
		
		return false;
	}
	
	void Child_Get()
	{
		// The no-argument overload skips inactive children, so an inactive child is not found
		// here.
		SpriteText[] sts = GetComponentsInChildren<SpriteText>();
		
		m_center = Child_Get(CENTER, sts);
		m_up = Child_Get(UP, sts);
		m_down = Child_Get(DOWN, sts);
		m_left = Child_Get(LEFT, sts);
		m_right = Child_Get(RIGHT, sts);
	}
	
	
	void Child_Create()
	{
		GameObject g0 = new GameObject(CENTER);
		g0.transform.parent = transform;
		g0.transform.localPosition = new Vector3( 0, 0, 0 );
		m_center = g0.AddComponent<SpriteText>();
		
		GameObject g1 = new GameObject(UP);
		g1.transform.parent = transform;
		g1.transform.localPosition = new Vector3( 0, m_edgeThickness, m_edgeDepth );
		m_up = g1.AddComponent<SpriteText>();
		
		GameObject g2 = new GameObject(DOWN);
		g2.transform.parent = transform;
		g2.transform.localPosition = new Vector3( 0, -m_edgeThickness, m_edgeDepth );
		m_down = g2.AddComponent<SpriteText>();
		
		GameObject g3 = new GameObject(LEFT);
		g3.transform.parent = transform;
		g3.transform.localPosition = new Vector3( -m_edgeThickness, 0, m_edgeDepth );
		m_left = g3.AddComponent<SpriteText>();
		
		GameObject g4 = new GameObject(RIGHT);
		g4.transform.parent = transform;
		g4.transform.localPosition = new Vector3( m_edgeThickness, 0, m_edgeDepth );
		m_right = g4.AddComponent<SpriteText>();
	}

	/// <summary>
	/// Applies the component's settings to one child with the given material and color. Alignment,
	/// anchor and character size are set only when they differ; text, width, color and spacing are
	/// assigned on every call.
	/// </summary>
	void Child_Update(SpriteText st, Material material, Color color)
	{
		if(st.alignment != m_alignment)
			st.SetAlignment(m_alignment);
		
		if(st.anchor != m_anchor)
			st.SetAnchor(m_anchor);
		
		if(st.characterSize != m_characterSize)
			st.SetCharacterSize(m_characterSize);
		
		st.Text = m_text;
		st.maxWidth = m_maxWidth;
		st.color = color;
		st.characterSpacing = m_characterSpacing;
		
		// Font and material are applied only when both are set, and only when the font, the line
		// spacing or the shared material differ from the child's.
		if(null!=m_font && null!=material)
		{
			if(null==st.font || false==st.font.Equals(m_font)
			|| st.lineSpacing!=m_lineSpacing
			|| st.renderer.sharedMaterial!=material)
			{
				st.SetFont(m_font, material); // font & material두개 다 바꿔줘야 함.
				st.font = m_font;
				st.SetLineSpacing( m_lineSpacing );
			}
		}
	}
	
	/// <summary>
	/// All five children must exist; the edge copies are repositioned on each call so that a
	/// changed m_edgeThickness or m_edgeDepth takes effect.
	/// </summary>
	void Child_Update()
	{
		Child_Update(m_center, m_fontMaterial, m_colorText);
		
		m_up.transform.localPosition = new Vector3( 0, m_edgeThickness, m_edgeDepth );
		Child_Update(m_up, m_fontMaterial, m_colorEdge);
		
		m_down.transform.localPosition = new Vector3( 0, -m_edgeThickness, m_edgeDepth );
		Child_Update(m_down, m_fontMaterial, m_colorEdge);
		
		m_left.transform.localPosition = new Vector3( -m_edgeThickness, 0, m_edgeDepth );
		Child_Update(m_left, m_fontMaterial, m_colorEdge);
		
		m_right.transform.localPosition = new Vector3( m_edgeThickness, 0, m_edgeDepth );
		Child_Update(m_right, m_fontMaterial, m_colorEdge);
	}
	
	/// <summary>
	/// Hides or shows all five copies together.
	/// </summary>
	public void Hide(bool tf)
	{
		m_center.Hide(tf);
		m_up.Hide(tf);
		m_down.Hide(tf);
		m_left.Hide(tf);
		m_right.Hide(tf);
	}
	
	/// <summary>
	/// Each setter stores its value and then reapplies all settings to all five children.
	/// </summary>
	public void SetColor(Color text, Color edge)
	{
		m_colorText = text;
		m_colorEdge = edge;
		Child_Update();
	}

	public void SetText(string text)
	{
		m_text = text;
		Child_Update();
	}
	
	public void SetCharacterSize(float size)
	{
		m_characterSize = size;
		Child_Update();
	}
	
	/// <summary>
	/// The first call only takes a snapshot; each later frame reapplies the settings and takes a
	/// new snapshot when any field differs from the old one.
	/// </summary>
	void DoMirror()
	{
		if(null == m_mirror)
		{
			m_mirror = new EdgedTextMirror();
			m_mirror.Mirror(this);
		}
		
		if(m_mirror.DidChange(this))
		{
			Child_Update();
			m_mirror.Mirror(this);
		}
	}
}

/// <summary>
/// Holds a copy of the thirteen settings of an EdgedText, for DoMirror to compare against.
/// </summary>
public class EdgedTextMirror
{
	public string m_text;
	public float m_characterSize;
	public SpriteText.Anchor_Pos m_anchor;
	public SpriteText.Alignment_Type m_alignment;
	
	public TextAsset m_font;
	public Material m_fontMaterial;
	
	public Color m_colorText;
	public Color m_colorEdge;
	public float m_edgeThickness;
	public float m_edgeDepth;
	
	public float m_maxWidth;
	public float m_lineSpacing;
	public float m_characterSpacing;
	
	public virtual void Mirror(EdgedText s)
	{
		m_text = s.m_text;
		m_characterSize = s.m_characterSize;
		m_anchor = s.m_anchor;
		m_alignment = s.m_alignment;
		
		m_font = s.m_font;
		m_fontMaterial = s.m_fontMaterial;
		
		m_colorText = s.m_colorText;
		m_colorEdge = s.m_colorEdge;
		m_edgeThickness = s.m_edgeThickness;
		m_edgeDepth = s.m_edgeDepth;
		
		m_maxWidth = s.m_maxWidth;
		m_lineSpacing = s.m_lineSpacing;
		m_characterSpacing = s.m_characterSpacing;
	}
	
	/// <summary>
	/// True when any of the thirteen fields differs from the current EdgedText values.
	/// </summary>
	public virtual bool DidChange(EdgedText s)
	{
		if( m_text != s.m_text
		|| m_characterSize != s.m_characterSize
		|| m_anchor != s.m_anchor
		|| m_alignment != s.m_alignment
		|| m_font != s.m_font
		|| m_fontMaterial != s.m_fontMaterial
		|| m_colorText != s.m_colorText
		|| m_colorEdge != s.m_colorEdge
		|| m_edgeThickness != s.m_edgeThickness
		|| m_edgeDepth != s.m_edgeDepth
		|| m_maxWidth != s.m_maxWidth
		|| m_lineSpacing != s.m_lineSpacing
		|| m_characterSpacing != s.m_characterSpacing
		)
			return true;
		
		return false;
	}
}
