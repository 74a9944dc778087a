/*
 * Shows a single gesture hint, created from a prefab on the first GetInstance. It removes itself
 * once the target item is visible in the given list, or once the list is gone, disabled or
 * inactive.
 */
using UnityEngine;

public class TutorialScrollGesture : MonoBehaviour {

	private UIBigScrollListEx m_bigScrollList;
	private int m_targetIndex = -1;

	void Update()
	{
		// The object cast checks only whether a list was ever assigned; the next test uses Unity's
		// null check, which is also true for a destroyed list.
		if( null != (object)m_bigScrollList )  {
			if( null == m_bigScrollList || !m_bigScrollList.enabled || null == m_bigScrollList.gameObject || !m_bigScrollList.gameObject.active ) {
				DelInstance();
			}
			else
			{
				IUIListObjectEx item = m_bigScrollList.IsVisibleItem( m_targetIndex );
				if( item != null ) {
					DelInstance();
				}
			}
		}
	}

	protected static TutorialScrollGesture m_instance =null;
	public static TutorialScrollGesture GetInstance()
	{
		if( null == m_instance )
		{
			m_instance = CUtility.Instantiate<TutorialScrollGesture>( "Prefab/etc/Tutorial Scroll Gesture" );
		}
		
		return m_instance;
	}

	public void Show(Vector3 pos, UIBigScrollListEx bigScrollList, int targetIndex)
	{
		transform.position = pos;
		m_bigScrollList = bigScrollList;
		m_targetIndex = targetIndex;
	}
		
	public static void DelInstance()
	{
		if( null != m_instance )
		{
			Object.Destroy(m_instance.gameObject);
			m_instance = null;
		}		
	}

	public static bool IsExist()
	{
		return ( null == m_instance ) ? false : true;
	}
}
