using UnityEngine;

//=================================
// 낚시중 스크립트.
//=================================
public class Fighting : MonoBehaviour
{
	/// <summary>
	/// 초기화
	/// </summary>
	private void Start()
	{
		// Start returns at once and Update is empty, so this component does nothing by itself.
		return;
	}

	/// <summary>
	/// 연산
	/// </summary>
	private void Update()
	{
	}
}
