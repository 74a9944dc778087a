/*
 * On start, gives the shared materials of objects tagged RenderOrder0 render queue 2000, and those
 * tagged RenderOrder1 render queue 4000.
 */
using UnityEngine;

public class RenderOrder : MonoBehaviour {

    // Use this for initialization
    void Start() {
        SetRenderOrder();
    }

    // Update is called once per frame
    void Update() {

    }
    
    void SetRenderOrder() {
    
        GameObject[] gos1 = GameObject.FindGameObjectsWithTag("RenderOrder0");
        foreach(GameObject go1 in gos1)
        {
            // sharedMaterial is shared, so every renderer using that material gets the new queue.
            go1.renderer.sharedMaterial.renderQueue = 2000;   
        }
        
        GameObject[] gos = GameObject.FindGameObjectsWithTag("RenderOrder1");
        foreach (GameObject go in gos)
        {
            go.renderer.sharedMaterial.renderQueue = 4000;
        }
    }
}
