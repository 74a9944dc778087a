/*
 * Plays a sprite-sheet animation by stepping the main texture offset of this renderer's shared
 * material through rows times columns cells, in a coroutine started from Start. It can also copy
 * the color of the first material on a scene object named waterMaterial onto that material, then
 * hide that object.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 테이블텍스쳐 애니메이션 클래스.
/// </summary>
public class AnimateTiledTexture : MonoBehaviour
{
    private int index = 0;
	
	// X軸方向の枚数
	public int columns = 2;
	// Y軸方向の枚数
	public int rows = 2;
	// フレーム補間数
	public float framesPerSecond = 10f;

    void Start()
    {
        StartAnimation();
    }
	
	/// <summary>
    ///コルーチン　開始
    /// </summary>
	public void StartAnimation( )
	{
		StartCoroutine(updateTiling());
	}
	
	/// <summary>
    ///  フレームごとにアニメーション変更
    /// </summary>
    private IEnumerator updateTiling()
	{
		while(true)
		{
            // The index is raised before use, so the first cell shown is index 1, and it wraps to
            // 0 after rows*columns-1.
            index++;

            if (index >= rows * columns)
            {
                index = 0;
            }

            // Example with 2 columns and 2 rows: index 1 gives (0.5, 0), index 2 gives (0, 0.5)
            // and index 3 gives (0.5, 0.5).
            Vector2 offset = new Vector2((float)index / columns - (index / columns), (float)(index / columns) / rows);
		
			// Writing to sharedMaterial changes every renderer that uses the same material.
			renderer.sharedMaterial.SetTextureOffset("_MainTex", offset);
			
			yield return new WaitForSeconds(1 / framesPerSecond);
		}
	}
	
	/// <summary>
    ///  水面色を合成します
    /// </summary>
	public void LoadAnimationMaterial()
	{
        GameObject waterMat = GameObject.Find("waterMaterial");

        if (waterMat == null)
        {
            gameObject.SetActiveRecursively(false);
            return;
        }

        Color mallocColor = new Color(33,164,131,49);
		int cnt = 0;
		foreach(Material m in waterMat.renderer.materials)
		{
			if( cnt == 0 ) //　１枚目の水面だけ合
			{
				mallocColor = m.GetColor("_Color");
				renderer.sharedMaterial.SetColor("_Color", mallocColor);
				break;
			}
		}
		waterMat.gameObject.SetActiveRecursively(false);
	
	}
}
