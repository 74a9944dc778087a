//===============================================================
//! @date      : 2012/11/07
//! @file      : HoleCollider.cs
//! @brief     : チュートリアルの「押してください」部分以外
//!              タッチを制御するコライダー
//===============================================================
using UnityEngine;
/// <summary>
/// チュートリアルの「押してください」部分以外
/// タッチを制御するコライダー
/// </summary>
public class HoleCollider : MonoBehaviour
{
	// フル解像度
	private const float FULL_WIDTH	= 1200.0f;
	/// <summary>
	/// Layout size in which the colliders are measured, with the origin at its center.
	/// </summary>
	private const float FULL_HEIGHT	= 800.0f;

	// 座標計算用
	public CAlign m_align;
	// 穴の4方にあるコライダー
	public BoxCollider[] m_collider;

	/// <summary>
	/// チュートリアルとして使用する穴用の設定
	/// </summary>
	public void Set
	(
		string cameraName,
		Vector3 holePos,
		Vector2 holeSize
	)
	{
		// Falls back to the main camera when the name is empty or no camera is found under it.
		Camera camera = Camera.mainCamera;
		if( 0 != cameraName.Length )
		{
			GameObject cameraObj = GameObject.Find( cameraName );
			if( null != cameraObj )
			{
				Camera cameraCompo = cameraObj.GetComponent<Camera>();
				if( null != cameraCompo )
				{
					camera = cameraCompo;
				}
			}
		}
		transform.localPosition = new Vector3( 0.0f, 0.0f, holePos.z );
		m_align.SetCamera( camera );

		// 座標系にはない部分を計算する
		float offsetX = FULL_WIDTH * 0.5f;
		float offsetY = FULL_HEIGHT * 0.5f;
		// holePos is the hole's lower-left corner relative to the center. For holePos (-100, -50)
		// and holeSize (200, 100): left = 600 - 100 = 500, right = 1200 - 500 - 200 = 500, bottom
		// = 400 - 50 = 350, top = 800 - 350 - 100 = 350.
		float left = offsetX + holePos.x;
		float right = FULL_WIDTH - left - holeSize.x;
		float bottom = offsetY + holePos.y;
		float top = FULL_HEIGHT - bottom - holeSize.y;

		float centerX = holePos.x + holeSize.x * 0.5f;
		// Continuing the example: the left center x = -600 + 250 = -350, the right center x = 350,
		// centerX = 0, the bottom center y = -225 and the top center y = 225.
		Vector3 leftPos = new Vector3( -offsetX + left * 0.5f, 0.0f, 0.0f );
		Vector3 rightPos = new Vector3( offsetX - right * 0.5f, 0.0f, 0.0f );
		Vector3 bottomPos = new Vector3( centerX, -offsetY + bottom * 0.5f, 0.0f );
		Vector3 topPos = new Vector3( centerX, offsetY - top * 0.5f, 0.0f );
		// The array must hold at least four colliders, in the order left, right, bottom, top.
		m_collider[0].center = leftPos;
		m_collider[1].center = rightPos;
		m_collider[2].center = bottomPos;
		m_collider[3].center = topPos;

		// The side strips span the full height, while the bottom and top strips are only the
		// hole's width. Together they cover everything except the hole.
		Vector3 leftSize = new Vector3( left, FULL_HEIGHT, 0.0f );
		Vector3 rightSize = new Vector3( right, FULL_HEIGHT, 0.0f );
		Vector3 bottomSize = new Vector3( holeSize.x, bottom, 0.0f );
		Vector3 topSize = new Vector3( holeSize.x, top, 0.0f );
		m_collider[0].size = leftSize;
		m_collider[1].size = rightSize;
		m_collider[2].size = bottomSize;
		m_collider[3].size = topSize;

		// アクティブ化する
		gameObject.SetActiveRecursively( true );
	}
}
