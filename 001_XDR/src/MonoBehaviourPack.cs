/*
 * On Awake, after MonoBehaviourEx has created its child object, this takes any SlideLayout already
 * on the object and adds a new UIGroup. Neither field is serialized by Unity.
 */
using UnityEngine;

// 필수 부속품 달고옴
public class MonoBehaviourPack : MonoBehaviourEx
{
	 [System.NonSerialized]	public	SlideLayout	m_slide;
	 [System.NonSerialized]	public	UIGroup		m_UI;
	 
	public override void Awake()
	{
		base.Awake();
		
		m_slide	= gameObject.GetComponent<SlideLayout>();
		m_UI	= gameObject.AddComponent<UIGroup>();
	}
	
	public override void Start()
	{
		base.Start();
	}
	
    public override void Update()
	{
		base.Update();
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy();
	}
}
