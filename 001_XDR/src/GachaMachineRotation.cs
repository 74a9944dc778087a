/*
 * Switches the y scale of a set of cube objects between two values. Awake records the first cube's
 * y scale, RestoreScale puts every cube back to that value, and Descale sets every cube's y scale
 * to cubeScaleY.
 */
using UnityEngine;

public class GachaMachineRotation : MonoBehaviour
{
    float orgScaleY;
    float cubeScaleY = 4f;

    /// <summary>
    /// 回転する外箱オブジェクト。子オブジェクトのローカルスケールをいじる
    /// </summary>
    public GameObject[] cubes;

    void Awake()
    {
        if (cubes.Length > 0)
        {
            // With no cubes, the recorded scale stays 0, but then there is nothing to rescale.
            orgScaleY = cubes[0].transform.localScale.y;
        }
    }

    void Start()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// 元のスケールに戻す
    /// </summary>
    public void RestoreScale()
    {
        foreach (GameObject cube in cubes)
        {
            cube.transform.localScale = new Vector3(cube.transform.localScale.x, orgScaleY, cube.transform.localScale.z);
        }
    }

    /// <summary>
    /// スケールを小さくする
    /// </summary>
    public void Descale()
    {
        foreach (GameObject cube in cubes)
        {
            cube.transform.localScale = new Vector3(cube.transform.localScale.x, cubeScaleY, cube.transform.localScale.z);
        }
    }
} // end of class GachaMachineRotation
