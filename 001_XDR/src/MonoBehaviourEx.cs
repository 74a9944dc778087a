using UnityEngine;

// Netfish 가 있는 MonoBehaviourEx
// UIInputEx
public class MonoBehaviourEx : NetFishHandler, UIInputEx
{	
	protected GameObject	m_recvCustom;
	protected UIInputEx		m_recv;
	protected string		m_recvLastName = string.Empty;
	
	public	string	p_recvLastName
	{
		get	{ return m_recvLastName; }
	}

	public	UIInputEx		p_recv
	{
		get { return m_recv; }
		set { m_recv = value; }
	}	
	// 특정 Object를 Input 시킬때, 사용해서 특정Object를 Input 시킨다
	protected void SendInputEx(string objName)
	{		
		m_recvCustom.name	= objName;
		OnInputEx(m_recvCustom);
	}
	
	// 위임
	public virtual void OnInputEx(GameObject go, object extra)
	{
		if(null != m_recv)
		{
			m_recv.OnInputEx(go, extra);
		}
		
		m_recvLastName	= go.name;
	}
	// 위임
	public virtual void OnInputEx(GameObject go)
	{
		if(null != m_recv)
		{
			m_recv.OnInputEx(go);
		}
		
		m_recvLastName	= go.name;
	}
	// 위임
	public virtual void OnAnimationEx(GameObject go)
	{
		if(null != m_recv)
		{
			m_recv.OnAnimationEx( go );
		}
	}
	
	// 부모 Monobehaviour 재정의; Awake()
	public virtual void Awake()
	{
		//generate mock object
		m_recvCustom				= new GameObject();
		m_recvCustom.transform.parent	= this.transform;
		m_recvCustom.name				= "UIInputEx";
	}
	
	// 부모 Monobehaviour 재정의; Start()
	public virtual void Start()
	{
	}
	
    // 부모 Monobehaviour 재정의; Update()
	public virtual void Update()
	{
	}
	
	// 부모 Monobehaviour 재정의; OnDestroy()
	public virtual void OnDestroy()
	{
	}
	
}
