/*
 * Animates a mesh's texture either by scrolling its main texture offset or, when isCutAnimation is
 * set, by stepping through sprite-sheet cells. In cut mode, Update waits for cutAnimationTime,
 * advances currentCut, wraps it at rowTotal * columTotal, and has SetCut rewrite the mesh UVs
 * around that cell.
 */
using UnityEngine;

public class UVAnimation : MonoBehaviour
{
    public bool isCutAnimation = false;
    float elapseTime = 0;

    public float cutAnimationTime = 0.3f;
    public int rowTotal = 0;
    public int columTotal = 0;
    public int currentCut = 0;
    public float x1 = 0;
    public float y1 = 0;
    public Vector2 cutSize = new Vector2(128, 128);

    public Vector2 speed = new Vector2();

    Vector2 currentOffset = new Vector2();

    public float x2 = 0.125f;
    public float y2 = 0.125f;

	void Start ()
    {
	}

    // Update is called once per frame
	void Update()
    {
    
        if (!isCutAnimation)
        {
            gameObject.renderer.material.SetTextureOffset("_MainTex", currentOffset);
            // Speed is added once per frame, not per second, so the scroll rate follows the frame
            // rate.
            currentOffset += speed;
        }
        else
        {
            if (elapseTime >= cutAnimationTime)
            {
                elapseTime = 0f;
                currentCut++;
                if (currentCut >= rowTotal * columTotal)
                {
                    currentCut = 0;
                }
                SetCut(currentCut);
            }
            else
            {
                elapseTime += Time.deltaTime;
            }
        }
	}
    public void SetCut(int cut)
    {
        // Cells are numbered row by row, and columTotal must be nonzero or the integer division
        // throws.
        int row = cut / columTotal;
        int colum = cut % columTotal;

        // Each cell is a fixed eighth of the texture per side. For example, cut 5 with columTotal
        // 4 is row 1, column 1, which gives x from 0.125 to 0.25 and y from 0.75 to 0.875, with
        // rows counted down from the top.
        float unit = 0.125f;

        x1 = unit * colum;
        x2 = (unit * colum) + unit;
        y1 = 1-(((float)row * unit) + unit);
        y2 = 1-((float)row * unit);

        MeshFilter mesh = gameObject.GetComponent<MeshFilter>();
        Vector2[] vertexes ={
                                new Vector2( x1, y1 ),
                                new Vector2( x2, y1 ),
                            
                                new Vector2( x1, y2 ),
                                new Vector2( x2, y2 )
                            };

        mesh.mesh.uv=vertexes;
    }
}
