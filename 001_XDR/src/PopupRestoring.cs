/*
 * Shows a single "connecting" popup with a loading object and a comment, on its own global camera
 * view. GetInstance creates it lazily from a prefab. ShowGlobal with no argument shows a default
 * connecting message, and otherwise shows the given comment. DelInstance or Destroy removes the
 * popup together with the global view it created.
 */
using UnityEngine;

public class PopupRestoring : Popup 
{
	public GameObject m_miniLoadingObj;
	public SpriteText m_textComment;

	// Global View.
	protected GameObject			m_objectGlobalView;

	//////////////////////////////////////////////////////
	protected static PopupRestoring m_instance = null;
	static public PopupRestoring GetInstance()
	{
		if( null == m_instance )
		{
			m_instance = CUtility.Instantiate<PopupRestoring>("Prefab/Popup/Popup Restoring");
		}

		return m_instance;
	}

	new static public void DelInstance()
	{
		if( null != m_instance )
		{
			m_instance.Destroy();
			m_instance = null;
		}
	}

	static public bool IsExist()
	{
		return (null == m_instance) ? false : true;
	}

	// Override
	public override void Destroy()
	{
		base.Destroy();

		if( null != m_objectGlobalView )
		{
			SceneUtility.DestroyGlobalView(m_objectGlobalView);
			m_objectGlobalView = null;
		}
	}

	// Global Show.
	public void ShowGlobal()
	{
		this.ShowGlobal("Connecting to the server...");
	}
	public void ShowGlobal( string comment )
	{
		m_objectGlobalView	= SceneUtility.CreateGlobalView(true);
		Camera cam			= m_objectGlobalView.GetComponent<Camera>();

		// Set PopupBasic instance.
		base.Show(cam);
		this.Show_Common(cam.transform, cam, comment);
	}

	// Common Show.
	protected void Show_Common(Transform parent, Camera cam, string comment)
	{
		base.transform.parent	= parent;

		m_align.SetCamera(cam);
		m_textComment.Text = comment;

		// A 0.3-alpha curtain is placed 10 units behind the popup in z and parented to it.
		Curtain curtain = Curtain.Create(cam, transform.position.z + 10f);
		curtain.transform.parent = transform;
		curtain.SetAlpha(0.3f);
	}
}
