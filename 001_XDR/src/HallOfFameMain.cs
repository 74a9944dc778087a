/*
 * Main hall-of-fame page with one summary card for the Rare ranking and one for the Fish ranking.
 * Start hides both cards so each shows its no-data label. Init then gives each card its title and
 * routes every entry of the received list to the card whose type matches. Entries of any other
 * type are ignored.
 */
using CustomDaltetecProtocol;
using UnityEngine;

public class HallOfFameMain : SubView
{
	public RankInfoMain		rare;
	public RankInfoMain		fish;
	
	// Required
	public HallOfFameScene	parentScene;
	
	public HallOfFameMain()
	{
	}
	
	public override void Start()
	{
		if (started)
			return;
		
		base.Start();

		// A card becomes visible again only when SetInfo receives a member number above zero.
		rare.Hide(true);
		fish.Hide(true);
	}

	// Show()을 호출할 때는 Start()가 호출되지 않은 상태일 수 있으므로,
	// InitUi( 컴포넌트 변수 초기화 ) 등의 준비는 Start()에서 한다.
	public override void Show(bool show)
	{
		base.Show(show);
	}
	
	public void Init(CYLERIX_FISHING_MoveHallOfFameToC msg)
	{
		rare.SetType(HallOfFameScene.RankingType.Rare);
		fish.SetType(HallOfFameScene.RankingType.Fish);
		
		foreach (FisingDefaultHallOfFameInfo info in msg.vecHallInfo)
		{
			if (info.nType == (int)HallOfFameScene.RankingType.Rare)
			{
				rare.SetInfo(info);
			}
			else if (info.nType == (int)HallOfFameScene.RankingType.Fish)
			{
				fish.SetInfo(info);
			}
		}
	}
	
	public void HideMoreButton(HallOfFameScene.RankingType rankingType, bool hide)
	{
		if (rankingType == HallOfFameScene.RankingType.Rare)
			rare.HideMoreButton(hide);
		else if (rankingType == HallOfFameScene.RankingType.Fish)
		    fish.HideMoreButton(hide);
	}
}
