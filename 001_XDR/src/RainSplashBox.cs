using UnityEngine;

public class RainSplashBox : MonoBehaviour
{
    private MeshFilter mf = null;
    public float areaSize = 5.0f;

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }
    void OnDrawGizmos() {
        Gizmos.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        // Only x and z follow the transform. The box always sits at height 0, whatever the
        // object's height.
        Gizmos.DrawWireCube(new Vector3(transform.position.x, 0, transform.position.z), new Vector3(areaSize, 1, areaSize));

    }
}
