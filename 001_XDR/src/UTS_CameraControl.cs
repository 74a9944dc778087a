/*
 * Keeps the camera following the player fish on x and y at reduced rates of 0.4 and 0.65, at a
 * fixed z of -10. For example, a fish at (5, 4) puts the camera at (2, 2.6, -10).
 */
using UnityEngine;

public class UTS_CameraControl : MonoBehaviour
{
    private Vector2 m_moveRatio;
    private Vector2 m_playerMargin = new Vector2(1f, 0.8f);

    private void Start()
    {
        m_moveRatio.x = 0.4f;
        m_moveRatio.y = 0.65f;
    }

    private void Update()
    {
        GameObject mPlayerFish = UnderTheSea.instance.m_playerFish;
        Vector3 position = Vector3.zero;
        position.x = mPlayerFish.transform.position.x * m_moveRatio.x;
        position.y = mPlayerFish.transform.position.y * m_moveRatio.y;
        position.z = -10f;
        camera.transform.position = position;
    }
}
