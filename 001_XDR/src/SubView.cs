/*
 * Base for pages shown and hidden by moving rather than deactivating them. The position at the
 * first Start is the shown spot, and the hidden spot lies 5000 units further along z.
 */
using UnityEngine;

public class SubView : MonoBehaviourEx
{
	[HideInInspector]
	public Vector3 localPositionToShow;
	[HideInInspector]
	public Vector3 localPositionToHide;
	
	private bool isShow = false;
	
	protected bool started = false;	// Used in Start().
	
	public SubView()
	{
	}
	
	public override void Start()
	{
		if (started)
			return;
		
		started = true;

		localPositionToShow = transform.localPosition;
		localPositionToHide = localPositionToShow + new Vector3(0f, 0f, 5000f);
	}

	public virtual void Show(bool show)
	{
		// Forces Start first, so both positions are captured before they are used.
		if (!started)
			Start();

		isShow = show;
		
		transform.localPosition = show ? localPositionToShow : localPositionToHide;
	}
	
	public virtual bool IsShow()
	{
		return isShow;
	}
}
