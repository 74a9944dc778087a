/*
 * Sub page that lists the full Rare or Fish ranking stored on the parent scene. Each Show(true)
 * reads parentScene.rankingType and sets the title and trophy. It then clears the scroll list and,
 * when the stored reply succeeded, adds one row per entry plus the player's own row. Show(false)
 * clears the list. Rows are built from rankPrefab and get a reference to the scene so their visit
 * button can open its popup. The Rare and Fish paths mirror each other, differing only in their
 * data source and detail text.
 */
using CustomDaltetecProtocol;
using UnityEngine;

public class HallOfFameSub : SubView
{
	public GameObject	rankPrefab;
	public UIScrollListEx	rankingList;
	
	public RankInfo		rankMine;
	public SpriteText	title;
	public SpriteText	explanation;
	
	public UIScrollListEx	scrollExplaination;
	
	/// <summary>
	/// Needed by Init; when it is unset, Show(true) leaves the page content unchanged.
	/// </summary>
	public HallOfFameScene	parentScene;
	
	public GameObject[]	trophies;
	
	public HallOfFameSub()
	{
	}
	
	public override void Start()
	{
		if (started)
			return;

		base.Start();
	}

	// Show()을 호출할 때는 Start()가 호출되지 않은 상태일 수 있으므로,
	// InitUi( 컴포넌트 변수 초기화 ) 등의 준비는 Start()에서 한다.
	public override void Show(bool show)
	{
		base.Show(show);
		
		// Rebuilding on every show keeps the list in step with the current rankingType.
		if (show)
			Init();
		else
			rankingList.ClearList(true);
	}
	
	private void Init()
	{
		if (null == parentScene)
			return;
		
		// Main has no case here, so the page content is left as it was.
		switch (parentScene.rankingType)
		{
		case HallOfFameScene.RankingType.Rare:
			InitRare();
			break;
		case HallOfFameScene.RankingType.Fish:
			InitFish();
			break;
		}
	}
	
	private void AddRareRanking(FishingRareKingInfo info)
	{
		if (null == info)
			return;

		// Flattens the server entry into row fields; the rare score becomes the row's detail text.
		AddRareRanking(info.defaultinfo.llMemberNo, info.defaultinfo.lv, info.defaultinfo.strNick, info.defaultinfo.nRank,
					   info.nRareFishScore);
	}
	
	private void AddRareRanking(long userNo, int level, string nickname, int rank, int score)
	{
		GameObject go = Instantiate(rankPrefab) as GameObject;
		RankInfoListItem rankInfo = go.GetComponent<RankInfoListItem>();
		// If the prefab has no RankInfoListItem, the instance is never added to the list.
		if (null != rankInfo)
		{
			rankInfo.SetDefaultInfo(userNo, level, nickname, rank);
			rankInfo.SetRareInfo(score);
			rankInfo.hallOfFameScene = parentScene;

			rankingList.AddItem(rankInfo);
		}
	}

	private void SetMyRareRanking(FishingRareKingInfo info)
	{
		if (null == info)
			return;
		
		// The player's own row uses the local account's number, level and nickname; only rank and
		// score come from the reply.
		SetMyRareRanking((long)GameGlobal.me.m_user._number, (int)GameGlobal.me.m_userInfo.nLevel, GameGlobal.me.m_user._nick, info.defaultinfo.nRank,
					   info.nRareFishScore);
	}
	
	private void SetMyRareRanking(long userNo, int level, string nickname, int rank, int score)
	{
		rankMine.SetDefaultInfo(userNo, level, nickname, rank);
		rankMine.SetRareInfo(score);
	}
	
	private void InitRare()
	{
		if (null != title)
		{
			title.Text = GameString.strHallOfFameTitles[(int)HallOfFameScene.RankingType.Rare];
		}
		
		ShowTrophy(HallOfFameScene.RankingType.Rare);
		
		rankingList.ClearList(true);
		
		// With no stored reply, a failed one, debugging mode or no connection, the list stays
		// empty after the clear above and the explanation keeps its old text.
		if (!Global.Debugging && NetFish.instance.IsConnected() && null != parentScene.rareData
			&& parentScene.rareData.nResult == 0)
		{
			if (null != explanation)
			{
				explanation.Text = parentScene.rareData.strMessage;
				// Repositions the explanation scroll area after its text changes.
				scrollExplaination.RepositionItems();
			}
			
			foreach (FishingRareKingInfo info in parentScene.rareData.vecInfo)
			{
				AddRareRanking(info);
			}
			
			SetMyRareRanking(parentScene.rareData.myInfo);
		}
	}
	
	private void AddFishRanking(FishingMajorityKingInfo info)
	{
		if (null == info)
			return;

		AddFishRanking(info.defaultinfo.llMemberNo, info.defaultinfo.lv, info.defaultinfo.strNick, info.defaultinfo.nRank,
					   info.nFishCnt);
	}
	
	private void AddFishRanking(long userNo, int level, string nickname, int rank, int fish)
	{
		GameObject go = Instantiate(rankPrefab) as GameObject;
		RankInfoListItem rankInfo = go.GetComponent<RankInfoListItem>();
		if (null != rankInfo)
		{
			rankInfo.SetDefaultInfo(userNo, level, nickname, rank);
			rankInfo.SetFishInfo(fish);
			rankInfo.hallOfFameScene = parentScene;

			rankingList.AddItem(rankInfo);
		}
	}
	
	private void SetMyFishRanking(FishingMajorityKingInfo info)
	{
		if (null == info)
			return;
		
		SetMyFishRanking((long)GameGlobal.me.m_user._number, (int)GameGlobal.me.m_userInfo.nLevel, GameGlobal.me.m_user._nick, info.defaultinfo.nRank,
					   info.nFishCnt);
	}
	
	private void SetMyFishRanking(long userNo, int level, string nickname, int rank, int fish)
	{
		rankMine.SetDefaultInfo(userNo, level, nickname, rank);
		rankMine.SetFishInfo(fish);
	}
	
	private void InitFish()
	{
		if (null != title)
		{
			title.Text = GameString.strHallOfFameTitles[(int)HallOfFameScene.RankingType.Fish];
		}
		
		ShowTrophy(HallOfFameScene.RankingType.Fish);

		rankingList.ClearList(true);
		
		if (!Global.Debugging && NetFish.instance.IsConnected() && null != parentScene.fishData
			&& parentScene.fishData.nResult == 0)
		{
			if (null != explanation)
			{
				explanation.Text = parentScene.fishData.strMessage;
				scrollExplaination.RepositionItems();
			}
			
			foreach (FishingMajorityKingInfo info in parentScene.fishData.vecInfo)
			{
				AddFishRanking(info);
			}
			
			SetMyFishRanking(parentScene.fishData.myInfo);
		}
	}
	
	/// <summary>
	/// trophies needs at least two entries: index 0 shows for Rare and index 1 for Fish, and both
	/// are hidden for any other type.
	/// </summary>
	private void ShowTrophy(HallOfFameScene.RankingType type)
	{
		trophies[0].SetActiveRecursively(type == HallOfFameScene.RankingType.Rare);
		trophies[1].SetActiveRecursively(type == HallOfFameScene.RankingType.Fish);
	}
}
