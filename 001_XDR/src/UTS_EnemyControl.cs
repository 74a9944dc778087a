/*
 * Base class for enemy fish. ActEnemy lets the subclass pick a start point and heading through
 * SetPos, scales size and speed by game progress, then places and shows the fish. Each frame the
 * subclass moves the fish through Update_Transform. Hide lowers its group's active count, clears
 * its flag, deactivates it and notifies the game.
 */
using System;
using UnityEngine;

public class UTS_EnemyControl : MonoBehaviour
{
	protected TEnemyInfo m_enemyInfo;

	public void SetEnemyInfo(TEnemyInfo enemyInfo)
	{
		m_enemyInfo = enemyInfo;
	}

	public virtual void ActEnemy()
	{
		InitStatus();

		transform.position = m_enemyInfo.m_startPos;
		transform.rotation = Quaternion.LookRotation(m_enemyInfo.m_direction);
		// The visual scale is five times the computed size.
		transform.localScale = Vector3.one * (m_enemyInfo.m_size*5.0f);

        m_enemyInfo.m_fishAI.animationTarget["idle"].speed = m_enemyInfo.m_speed;
		gameObject.SetActiveRecursively(true);
	}

	private void Update()
	{
        Update_Transform();

		// A fish past z -10 has gone beyond the camera's fixed z and is retired.
		if (-10f > transform.position.z)
		{
			Hide();
		}
	}

	protected void Hide()
	{
		m_enemyInfo.m_enemyGroup.m_actCount--;
		m_enemyInfo.m_isAct = false;
		gameObject.SetActiveRecursively(false);
		UnderTheSea.instance.HiddenEnemy();
	}

    public virtual void Update_Transform()
    {
    }

    public virtual void SetPos()
    {
    }

	private void InitStatus()
	{
		SetPos();

		m_enemyInfo.m_isAct = true;

		// Progress through the group's start-to-end time window, kept within 0 to 1.
		float time = Mathf.InverseLerp(m_enemyInfo.m_enemyGroup.m_startTime, m_enemyInfo.m_enemyGroup.m_endTime, UnderTheSea.instance.m_gamePlayTime);
		time = Mathf.Clamp01(time);

		m_enemyInfo.m_size = Mathf.Lerp(m_enemyInfo.m_enemyGroup.m_startSize, m_enemyInfo.m_enemyGroup.m_endSize, time);
		// Random enlargement up to a ratio that also grows with progress. Example: at halfway,
		// with sizes 1 to 3 and a ratio of 0.4, the size is 2 times 1 to 1.2, so 2 to 2.4.
		float ratio = UnityEngine.Random.Range(0f, Mathf.Lerp(0f, m_enemyInfo.m_enemyGroup.m_randomSizeRatio, time)) + 1f;
		m_enemyInfo.m_size *= ratio;

		m_enemyInfo.m_speed = Mathf.Lerp(m_enemyInfo.m_enemyGroup.m_startSpeed, m_enemyInfo.m_enemyGroup.m_endSpeed, time);
		float ratio2 = UnityEngine.Random.Range(0f, Mathf.Lerp(0f, m_enemyInfo.m_enemyGroup.m_randomSpeedRatio, time)) + 1f;
		m_enemyInfo.m_speed *= ratio2;
	}

	/// <summary>
	/// Any trigger contact counts as hitting the player.
	/// </summary>
	private void OnTriggerEnter( Collider other )
	{
		UnderTheSea.instance.PlayerDamaged();
	}
}
