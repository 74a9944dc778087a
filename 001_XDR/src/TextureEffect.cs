using UnityEngine;

//==========================================
// 창화 애니메이션 효과
//------------------------------------------
// 창화 애니메이션 효과 스크립트
//==========================================
public class TextureEffect : MonoBehaviour
{
	#region members
	public bool isAlive;
	public bool isLoop;
	public TextureAnimationEffect textureAni;
	#endregion

	/// <summary>
	/// 초기화
	/// </summary>
	private void Start()
	{
		// Pushes the inspector value of isAlive into textureAni, so both start out in the same
		// state.
		SetAlive(isAlive);
	}

	/// <summary>
	/// 연산
	/// </summary>
	private void Update()
	{
		// 창화 애니메이션 동작
		if ( true == isAlive )
		{
			// Once the animation stops on its own, this component turns itself off too, so
			// GetAlive reports false from then on.
			if ( false == textureAni.GetAlive() )
			{
				SetAlive(false);
			}
		}
	}

	/// <summary>
	/// 출력
	/// </summary>
	private void OnGUI()
	{
	}

	/// <summary>
	/// 활성화 상태 세팅
	/// </summary>
	/// <param name="alive"></param>
	public void SetAlive(bool alive)
	{
		// The flag and the animation always change together, so the check in Update compares
		// matching states.
		isAlive = alive;
		textureAni.SetAlive(alive);
	}

	/// <summary>
	/// 위치 설정
	/// </summary>
	/// <param name="pos"></param>
	public void SetPosition(Vector3 pos)
	{
		textureAni.SetPosition(pos);
	}

	/// <summary>
	/// 활성화 상태 반환
	/// </summary>
	/// <returns></returns>
	public bool GetAlive()
	{
		return isAlive;
	}
}
