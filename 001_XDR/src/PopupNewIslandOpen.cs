/*
 * Tells the player that a new area is open. The popup can be the shared instance from GetInstance
 * or a separate copy from CreateInstance. OnBtnOK clears the singleton only when the shared one
 * closes and destroys any other copy directly. ShowModal shows it under a parent with a 30%
 * curtain.
 */
using UnityEngine;

public class PopupNewIslandOpen : Popup
{
	public SpriteText			m_StaticText;

	// Singleton
	protected static PopupNewIslandOpen	m_instance = null;
	
	public static PopupNewIslandOpen
	GetInstance()
	{
		if ( null == m_instance ) {
			m_instance = CUtility.Instantiate<PopupNewIslandOpen>("Prefab/Popup/Popup NewIslandOpen");
		}
		
		return m_instance;
	}
	
	public static void
	DelInstance()
	{
		if ( null != m_instance ) {
			m_instance.Destroy();
			m_instance = null;
		}
		else {
		}
	}

	public static PopupNewIslandOpen 
	CreateInstance()
	{
		PopupNewIslandOpen obj = CUtility.Instantiate<PopupNewIslandOpen>("Prefab/Popup/Popup NewIslandOpen");
		return  obj;
	}


	void Start()
	{
		m_StaticText.Text = "You can now access\nthe Lost Land of the Gods.";
	}
	
	void OnBtnOK()
	{
		if ( this == m_instance ) {
			DelInstance();
		}
		else {
			this.Destroy();
		}
	}

	public void	ShowModal(Camera cam, Transform parent, UIInputEx recv)
	{
		// 팝업 세팅
		ShowModal(null, cam);

		// 부모 설정
		transform.parent = parent;

		// 커튼 생성
		Curtain			curtain;
		
		curtain = Curtain.Create(cam, transform, 10.0f);
		curtain.SetAlpha(0.30f);
	}
}
