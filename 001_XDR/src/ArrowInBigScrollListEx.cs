//===============================================================
//! @date      : 2012/10/10
//! @file      : ArrowInBigScrollListEx.cs
//! @brief     : UIBigScrollListEx内の矢印Obj
//===============================================================
using UnityEngine;

/// <summary>
/// UIBigScrollListEx内の矢印Obj
/// </summary>
public class ArrowInBigScrollListEx : MonoBehaviour
{
	// 矢印Obj
	private GameObject m_arrowObj;
	// UIBigScrollListEx
	private UIBigScrollListEx m_bigScrollListEx;
	// 矢印を表示したいIndex
	private int m_targetIndex = -1;
	// 矢印オブジェクトの生成位置
	private Vector3 m_localPos = Vector3.zero;

	// アタッチされたクラス
	public static ArrowInBigScrollListEx s_instance = null;

	/// <summary>
	/// アタッチ
	/// </summary>
	public static ArrowInBigScrollListEx Attach
	(
		GameObject	arrowObj,
		UIBigScrollListEx bigScrollListEx,
		int targetIndex,
		Vector3 localPos
	)
	{
		// Reuses the component already on the list's object, so a repeated call reinitializes that
		// one instance rather than adding a second.
		ArrowInBigScrollListEx arrowInBigScrollListEx = bigScrollListEx.gameObject.GetComponent<ArrowInBigScrollListEx>();
		if( null == arrowInBigScrollListEx )
		{
			arrowInBigScrollListEx = bigScrollListEx.gameObject.AddComponent<ArrowInBigScrollListEx>();
		}
		arrowInBigScrollListEx.Init( arrowObj, bigScrollListEx, targetIndex, localPos );

		// The static field holds only the most recent attach, and Detach destroys just that one.
		s_instance = arrowInBigScrollListEx;

		return arrowInBigScrollListEx;
	}

	/// <summary>
	/// デタッチ
	/// </summary>
	public static void Detach()
	{
		if( null != s_instance )
		{
			Destroy( s_instance );
			// Destroy only takes effect at the end of the frame, so the reference is cleared here
			// at once rather than waiting for OnDestroy.
			s_instance = null;
		}
	}

	void OnDestroy()
	{
		// Also clears the shared reference when the component destroys itself in Update.
		s_instance = null;
	}

	/// <summary>
	/// 初期化
	/// </summary>
	public void Init
	(
		GameObject	arrowObj,
		UIBigScrollListEx bigScrollListEx,
		int		targetIndex,
		Vector3 localPos
	)
	{
		m_arrowObj = arrowObj;
		m_bigScrollListEx = bigScrollListEx;
		m_targetIndex = targetIndex;
		m_localPos = localPos;

		// Parks the arrow at a far z position until Update finds the target item and moves it
		// there.
		m_arrowObj.transform.position = new Vector3( 0.0f, 0.0f, 10000.0f );
	}

	/// <summary>
	/// 更新
	/// </summary>
	void Update()
	{
		if( null != m_bigScrollListEx )
		{
			// If the list is disabled or its object is inactive, the component removes itself. The
			// arrow object is left in whatever active state it last had.
			if( !m_bigScrollListEx.enabled 
				|| null == m_bigScrollListEx.gameObject
				|| !m_bigScrollListEx.gameObject.active )
			{
				Destroy( this );
				return;
			}

			// A null result is treated as the target item not being shown, which hides the arrow.
			IUIListObjectEx item = m_bigScrollListEx.IsVisibleItem( m_targetIndex );
			if( null != item )
			{
				// Checking the current state first avoids calling SetActiveRecursively on every
				// frame.
				if( !m_arrowObj.active )
				{
					m_arrowObj.SetActiveRecursively( true );
				}
				Vector3 pos = item.transform.position;
				// The offset is added in world space: an item at (100, 50, 0) with m_localPos (0,
				// 40, -1) puts the arrow at (100, 90, -1).
				pos += m_localPos;
				m_arrowObj.transform.position = pos;
			}
			else
			{
				if( m_arrowObj.active )
				{
					m_arrowObj.SetActiveRecursively( false );
				}
			}
		}
	}
}
