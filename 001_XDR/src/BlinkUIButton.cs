//===============================================================
//! @date      : 2012/10/30
//! @file      : BlinkUIButton.cs
//! @brief     : UIButton点滅クラス
//===============================================================
using UnityEngine;

/// <summary>
/// UIButton点滅クラス
/// </summary>
public class BlinkUIButton : MonoBehaviour
{
	// 点滅間隔
	public float m_blinkTime = 0.0f;

	// ボタン
	private UIButton m_button;
	// 経過時間
	private float m_deltaTime = 0.0f;
	// 点滅フラグ
	private bool m_blink = false;

	/// <summary>
	/// アタッチして点滅開始
	/// </summary>
	public static BlinkUIButton Blink
	(
		GameObject targetObj,
		float blinkTime
	)
	{
		// Reuses an existing component, so calling this again only changes the interval.
		BlinkUIButton blinkUI = targetObj.GetComponent<BlinkUIButton>();
		if( null == blinkUI )
		{
			blinkUI = targetObj.AddComponent<BlinkUIButton>();
		}
		blinkUI.m_blinkTime = blinkTime;

		return blinkUI;
	}

	/// <summary>
	/// 開始
	/// </summary>
	void Start()
	{
		// Without a UIButton on the same object, Update does nothing.
		m_button = GetComponent<UIButton>();
	}

	/// <summary>
	/// 毎フレーム。点滅処理。
	/// </summary>
	void Update()
	{
		if( null != m_button )
		{
			m_deltaTime += Time.deltaTime;
			// With m_blinkTime 0.5 the state flips every 0.5 s, so a full ACTIVE/NORMAL cycle
			// takes 1 s; time past the interval is dropped by the reset.
			if( m_blinkTime <= m_deltaTime )
			{
				m_blink = !m_blink;
				m_deltaTime = 0.0f;
				if( m_blink )
				{
					// m_blink starts false, so the first flip sets ACTIVE.
					m_button.SetControlState( UIButton.CONTROL_STATE.ACTIVE );
				}
				else
				{
					m_button.SetControlState( UIButton.CONTROL_STATE.NORMAL );
				}
			}
		}
	}
}
