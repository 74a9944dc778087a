/*
 * Blinks a character's eyes by swapping the main texture of its face material between an open-eye
 * texture and a closed-eye texture, both captured once at Start from the renderer's materials.
 */
using UnityEngine;

public class FaceAnimation : MonoBehaviour
{
    public Material eyeMat = null;
    public Material openEyeMat = null;
    public Material closeEyeMat = null;

    // Use this for initialization
    void Start()
    {
        Init();
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(400, 400, 100, 50), "Eye open"))
        {
            EyeAnimation(true);
        }
        else if (GUI.Button(new Rect(400, 450, 100, 50), "Eye close"))
        {
            EyeAnimation(false);
        }
        
    }

    void Init()
    {
        // Reading materials yields this renderer's own instances, so eyeMat affects only this
        // character; the open and closed copies hold the textures to switch between.
        SkinnedMeshRenderer skinMesh = GetComponent<SkinnedMeshRenderer>();
        foreach (Material mat in skinMesh.materials)
        {
            if (mat.name.Contains("F_Face_001"))
            {
                eyeMat = mat;
                openEyeMat = Instantiate(mat) as Material;
            }
            else if (mat.name.Contains("F_Face_002"))
            {
                closeEyeMat = Instantiate(mat) as Material;
            }
        }
    }

    void EyeAnimation(bool isOpen)
    {
        Texture2D tex = null;
        if (isOpen)
        {
            tex = openEyeMat.mainTexture as Texture2D;
        }
        else
        {
            tex = closeEyeMat.mainTexture as Texture2D;
        }

        // Needs Init to have found both face materials; the open copy keeps the original texture,
        // so opening restores it after a close.
        eyeMat.mainTexture = tex;
    }
}
