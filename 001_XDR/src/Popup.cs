/*
 * Base pop-up that starts hidden and is shown either plainly or modally, with an optional one-shot
 * timeout. Showing it modally raises the shared static modalCount once and blocks the parent
 * UIGroup. Hide, Destroy and OnDestroy undo both, and the increased flag keeps each instance's
 * share of the count at one at most.
 */
using UnityEngine;

public class Popup : MonoBehaviourEx
{	
    [HideInInspector] public CAlign			m_align;
	[HideInInspector] public UIGroup		m_UI;
	[HideInInspector] public bool			increased;
	
	public static int modalCount = 0;
	
	private void IncreaseModalCount()
	{
		if (!increased) {
			modalCount++;
			increased = true;
		}
	}
	
	private void DecreaseModalCount()
	{
		if (increased) {
			modalCount--;
			increased = false;
		}
	}
	
	#region Init
	public override void Awake()
	{
        base.Awake();
		
		m_align	= this.gameObject.GetComponent<CAlign>();
        m_UI    = this.gameObject.GetComponent<UIGroup>();
        if (null == m_UI) {
            m_UI = this.gameObject.AddComponent<UIGroup>();
        }
		
		// m_UI must be set before this call, because Hide calls m_UI.BlockParent.
		Hide();
	}
	
	public override void Start()
	{
		base.Start();
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
		// Releases the count if the object is destroyed while it is still shown modally.
		DecreaseModalCount();
	}
    #endregion
	
	#region Get & Set
	public bool IsShow()
	{
		return this.gameObject.active;
	}
	
	public void SetPosition(Vector3 position)
	{
		transform.position = position;
	}
	
	public void SetLocalPosition(Vector3 position)
	{
		transform.localPosition = position;
	}
	
	public void SetDistance(float distance)
	{
		m_align.SetDistance(distance);
	}
	
	public Camera GetCamera()
	{
		return m_align.GetCamera();
	}
	#endregion
	
	#region UI Task
	public virtual void Show()
	{
		if (!this.gameObject.active) {
			this.gameObject.SetActiveRecursively(true);
		}
	}
	
	public virtual void Show(Camera camera)
	{
		if (null != m_align) {
			m_align.SetCamera(camera);
		}
		Show();
	}
	
	public virtual void ShowModal()
	{
		// Does nothing on a pop-up that is already visible, so the count is never raised twice.
		if (!this.gameObject.active) {
			IncreaseModalCount();
			m_UI.BlockParent(true);
			this.gameObject.SetActiveRecursively(true);
		}
	}
	
	// Without a camera the pop-up keeps its own alignment (PopupItemOK, PopupItemGift).
	public virtual void ShowModal(UIGroup parent)
	{
		// The parent is set before the active check, so it changes even on a visible pop-up.
		m_UI.SetParent(parent);
		ShowModal();
	}
	
	public virtual void ShowModal(UIGroup parent, Camera camera)
	{
		m_UI.SetParent(parent);
		if (null != m_align) {
			m_align.SetCamera(camera);
		}
		ShowModal();
	}
    #endregion
	
	#region Timeout
	protected GameObject m_timeoutObject;
	protected string m_timeoutCallback;
	protected CElapse m_timeoutElapse = new CElapse();
	
	public void TimeOutStart(float timeout)
	{
		TimeOutStart(timeout, null, null);
	}
	
	public void TimeOutStart(float timeout, GameObject go, string callback)
	{
		m_timeoutObject		= go;
		m_timeoutCallback	= callback;
		m_timeoutElapse.Start(timeout);
	}
	
	public void TimeOutStop()
	{
		if (m_timeoutElapse.IsActive()) {
			m_timeoutElapse.Stop();
		}
	}
	
	/// <summary>
	/// Unity skips Update on inactive objects, so a timeout fires only while the pop-up is shown.
	/// Stopping the elapse first makes it fire once.
	/// </summary>
	public virtual void Update()
	{
		if (m_timeoutElapse.IsTriggered()) {
			m_timeoutElapse.Stop();
			if (null != m_timeoutObject) {
				m_timeoutObject.SendMessage(m_timeoutCallback, SendMessageOptions.RequireReceiver);
			}
			OnTimeOut();
		}
	}

	protected virtual void OnTimeOut()
	{
	}
	
	#endregion
	
	#region UI Task2
	public virtual void Hide()
	{
		if (this.gameObject.active) {
			// After a plain Show the increased flag is false, so the count is left untouched.
			DecreaseModalCount();
			m_UI.BlockParent(false);
			this.gameObject.SetActiveRecursively(false);
		}
	}
	
	public virtual void Destroy()
	{
		// Hides first, so the count and the parent block are released before the object is
		// destroyed.
		Hide();
		UnityEngine.Object.Destroy(this.gameObject);
	}
    #endregion
}
