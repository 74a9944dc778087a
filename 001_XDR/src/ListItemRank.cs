/*
 * Ranking rows in a large scrolling list. ListItemRankData holds one entry: Reset binds it to a
 * reused row, fills the texts, shows the default photo and sets a flag. OnScrollCompleted then
 * requests the real photo at most once per Reset, so the download waits until scrolling ends.
 * ListItemRank shows the level, nickname and score, and SetRank chooses between a medal image, a
 * number, or the "no rank" image.
 */
using UnityEngine;


public class ListItemRankData : IBigScrolItemDataEx
{
	public UIInputEx m_recv;

	public User m_user;
	public long m_rank;

	/// <summary>
	/// True from Reset until the first OnScrollCompleted that follows it.
	/// </summary>
	private bool m_update;

	#region IBigScrolItemDataEx

	public void Reset(IUIListObjectEx listObject)
	{
		UIListItemEx item = (UIListItemEx)listObject;
		ListItemRank csv = item.GetComponent<ListItemRank>();
		csv.Set(m_recv, m_user, m_rank);
		csv.DefaultMyPhoto();
		m_update = true;
	}

	public void OnScrollCompleted(IUIListObjectEx listObject)
	{
		if(m_update)
		{
			UIListItemEx item = (UIListItemEx)listObject;
			ListItemRank csv = item.GetComponent<ListItemRank>();

			// When offline the flag is still cleared, so the photo is not retried until the row is
			// reset again.
			if(NetFish.instance.IsConnected())
			{
				csv.UpdateMyPhoto();
			}

			m_update = false;
		}
	}

	#endregion
}



/// <summary>
/// 카라멜에서 내려오는 rank처리를 도와주는 UI 클래스  
/// </summary>
public class ListItemRank : MonoBehaviour
{
	public SimpleSprite m_imageAvatar;	
	public SpriteText m_textLevelNick;
	public SpriteText m_textScore;

	public PackedSprite[] m_imageRank123;
	public PackedSprite m_imageLaurel;
	public PackedSprite m_imageNo;
	public SpriteText m_textRankEtc;

	/*
	 * 
	 *  ---------------
	 *  |               |   
	 *  | [사진]        |  * Lv# 닉네임  
	 *  |               |    1,000적립
	 *   - - - - - - - -
	 * 
	 */

	[System.NonSerialized]
	public long m_rank;
	[System.NonSerialized]
	public User m_user;

	// Use this for initialization
	void Start ()
	{
	}

	// 랭킹으로 받은 유저ID에 따른 사진을 세팅한다. 
	//------------------------------------------------------------------
	public void UpdateMyPhoto()
	{
		Caramel.instance.controller.DownloadPhoto(m_user._number, 
			m_imageAvatar.GetComponent<CWWWImage>().OnDownloadComplete);
	}

	//------------------------------------------------------------------
	public void DefaultMyPhoto()
	{
		CUtility.SetTexture(m_imageAvatar, SceneUtility.GetDefaultPhoto());
	}


	public void Set(UIInputEx recv, User user, long rank)
	{	
		
		string level = "Unread";
		_FISHING_FriendExtraInfoForGlobal extra = user.GetExtraInfo();
		if(null != extra && 0 < extra.nLv)
		{
			level = extra.nLv.ToString();
		}

		m_textLevelNick.Text = "Lv." + level + "  " + user.nick;

		// A score of 0 or below shows "No Record"; otherwise the score is comma-formatted and
		// followed by "point".
		if(user._score <= 0)
		{
			m_textScore.Text = "No Record";
		}
		else
		{
			m_textScore.Text = CUtility.MoneyToStringComma((long)user._score) + "point";
		}

		m_user = user;

		m_rank = rank;
		SetRank(rank);
	}

	protected void SetRank(long rank)
	{
		// === 등수 안정함 === 
		if( rank <= 0)
		{
			m_imageLaurel.Hide(true);
			for(int i = 0; i < m_imageRank123.Length; ++i)
			{
				m_imageRank123[i].Hide(true);	
			}
			m_textRankEtc.Hide(true);
			m_imageNo.Hide(false);
			return;
		}

		// === 1,2,3위는 그림으로 === 
		if(rank <= 3)
		{
			m_imageLaurel.Hide(false);
			for(int i = 0; i < m_imageRank123.Length; ++i)
			{
				// Assumes the array is ordered by place: rank 2 shows m_imageRank123[1].
				if(i == rank - 1)
				{
					m_imageRank123[i].Hide(false);	
				}
				else
				{
					m_imageRank123[i].Hide(true);	
				}
			}

			m_textRankEtc.Hide(true);
			m_imageNo.Hide(true);
			return;
		}

		// Ranks 4 to 9999 are shown as text; 10000 and above fall through to the same "no rank"
		// image used for ranks of 0 or below.
		if(rank < 10000)
		{
			m_imageLaurel.Hide(true);
			for(int i = 0; i < m_imageRank123.Length; ++i)
			{
				m_imageRank123[i].Hide(true);	
			}
			m_textRankEtc.Hide(false);
			m_textRankEtc.Text = rank.ToString();
			m_imageNo.Hide(true);
			return;
		}

		m_imageLaurel.Hide(true);
		for(int i = 0; i < m_imageRank123.Length; ++i)
		{
			m_imageRank123[i].Hide(true);	
		}
		m_textRankEtc.Hide(true);
		m_imageNo.Hide(false);
		return;
	}

}
