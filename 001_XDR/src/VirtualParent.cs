/*
 * Makes one object follow another's world position plus a fixed world offset, without parenting.
 * Attach reuses the target's existing component, so a second call replaces the followed child.
 */
using UnityEngine;

public class VirtualParent : MonoBehaviour {
	private GameObject m_childObj = null;
	private Vector3 m_localPos = Vector3.zero;

	public static VirtualParent Attach(GameObject targetObj, GameObject childObj, Vector3 localPos)
	{
		VirtualParent vp = targetObj.GetComponent<VirtualParent>();
		if(vp == null)
			vp = targetObj.AddComponent<VirtualParent>();
		vp.m_childObj	= childObj;
		vp.m_localPos	= localPos;
		vp.UpdateChildPos();
		return vp;
	}
	
	void Update()
	{
		if( null != m_childObj )
		{
			// When the child becomes inactive, this component removes itself.
			if( m_childObj.active )
				UpdateChildPos();
			else
				Destroy(this);
		}
	}
	
	private void UpdateChildPos()
	{
		Vector3 pos = transform.position;
		pos += m_localPos;
		m_childObj.transform.position = pos;
	}
}
