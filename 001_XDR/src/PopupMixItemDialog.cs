/*
 * Runs the combine-parts request for one item and shows its outcome. GetInstance builds the popup
 * in code with a screen-centred CAlign, ShowModal stores the item sequence, and Start then calls
 * DoMix. DoMix stops with a notice if any bag is full, otherwise it opens a mix progress popup and
 * sends the request. The result is applied only when both the server reply has arrived and the
 * progress animation has ended, whichever comes last. On success the local inventory is updated
 * and an acquire popup shows the new item; a lobby restore during a request closes everything.
 */
using UnityEngine;

public class PopupMixItemDialog : Popup
{
	// Singleton
	protected static PopupMixItemDialog m_instance = null;
	
	public static PopupMixItemDialog
	GetInstance()
	{
		if ( null == m_instance ) {
			GameObject		obj = new GameObject("Popup Mix Item Dialog");
			// CAlign is added before this component, so m_align can be used straight after
			// AddComponent.
			obj.AddComponent(typeof(CAlign));
			
			m_instance = (PopupMixItemDialog)obj.AddComponent(typeof(PopupMixItemDialog));
			
			// 2D 팝업으로 세팅
			m_instance.m_align.SetPositionAlign(new Vector2(0.5f, 0.5f));
		}
		
		return m_instance;
	}
	
	public static void
	DelInstance()
	{
		if ( null != m_instance ) {
			Destroy(m_instance.gameObject);
			m_instance = null;
		}
		else {
		}
	}

	// Private.

	private bool				m_requestMix;
	/// <summary>
	/// Set by ShowModal; DoMix reads it in Start, so ShowModal has to run before the first frame
	/// after GetInstance.
	/// </summary>
	private long				m_itemSeq;
	/// <summary>
	/// Holds the server reply until the progress popup finishes; null means no reply is waiting.
	/// </summary>
	private CYLERIX_FISHING_MixPartsToC m_mixResultMsg = null;
	private PopupLanding		m_popupLanding = null;

	public override void
	OnDestroy()
	{
		// Clears the singleton even when the object is destroyed by something other than
		// DelInstance.
		m_instance = null;
		
		base.OnDestroy();
		
		NetFish.instance.HandlerRemove(this);
	}

	public override void
	Awake()
	{
		base.Awake();
		
		// Registered in Awake and removed in OnDestroy, so net callbacks reach only a live dialog.
		NetFish.instance.HandlerAdd(this);
	}
	
	public override void
	Start()
	{
		base.Start();

		DoMix();
	}

	public void
	ShowModal(Camera cam, Transform parent, UIInputEx recv, long itemSeq)
	{
		base.Show();
		
		p_recv = recv;
		
		if ( null != m_align ) {
			m_align.SetCamera(cam);
		}
		
		m_itemSeq = itemSeq;
		
		transform.parent = parent;
		CUtility.SetLocalZPosition(gameObject, -150.0f);
	}

	public override void
	OnInputEx(GameObject go)
	{
		// The progress popup was opened with this dialog as receiver, so its completion arrives
		// here and lets a reply that came earlier be shown.
		if ( go.name.StartsWith("Popup Mix Item Progress") ) {
			ShowMixResult();
		}
		else if ( go.name.StartsWith("PAID ") ) {
			// 프로젝트별 커스텀 버튼 클릭 이벤트를 받는다
			if ( go.name.EndsWith("OK") ) {
				SoundManager.GetInstance().Play("fish_button", false, false, false);

				// 획득 팝업 삭제
				PopupAcquireItemDialog.DelInstance();

				// 아이템 창 열려 있으면 리스트 갱신
				PopupItemMyBag.DelInstance();

				// The bag pack list is refreshed only when that pack exists, so the new items
				// appear in it.
				if ( PackMyBag.IsExist() ) {
					PackMyBag.instance.ListEnable(true);
					PackMyBag.instance.ListUpdate();
				}

				// 팝업 닫기
				DelInstance();
			}
		}
		else if ( go.name.StartsWith("PopupBasicS ") ) {
			// The bag-full notice from DoMix reports here; its OK closes both the notice and this
			// dialog.
			if ( go.name.EndsWith("OK") ) {
				SoundManager.GetInstance().Play("fish_button", false, false, false);
				
				PopupBasicS.DelInstance();
				DelInstance();
			}
		}
		else {
		}
	}

