/*
 * Animates water by swapping the renderer's whole material through a list gathered from a scene
 * object named waterMaterial. LoadAnimationMaterial fills the list and sets isLoadTexture. It runs
 * from Start only when startAutomatically is set; otherwise another caller must invoke it, and
 * until then Update does nothing.
 */
using UnityEngine;

public class WaterAnimation2 : MonoBehaviour
{
    const int maxTextures = 100;
    private int nCurrFrame;
    private float timeAccum;
    public float AnimationTime = 0.1f;
    public int numberTextures = 5;
    public int tiling = 200;
    Material[] waterMaterials = new Material[maxTextures];

    private bool isLoadTexture = false;
    public bool startAutomatically = false;
    public bool isEnable = true;

    void Start()
    {
        if (startAutomatically)
        {
            LoadAnimationMaterial();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (!isEnable)
            return;

        if (!isLoadTexture)
            return;

        if (timeAccum < AnimationTime)
        {
            timeAccum += Time.deltaTime;
        }
        else
        {
            timeAccum = 0;

            // The current material is assigned before the index advances, so the first swap shows
            // material 0. Empty slots keep the previous material.
            if (waterMaterials[nCurrFrame] != null)
            {
                renderer.material = waterMaterials[nCurrFrame];
            }

            nCurrFrame++;
            if(nCurrFrame >= numberTextures)
                 nCurrFrame = 0;
        }
	}

    public void LoadAnimationMaterial()
    {
        GameObject go = GameObject.Find("waterMaterial");
        // Without that object nothing loads, and Update stays idle.
        if (go == null)
            return;

        int matCount = 0;
        Vector2 tileSize = new Vector2(200,200);
        Color matColor = new Color(33,164,131,49);
        foreach (Material mat in go.renderer.materials)
        {
            // The first material's texture scale and color replace the defaults above and are set
            // on every collected material, so all frames match.
            if (matCount == 0)
            {
                tileSize = mat.GetTextureScale("_MainTex");
                matColor = mat.GetColor("_Color");
            }
            mat.SetTextureScale("_MainTex", tileSize);
            mat.SetColor("_Color", matColor);
            waterMaterials[matCount++] = mat;
            // At most numberTextures materials are kept, and that count must not exceed
            // maxTextures.
            if (matCount >= numberTextures)
                break;
        }
        nCurrFrame = 0;
        isLoadTexture = true;

        // The source object is deactivated once its materials are collected.
        go.SetActiveRecursively(false);
    }
    public bool LoadInPackage(string fisheryName)
    {

        return true;
    }
    public void LoadTextureByAssetBundle(string fisheryName, string path)
    {
    }
}
