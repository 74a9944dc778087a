/*
 * Plays a flipbook by swapping the renderer's material through materials every animationSecond
 * seconds while alive, optionally turning toward the object tagged MainCamera, which Start expects
 * to exist. SetAlive(true) restarts from the first material and shows the mesh; a non-looping run
 * hides itself after the last one: with three materials at 0.1 s, frames 1 and 2 appear at about
 * 0.1 s and 0.2 s and the mesh hides at about 0.3 s.
 */
using UnityEngine;

public class TextureAnimationEffect : MonoBehaviour {
    public bool isAlive = false;

    public bool isLoop = false;
    public bool isBillboard = false;

    public Material[] materials;
    public float animationSecond = 0.1f;

    private Transform mainCamera = null;

    private int currFrame = 0;
    private float timeElapse = 0f;
    
    // Use this for initialization
    void Start() {

        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Transform>();
        SetAlive(isAlive);

    }

    // Update is called once per frame
    void Update() {

        if (!isAlive)
        {
            return;
        }

        if (materials.GetLength(0) == 0)
        {
            return;
        }

        timeElapse += Time.deltaTime;
        if (timeElapse >= animationSecond)
        {
            // Resetting to zero drops any overshoot past animationSecond.
            timeElapse = 0f;

            currFrame++;
            if (currFrame >= materials.GetLength(0))
            {
                if (isLoop)
                {
                    currFrame = 0;
                }
                else
                {
                    SetAlive(false);
                    return;
                }
            }
            renderer.material = materials[currFrame];
        }

        if (isBillboard)
        {
            transform.LookAt(mainCamera);

            // LookAt aims local Z at the camera; this 90° turn about X follows it.
            transform.Rotate(new Vector3(90f, 0, 0f));
        }
    }

    public void SetAlive(bool alive)
    {
        isAlive = alive;
        
        MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
        if (isAlive)
        {
            timeElapse = 0f;
            currFrame = 0;
            
            if (meshRenderer)
            {
                // Needs a non-empty materials array whenever it is called with true.
                renderer.material = materials[0];
                meshRenderer.enabled = true;
            }

        }
        else 
        {
            if (meshRenderer)
            {
                meshRenderer.enabled = false;
            }
        }
        
    }
    public void SetPosition(Vector3 pos)
    {
        transform.position = pos;
    }
    public bool GetAlive()
    {
        return isAlive;
    }
    
}
