/*
 * Flipbook animation that loads a numbered texture sequence from Resources into tex. Every
 * AnimationTime seconds it makes the next texture the renderer's main texture, wrapping at
 * numberTextures. Start loads 100 frames.
 */
using UnityEngine;

public class WaterAnimation : MonoBehaviour
{
    private int  nCurrFrame;
    private float   timeAccum;
    public float AnimationTime = 0.1f;

    public string prefFileName = "water/ripple1/water_079_c_0";
    public int numberTextures = 100;
    private Texture2D[]   tex = new Texture2D[100];
    // Use this for initialization


	void Start ()
    {
        Load( prefFileName, 100);
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (timeAccum < AnimationTime)
        {
            timeAccum += Time.deltaTime;
        }
        else
        {
            timeAccum = 0;
            // The wrap needs numberTextures above zero. A frame that failed to load is skipped,
            // and the previous texture stays on screen.
            nCurrFrame = (nCurrFrame +1) % numberTextures;

            if (tex[nCurrFrame] != null)
            {
                renderer.material.mainTexture = tex[nCurrFrame];
            }

            
        }

	}
    public bool Load(string filePrefix, int count)
    {
        nCurrFrame = 0;
        // count must not exceed 100, the length of tex.
        numberTextures = count;

        string filePathTemp = string.Empty;

        for (int i = 0; i < numberTextures; i++)
        {
            filePathTemp = string.Empty;


            // The name is built from the prefFileName field plus the 1-based index padded to three
            // digits: i = 0 gives 001, i = 9 gives 010, and i = 99 gives 100.
            if (i+1 < 10)
            {
                filePathTemp = prefFileName + "00";
            }
            else  if (i+1 < 100)
            {
                filePathTemp = prefFileName + "0";
            }
            else
            {
                filePathTemp = prefFileName;
            }
            filePathTemp += (i + 1);
            tex[i] = (Texture2D)Resources.Load(filePathTemp);

            if (tex[i] == null)
            {
            }
        }

        // Frame 0 is shown at once, so the first timed switch goes to frame 1.
        renderer.material.mainTexture = tex[nCurrFrame];


        return true;
    }

}
