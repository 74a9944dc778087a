/*
 * Plays the same scroll and sprite-sheet modes as UVAnimation, but cut mode holds for a random
 * pause before the first pass and after each full pass, and cell size comes from uvUnitX and
 * uvUnitY. Start picks the first pause and shows cell 0, so columTotal must be nonzero even in
 * scroll mode.
 */
using UnityEngine;

public class UVAnimationRain : MonoBehaviour
{
    private const float delayToReStart = 1.0f;//삑나는 4장씩 컷쉬트의 타일링때문에 다음장에 이어곳의 마지막 색상이 길게 늘어짐 . 그래서 delay를준다.
    public bool isCutAnimation = false;
    float elapseTime = 0;

    //Use for cut
    public float cutAnimationTime = 0.3f;
    public int rowTotal = 0;
    public int columTotal = 0;
    public int currentCut = 0;
    public float x1 = 0;
    public float y1 = 0;
    public Vector2 cutSize = new Vector2(128, 128);

    public float uvUnitX = 0.1666f;
    public float uvUnitY = 1f;

    public Vector2 speed = new Vector2();
    Vector2 currentOffset = new Vector2();

    public float x2 = 0.125f;
    public float y2 = 0.125f;

    private float timeToDelay = delayToReStart;


	void Start()
    {
        // Integer Random.Range excludes 100, so the pause falls between 0.51 and 1.49 seconds.
        // This replaces the constant initial value of timeToDelay.
        timeToDelay = 0.5f + (Random.Range(1, 100) * 0.01f);
        SetCut(0);

	}

    // Update is called once per frame
    void Update()
    {
        if (!isCutAnimation)
        {
            gameObject.renderer.material.SetTextureOffset("_MainTex", currentOffset);
            currentOffset += speed;
        }
        else
        {
            // elapseTime does not grow during the pause, so the next cell appears a further
            // cutAnimationTime after the pause ends.
            if (timeToDelay > 0f)
            {
                timeToDelay -= Time.deltaTime;
                return;
            }

            if (elapseTime >= cutAnimationTime)
            {
                elapseTime = 0f;
                currentCut++;
                if (currentCut >= rowTotal * columTotal)
                {
                    // SetCut(0) below runs at once, so cell 0 stays visible for the whole pause.
                    timeToDelay = 0.5f + (Random.Range(1, 100) * 0.01f);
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
        int row = cut / columTotal;
        int colum = cut % columTotal;

        x1 = uvUnitX * colum;
        x2 = (uvUnitX * colum) + uvUnitX;
        // With the default uvUnitY of 1, row 0 spans y from 0 to 1, and column 2 spans x from
        // 0.3332 to 0.4998.
        y1 = ((float)row * uvUnitY);
        y2 = 1-((float)row * uvUnitY);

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