	public void
	OnBtnClose()
	{
		DelInstance();
	}

	// 네트워크 요청
	public void	DoMix()
	{
		// 가방이 가득 찼나?
		bool		bFull = GameGlobal.me.CheckFull_FishBag() ||
		                    GameGlobal.me.CheckFull_GeneralBag() ||
		                    GameGlobal.me.CheckFull_PartsBag() ||
		                    GameGlobal.me.CheckFull_FishConsumeBag();

		// If any of the four bags is full, nothing is sent, and the dialog stays open until the
		// notice's OK closes it.
		if ( bFull ) {
			PopupBasicS		p = PopupBasicS.GetInstance();

			p.ShowModal(transform, m_align.GetCamera(), this, null, PopupBasicS.Layout.OK, true, false);
			p.SetText("Notification", "Your bag is full.\nMake some space and try again.");
			Curtain.Create(m_align.GetCamera(), p.transform, 1.0f);
			return;
		}

		// 조합!
		if ( NetFish.instance.IsConnected() ) {
			GameItem		item = GameGlobal.me.FindItem(m_itemSeq);

			// Clears any earlier reply so ShowMixResult cannot apply it to this request.
			m_mixResultMsg = null;
			PopupProgress.GetInstance(PopupProgress.PROGRESS_TYPE.MIX).ShowModal(m_align.GetCamera(), transform, this, item);

			NetFish.instance.Send_MixParts(m_itemSeq);
			m_requestMix = true;
		}
		else {
			// Without a connection the dialog closes without a message.
			DelInstance();
		}
	}

	public override bool
	OnNetMixParts(CYLERIX_FISHING_MixPartsToC msg)
	{
		// If the progress animation is still playing, ShowMixResult returns early and runs again
		// when the progress popup reports completion.
		m_mixResultMsg = msg;
		m_requestMix = false;

		ShowMixResult();

		return false;
	}

	public override bool
	OnNetRestoreLobby(Lobby lobby)
	{
		// Only an outstanding request is cancelled; a restore after the reply leaves the dialog
		// open.
		if ( m_requestMix ) {
			PopupProgress.DelInstance();

			DelInstance();
		}

		return true;
	}

	private void
	ShowMixResult()
	{
		// 조합 결과가 없으면 아무것도 안한다
		if ( null == m_mixResultMsg ) {
			return;
		}

		// 프로그레스 플레이 아직 끝나지 않았다면 데이터만 저장하고 끝낸다
		if ( false == PopupProgress.IsExist() || 
			 false == PopupProgress.GetInstance(PopupProgress.PROGRESS_TYPE.MIX).IsEndProgress() ) {
			return;
		}

		PopupProgress.DelInstance();
		
		// 조합 시도
		CYLERIX_FISHING_MixPartsToC	select = m_mixResultMsg;
		
		// A nonzero nResult is a failure; the notice is parented to this dialog's parent because
		// the dialog is destroyed right after.
		if ( 0 != select.nResult ) {
			// 실패
			PopupBasicS		p = PopupBasicS.GetInstance();
			
			p.ShowModal(transform.parent, m_align.GetCamera(), null, null, PopupBasicS.Layout.OK, true, false);
			p.SetText("Notification", "Failed to combine items.");
			Curtain.Create(m_align.GetCamera(), p.transform, 1.0f);

			DelInstance();

			return;
		}

		// 메시지 삭제
		m_mixResultMsg = null;

		// 로컬 목록 삭제
		foreach ( long seq in select.lstUsedPartsSeq ) {
			GameGlobal.me.Remove(seq);
		}

		// 로컬 목록 입력
		foreach ( _FISHING_ITEM item in select.getItemList ) {
			GameGlobal.me.UpdateItem(item);
		}

		// 획득 팝업으로 결과를 보여준다
		long		itemId = select.llItemId;
		int			itemCont = select.nItemCnt;

		PopupAcquireItemDialog.
			GetInstance().
			ShowModal(transform, this, "Items combined successfully!", itemId, itemCont, 0);
	}
}
