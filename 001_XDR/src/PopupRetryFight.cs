/*
 * Asks the player whether to retry a fight, showing the retries left and the cash cost, as a modal
 * popup that the caller parents and wires to a receiver. It can live as the lazily created static
 * instance or as a separately created object. When Close is pressed, m_isInstance decides whether
 * to clear the static slot or only destroy this object. Only Close is handled here, and every
 * input is also passed on to base.OnInputEx.
 */
using System.IO;
using UnityEngine;

public class PopupRetryFight : Popup 
{
	public UIButtonScaleEx m_buttonRetry;
	public UIButtonScaleEx m_buttonClose;
	public SpriteText m_titleText;
	public SpriteText m_remainCountText;
	public SpriteText m_commentText;
	public SpriteText m_buttonRetryText;
	public SpriteText m_buttonCloseText;
	public SpriteText m_cashText;

	protected bool m_isInstance;

	#region Instance - - - - - -
	protected static PopupRetryFight m_instance = null;
	static public PopupRetryFight GetInstance()
	{
		if( null == m_instance )
		{
			m_instance = CUtility.Instantiate<PopupRetryFight>("Prefab/Popup/Popup Retry Fight");
			// Only objects made through GetInstance are marked, so OnInputEx knows it must clear
			// m_instance when this popup closes.
			m_instance.m_isInstance	= true;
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
	#endregion

	// Override
	public override void Destroy()
	{
		base.Destroy();
	}



	#region Show Function
	public void ShowModal(Transform parent, Camera cam, UIInputEx recv, UIGroup ui, int remainCount, long costCash) 
	{
		base.ShowModal(ui, cam);

		base.transform.parent = parent;
		p_recv			= recv;

		m_align.SetCamera(cam);

		// Buttons.
		m_buttonRetry.scriptToInvokeEx	= this;
		m_buttonClose.scriptToInvokeEx	= this;

		m_titleText.Text			= "Try again?";
		m_remainCountText.Text = "Retries Left: " + remainCount.ToString();
		m_commentText.Text	= "The number of available retries\nis reset at 6 AM every day.";
		m_buttonRetryText.Text		= "Retry";
		m_buttonCloseText.Text		= "Quit";
		m_cashText.Text	= costCash.ToString();

		Curtain curtain = Curtain.Create(cam, transform, transform.position.z + 1f);
	}
	#endregion

	void Start()
	{
	}

	void Update()
	{
	}

	#region UI Input
	public override void OnInputEx( GameObject go ) 
	{
		if( go.name.EndsWith("Close") )
		{
			SoundManager.GetInstance().Play("fish_popup_close", false, false, false);

			if( m_isInstance ) DelInstance();
			else Destroy();
		}

		base.OnInputEx(go);
	}
	#endregion
}
