/*
 * Groups the AnimationEffect children of one effect, plays and stops them together, and reports
 * when the pack can be fired again. Start subscribes to each child's event and collects the
 * children. A child's "Finished" event re-enables and hides the pack. The pack can also fly: Raise
 * lifts it 20 units, and the iTween completion calls MoveToGrab, which flies it to the gauge fish
 * position and hides it when it arrives.
 */
using System.Collections;
using UnityEngine;

public class AnimationEffectPack : MonoBehaviour
{
	public bool m_isAttackBall = false;
	public bool m_isWaitForFinishAnimation = false;
	
	public float m_attackPoint = 0.0f;
	public ArrayList m_AnimationEffects = new ArrayList();
	
	// Pause를 하기 때문에 여러번 play해도 안됩니다.
	private bool m_isEnable    = true;
	
	public eAttackKind m_attackKind = eAttackKind.eNone;
	
	private float m_targetFishMoveTime = 0.5f;
	
	// Use this for initialization
	void Start () 
	{
		AnimationEffect[] children  = GetComponentsInChildren<AnimationEffect>();
		
		foreach(AnimationEffect t in children)
		{
			// Play, Stop and GetEnable act only on the children found here.
			t.m_delegateAnimationEffect += OnAnimationEvent;
			
			m_AnimationEffects.Add(t);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	

	void OnAnimationEvent(string objName, string eventName)
	{
		if(eventName == "Finished")
		{
			m_isEnable = true;
			gameObject.SetActiveRecursively(false);
		}
	}
	
	
	// Fire!!
	public void Play(Vector3 position)
	{
		transform.localPosition = position;
		
		// Marks the pack busy until a child reports "Finished" or Stop is called.
		m_isEnable = false;
		
		foreach(AnimationEffect e in m_AnimationEffects)
		{
			e.gameObject.SetActiveRecursively(true);
		}
	}
	
	
	public void Stop()
	{
		m_isEnable = true;
		
		foreach(AnimationEffect e in m_AnimationEffects)
		{
			e.gameObject.SetActiveRecursively(false);
		}
	}
	
	public bool GetEnable()
	{
		// When waiting is on, availability comes from the flag that Play clears. Otherwise the
		// pack is free once every tracked child object is inactive, and an empty list also counts
		// as free.
		if(m_isWaitForFinishAnimation)
		{
			return m_isEnable;
		}
		else
		{
			// Animation을 기다리지 않는 경우에는,
			// 모든 animation이 비활성화된 경우 Enable을 true로 줍니다.
			foreach(AnimationEffect e in m_AnimationEffects)
			{
				if(e.gameObject.active)
				{
					return false;
				}
			}
			return true;
		}
	}
	
	/// <summary>
	/// 이 자식 놈의 위치를 설정하고, 거기서 부터 움직이도록 합니다.	
	/// </summary>
	public void MoveTo(Vector3 start, Vector3 end, float time)
	{
		gameObject.SetActiveRecursively(true);
		
		transform.position = start;
		
		Hashtable args = new Hashtable();
		
		args["time"] = time;
		
		args["easetype"] = "easeInQuad";

		args["oncomplete"] = "OnCompleteMove";
		args["oncompletetarget"] = gameObject;
		
		args["position"] = end;
		
		
		iTween.MoveTo(gameObject, args);
	}

	public void MoveToGrab()
	{
		Hashtable args = new Hashtable();
		
		args["time"] = m_targetFishMoveTime;
		
		args["easetype"] = "easeInExpo";

		args["oncomplete"] = "OnCompleteMove";
		args["oncompletetarget"] = gameObject;

		// The target is read when the move starts, so the pack does not follow a gauge that moves
		// afterwards.
		args["position"] = GUIManager.GetInstance().m_gaugeUI.GetGaugeFishPosition();
		
		iTween.MoveTo(gameObject, args);
	}
	
	void OnCompleteMove()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void Raise(Vector3 startPosition)
	{
		gameObject.SetActiveRecursively(true);
		
		transform.position = startPosition;
		
		Hashtable args = new Hashtable();
		
		args["time"] = 0.2f;
		
		args["easetype"] = "easeOutQuad";
		
		args["oncomplete"] = "OnCompleteRaise";
		args["oncompletetarget"] = gameObject;
		
		Vector3 pos = startPosition;
		
		pos.y += 20f;
		
		args["position"] = pos;
		
		iTween.MoveTo(gameObject, args);
	}
	
	void OnCompleteRaise()
	{
		MoveToGrab();
	}
	
	public void OnAnimationEvent(string eventName)
	{
	}	
}
