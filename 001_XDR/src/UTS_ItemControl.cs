/*
 * Moves a pickup along negative z at 4 units per second, hides it past z -10 or on touch, and
 * reports the pickup.
 */
using UnityEngine;

public class UTS_ItemControl : MonoBehaviour
{
    public bool m_heart = false;

	void Update () {
        transform.position += Vector3.back * 4f * Time.deltaTime;
        if(-10f > transform.position.z) gameObject.active = false;
	}

    void OnTriggerEnter(Collider other)
    {
        gameObject.active = false;

        UnderTheSea.instance.TakeItem(m_heart);
        if(!m_heart) UnderTheSea.instance.m_getGoldEffect.ShowEffect(gameObject);
    }
}
