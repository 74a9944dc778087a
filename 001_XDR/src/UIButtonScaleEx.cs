/*
 * A UIButton that, while pressed, scales itself and its listed texts, edged texts and images by
 * m_scale. On PRESS it saves each original size and local position; on RELEASE, TAP or RELEASE_OFF
 * it restores them. Awake sizes the backup arrays from the public arrays, so those must be filled
 * before Awake and not resized later. After the base handling it also calls OnInputEx on
 * scriptToInvokeEx with this game object when the control is usable and either the event is
 * whenToInvoke or repeat is on in ACTIVE.
 */
using UnityEngine;

public class UIButtonScaleEx : UIButton
{
	protected float m_width_self;
	protected float m_height_self;
	protected Vector3 m_local_self;
	protected bool m_pressed = false;
	public float m_scale = 1.0f;
	[System.NonSerialized]
	public bool m_controlIsEnabled_backup = true;
	public UIInputEx scriptToInvokeEx; // the object that contains the method we want to invoke when this button is pressed
	public SpriteText [] m_texts;
	/// <summary>
	/// Parallel to m_texts by index; the same holds for the other backup arrays and their public
	/// arrays.
	/// </summary>
	protected float[] m_textSizes;
	protected Vector3[] m_textPos;
	public EdgedText [] m_edges;
	protected float[] m_edgeSizes;
	protected Vector3[] m_edgePos;
	public SpriteRoot [] m_images;
	protected float[] m_imageWidths;
	protected float[] m_imageHeights;
	protected Vector3[] m_imagePos;
	/// <summary>
	/// Hiding or showing the button does the same to every attached text, edge and image; null
	/// entries are skipped.
	/// </summary>
	public override void Hide( bool tf )
	{
		base.Hide(tf);
		for(int i = 0;i < m_texts.Length;i++)
		{
			if(null != m_texts[i])
				m_texts[i].Hide(tf);
		}
		for(int i = 0;i < m_edges.Length;i++)
		{
			if(null != m_edges[i])
				m_edges[i].Hide(tf);
		}
		for(int i = 0;i < m_images.Length;i++)
		{
			if(null != m_images[i])
				m_images[i].Hide(tf);
		}
	}
	protected override void Awake()
	{
		base.Awake();
		m_textSizes = new float[m_texts.Length];
		m_textPos = new Vector3[m_texts.Length];
		m_edgeSizes = new float[m_edges.Length];
		m_edgePos = new Vector3[m_edges.Length];
		m_imageWidths = new float[m_images.Length];
		m_imageHeights = new float[m_images.Length];
		m_imagePos = new Vector3[m_images.Length];
	}
	public override void OnInput( ref POINTER_INFO ptr )
	{	
		// A pressed button still takes the restore path even after becoming disabled or hidden, so
		// the scaled sizes get put back on release.
		if((deleted || !m_controlIsEnabled || IsHidden()) && !m_pressed )
			base.OnInput( ref ptr );
		else
		{
			if( ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS && !m_pressed )
			{
				m_width_self = width;
				m_height_self = height;
				// E.g. m_scale 0.9 turns a 100 by 40 button into 90 by 36, and a child at local
				// (20, 10) moves to (18, 9) so it keeps its place relative to the button.
				SetSize(width * m_scale,height * m_scale);
				m_local_self = transform.localPosition;
				transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,transform.localPosition.z);
				for(int i = 0;i < m_texts.Length;i++)
				{
					if(null != m_texts[i])
					{
						m_textSizes[i] = m_texts[i].characterSize;
						m_textPos[i] = m_texts[i].transform.localPosition;
						m_texts[i].SetCharacterSize(m_textSizes[i] * m_scale);
						Vector3 pos = m_texts[i].transform.localPosition;
						m_texts[i].transform.localPosition = new Vector3(pos.x * m_scale,pos.y * m_scale,pos.z);
					}
				}
				for(int i = 0;i < m_edges.Length;i++)
				{
					if(null != m_edges[i])
					{
						m_edgeSizes[i] = m_edges[i].m_characterSize;
						m_edgePos[i] = m_edges[i].transform.localPosition;
						m_edges[i].SetCharacterSize(m_edgeSizes[i] * m_scale);
						Vector3 pos = m_edges[i].transform.localPosition;
						m_edges[i].transform.localPosition = new Vector3(pos.x * m_scale,pos.y * m_scale,pos.z);
					}
				}
				for(int i = 0;i < m_images.Length;i++)
				{
					if(null != m_images[i])
					{
						m_imageWidths[i] = m_images[i].width;
						m_imageHeights[i] = m_images[i].height;
						m_imagePos[i] = m_images[i].transform.localPosition;
						m_images[i].SetSize(m_images[i].width * m_scale,m_images[i].height * m_scale);
						Vector3 pos = m_images[i].transform.localPosition;
						m_images[i].transform.localPosition = new Vector3(pos.x * m_scale,pos.y * m_scale,pos.z);
					}
				}
				// Marks the press so that repeated PRESS events do not scale again from the
				// already scaled sizes.
				m_pressed = true;
			}
			else if( ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE 
			        || ptr.evt == POINTER_INFO.INPUT_EVENT.TAP ||
			        ptr.evt == POINTER_INFO.INPUT_EVENT.RELEASE_OFF)
			{
				// Restores only after a recorded press, so a release with no matching press does
				// not apply stale values.
				if(true == m_pressed)
				{
					SetSize(m_width_self,m_height_self);
					transform.localPosition = m_local_self;
					for(int i = 0;i < m_texts.Length;i++)
					{
						if(null != m_texts[i])
						{
							m_texts[i].SetCharacterSize(m_textSizes[i]);
							m_texts[i].transform.localPosition = m_textPos[i];
						}
					}
					for(int i = 0;i < m_edges.Length;i++)
					{
						if(null != m_edges[i])
						{
							m_edges[i].SetCharacterSize(m_edgeSizes[i]);
							m_edges[i].transform.localPosition = m_edgePos[i];
						}
					}
					for(int i = 0;i < m_images.Length;i++)
					{
						if(null != m_images[i])
						{
							m_images[i].SetSize(m_imageWidths[i],m_imageHeights[i]);
							m_images[i].transform.localPosition = m_imagePos[i];
						}
					}
					m_pressed = false;
				}
			}
			base.OnInput( ref ptr );
			// The extra callback is checked after the base call, since the base may have changed
			// the state or disabled the control.
			if(!deleted && m_controlIsEnabled && !IsHidden() &&
			   ((repeat && m_ctrlState == CONTROL_STATE.ACTIVE) || ptr.evt == whenToInvoke))
			{
				if(scriptToInvokeEx != null)
					scriptToInvokeEx.OnInputEx(this.gameObject);
			}
		}
	}
}
