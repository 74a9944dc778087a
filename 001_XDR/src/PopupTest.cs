using UnityEngine;

/// <summary>
/// Test scene for a common popup: any input routed to OnInputEx closes it.
/// </summary>
public class PopupTest : MonoBehaviourEx
{
	private Camera m_cam;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

    /// <summary>
    /// Every input closes the popup, whatever object was hit.
    /// </summary>
    public override void OnInputEx(GameObject go)
    {
        PopupCommon.GetInstance().Destroy();
    }
}
