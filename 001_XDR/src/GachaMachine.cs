/*
 * Drives the ball machine animation for one gacha draw. ResetGacha rebuilds the balls, stops the
 * rotating parts and closes the hole. StartGacha starts the rotation and a looping sound, then
 * schedules OpenHole after holeOpen seconds, which hides the hole object and shrinks the rotating
 * cubes. OnHoleIn stops everything and tells gachaPlay. The started flag keeps StartGacha from
 * running twice before a reset or hole-in.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GachaMachine : MonoBehaviour
{

    /// <summary>
    /// ボールのプレハブ
    /// </summary>
    public GameObject[] ballPrefabs;
    
    /// <summary>
    /// ボールのリスト
    /// </summary>
    List<GameObject> balls = new List<GameObject>();
    
    /// <summary>
    /// Must not exceed the length of posBalls, which holds 16 slots, because CreateBalls picks
    /// slots modulo this count.
    /// </summary>
    int ballCount = 16;

    /// <summary>
    /// 回転オブジェクト
    /// </summary>
    public GameObject[] rotationObjects;

    /// <summary>
    /// 穴オブジェクト
    /// </summary>
    public GameObject hole;

    bool started;

    /// <summary>
    /// ボールの初期位置
    /// </summary>
    Vector3[] posBalls = new Vector3[]
{
        new Vector3(-60f, -90f, 10f),new Vector3(0f, -90f, 10f),new Vector3(60f, -90f, 10f),
        new Vector3(-120f, -30f, -10f),new Vector3(-60f, -30f, -10f),new Vector3(0f, -30f, -10f),new Vector3(60f, -30f, -10f),new Vector3(120f, -30f, -10f),
        new Vector3(-120f, 30f, 0f),new Vector3(-60f, 30f, 10f),new Vector3(0f, 30f, 10f),new Vector3(60f, 30f, 10f),new Vector3(120f, 30f, 10f),
        new Vector3(-60f, 90f, -10f),new Vector3(0f, 90f, -10f),new Vector3(60f, 90f, -10f),
};

    public GachaPlay gachaPlay;

    /// <summary>
    /// Delay in seconds between StartGacha and the hole opening.
    /// </summary>
    public float holeOpen = 2f;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
    }

    /// <summary>
    /// ガチャスタート
    /// </summary>
    public void StartGacha()
    {
        if (!started)
        {
            StartRotation();
            // OpenHole is scheduled by name, so renaming that method stops the hole from opening.
            // CancelInvoke in ResetGacha and OnHoleIn drops the call if it is still pending.
            Invoke("OpenHole", holeOpen);
            started = true;
            SoundManager.GetInstance().Play("fish_gacha_ball", true);
            // Starting the shake timer here means ShakeBalls does nothing for the first half
            // second after the start.
            lastShake = Time.time;
        }
    }

    public void ResetGacha()
    {
        ClearBalls();
        CreateBalls();
        StopRotation();
        CancelInvoke();
        CloseHole();
        started = false;
    }

    /// <summary>
    /// ボール生成
    /// </summary>
    void CreateBalls()
    {
        int i = 0;

        // Random.Range with int bounds excludes the maximum, so offset is 0 to 9 and only 10 of
        // the 16 possible slot rotations can occur.
        int offset = UnityEngine.Random.Range(0, 10);

        for (int j = 0; j < ballCount; ++j)
        {
            // Prefabs are used in turn and slots are shifted by offset. For example, with 3
            // prefabs and offset 3, ball 4 uses prefab 1 at slot 7, and ball 13 wraps around to
            // slot 0.
            i = j % ballPrefabs.Length;

            GameObject obj = (GameObject)Instantiate(ballPrefabs[i], this.transform.position + posBalls[(j + offset) % ballCount], Quaternion.identity);
            obj.transform.parent = this.transform;
            balls.Add(obj);
        }
    }

    void CreateBall()
    {
        GameObject obj = (GameObject)Instantiate(ballPrefabs[UnityEngine.Random.Range(0, ballPrefabs.Length)], this.transform.position, Quaternion.identity);
        obj.transform.parent = this.transform;
        balls.Add(obj);
    }

    void ClearBalls()
    {
        foreach (GameObject b in balls)
        {
            // Destroy takes effect at the end of the frame, but the list is emptied at once so new
            // balls can be added right away.
            Destroy(b);
        }

        balls.Clear();
    }

    /// <summary>
    /// 機械と玉の回転開始
    /// </summary>
    void StartRotation()
    {
        foreach (GameObject rot in rotationObjects)
        {
            rot.SetActiveRecursively(true);

            if (rot.animation != null)
            {
                rot.animation.Play();
            }

            GachaMachineRotation gmr = rot.GetComponent<GachaMachineRotation>();

            if (gmr != null)
            {
                // Puts the cube scale back in case a previous OpenHole shrank it.
                gmr.RestoreScale();
            }
        }
    }

    /// <summary>
    /// 機械と玉の回転停止
    /// </summary>
    void StopRotation()
    {
        foreach (GameObject rot in rotationObjects)
        {
            rot.SetActiveRecursively(false);

            if (rot.animation != null)
            {
                rot.animation.Stop();
            }
        }
    }

    public void OnCompleteRotation()
    {
    }

    void OpenHole()
    {
        hole.active = false;

        foreach (GameObject rot in rotationObjects)
        {
            GachaMachineRotation gmr = rot.GetComponent<GachaMachineRotation>();

            if (gmr != null)
            {
                gmr.Descale();
            }
        }
    }

    void CloseHole()
    {
        hole.active = true;
    }

    public void OnHoleIn()
    {
        CloseHole();
        StopRotation();
        CancelInvoke();
        // Clearing started lets StartGacha run again.
        started = false;
        gachaPlay.OnHoleIn();
    }

    float lastShake;

    public void ShakeBalls()
    {
        // Limits shaking to at most once every 0.5 seconds.
        if (Time.time - lastShake < 0.5f)
        {
            return;
        }

        lastShake = Time.time;

        Vector3 force = Vector3.up * 1000f;

        foreach (GameObject b in balls)
        {
            // Each ball gets its own random impulse: sideways between -200 and 200, upward between
            // 900 and 1000, and in depth between -10 and 10. Balls without a rigidbody are
            // skipped.
            force = new Vector3(
                UnityEngine.Random.Range(-200f, 200f)
                , UnityEngine.Random.Range(900f, 1000f)
                , UnityEngine.Random.Range(-10f, 10f)
                );

            if (b.rigidbody != null)
            {
                b.rigidbody.AddForce(force, ForceMode.Impulse);
            }
        }
    }
} // end of class GachaMachine
