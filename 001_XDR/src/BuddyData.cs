/*
 * Holds the client's friend state in static fields: friends keyed by member number, the same
 * friends in social-point order, a ranking list that can also hold the player, social points, gift
 * data, invite data, and daily message and visit counters. Friends enter through Buddy_Add, which
 * fills the map, the sortable list and the ranking list together and skips duplicates.
 * Buddy_Remove takes them out of all three. The lists are not kept in order on insert, so
 * Rank_Sort and Buddy_SortBySocialPoint have to be called after changes. Buddy_SortBySocialPoint
 * reads m_socialPoints, so points should be set before sorting.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BuddyData
{
	public const int MaxSocialPoint = 9999;

	// server, key is memberNo
	public static Dictionary<long, User>								m_buddyFish = new Dictionary<long, User>();
	/// <summary>
	/// Ranking list, ordered and numbered by Rank_Sort; it may also contain the player through
	/// Me_AddRank.
	/// </summary>
	public static List<User>											m_buddyRank = new List<User>();
	// db, sorted by social point
	public static List<User>											m_buddyFishSort = new List<User>();
	// db
	public static List<_FISHING_User_SocialGiftInfo>					m_giftInfo = new List<_FISHING_User_SocialGiftInfo>();
	// db, <friendNo, giftDate>
	public static Dictionary<long, long>								m_giftHistroy = new Dictionary<long, long>();
	// db, <friendNo, social point info>
	public static Dictionary<long, _FISHING_SERVER_SocialPointInfo>		m_socialPoints = new Dictionary<long, _FISHING_SERVER_SocialPointInfo>();
	/// <summary>
	/// Highest nPoint seen so far; SocialPoint_Update only ever raises it, while SocialPoint_Set
	/// recomputes it from scratch.
	/// </summary>
	public static short													m_socialPointBig = 0;
	// db, <friendNo, invitedDateTime>
	public static CYLERIX_FISHING_FriendGameInviteInfoToC					m_inviteInfo = new CYLERIX_FISHING_FriendGameInviteInfoToC();
    public static int                                                   m_nSendMessageCount = 0;            // 보낸 메시지 개수
    public static int                                                   m_nMaxSendMessageCount = 0;         // 보낼 수 있는 즉석 메시지 제한 수
    public static int                                                   m_nRemainFriendVisitRewardCount = 0;// 하루에 방문 보상을 받을 수있는 횟수
	
    
    // 보낼 수 있는 메시지 개수 제한에 걸렸나
    public static bool                                                  Message_Exhausted()
    {
        // Both counters start at 0, so sending stays blocked until m_nMaxSendMessageCount is set
        // above m_nSendMessageCount.
        if (m_nMaxSendMessageCount <= m_nSendMessageCount) return true;
        return false;
    }

    // 메시지를 보내자
    public static void                                                  Message_Send(ulong sno, string msg)
    {
        if (!Message_Exhausted())
        {
            NetFish.instance.Send_InstantMessage(sno, msg);
            // The count rises only when the send call is made; once the limit is reached, the
            // message is dropped without any signal.
            ++m_nSendMessageCount;
        }
    }

	public static void Clear()
	{
		// Message counters, the visit reward count and m_socialPointBig are not reset here.
		Buddy_Clear();
		m_giftInfo.Clear();
		m_giftHistroy.Clear();
		m_socialPoints.Clear();
		m_inviteInfo = new CYLERIX_FISHING_FriendGameInviteInfoToC();
	}
	
	// 사회성 갱신
	// 기존 데이터가 있으면 덮어씀
	public static void SocialPoint_Update(Dictionary<long, _FISHING_SERVER_SocialPointInfo> socialPoint)
	{
		foreach (KeyValuePair<long, _FISHING_SERVER_SocialPointInfo> point in socialPoint)
		{
			if (m_socialPoints.ContainsKey(point.Key))
			{
				// Existing entries are updated field by field and new ones are built fresh, so the
				// caller's objects are never stored in m_socialPoints.
				m_socialPoints[point.Key].nPoint = point.Value.nPoint;
				m_socialPoints[point.Key].tLastUpdateTime = point.Value.tLastUpdateTime;
			}
			else
			{
				_FISHING_SERVER_SocialPointInfo info = new _FISHING_SERVER_SocialPointInfo();
				info.nPoint = point.Value.nPoint;
				info.tLastUpdateTime = point.Value.tLastUpdateTime;
				m_socialPoints.Add(point.Key, info);
			}
			
			// Example: with m_socialPointBig at 800, an update carrying 2048 raises it to 2048,
			// but a lowered point never lowers it.
			if (m_socialPointBig < point.Value.nPoint)
				m_socialPointBig = point.Value.nPoint;
		}
	}
	
	
	// 사회성 정보 구하기
	public static _FISHING_SERVER_SocialPointInfo SocialPoint_Get(long memberNo)
	{
		_FISHING_SERVER_SocialPointInfo info = null;
		if (m_socialPoints.ContainsKey(memberNo))
		{
			info = m_socialPoints[memberNo];
		}

		return info;
	}
	
	// DB에 정보를 받음
	// 기존 정보를 덮어씀
	// 이 이름의 경우 DB에 정보를 갱신하는 것이 아니라 갱신된 정보를 클라이언트로 가져옴
	public static void SocialPoint_Set(Dictionary<long, _FISHING_SERVER_SocialPointInfo> socialPoint)
	{
		// Unlike SocialPoint_Update, this stores the caller's dictionary itself and rebuilds the
		// maximum from 0; an empty dictionary leaves the maximum at 0.
		m_socialPoints = socialPoint;
		
		m_socialPointBig = 0;
		foreach (KeyValuePair<long, _FISHING_SERVER_SocialPointInfo> point in m_socialPoints)
		{
			if (m_socialPointBig < point.Value.nPoint)
				m_socialPointBig = point.Value.nPoint;
		}
	}
	
	
	// 당장의 친구 목록 관리
	public static void Buddy_Clear()
	{
		m_buddyFish.Clear();
		m_buddyRank.Clear();
		m_buddyFishSort.Clear();
	}
	
	// 관상어 친구 방문 해주었다고 표시하기
	public static void Buddy_SetVisit(long memberNo)
	{
		// Unknown member numbers are ignored; the flag is set on the extra info object that the
		// user returns.
		if (m_buddyFish.ContainsKey(memberNo))
		{
			User user = m_buddyFish[memberNo];
			
			_FISHING_FriendExtraInfoForGlobal extra = user.GetExtraInfo();
			extra.bVisited = true;
		}
	}
	
	
	public static User Buddy_GetFish(long memberNo)
	{
		User user = null;
		if (m_buddyFish.ContainsKey(memberNo))
		{
			user = m_buddyFish[memberNo];
		}
		return user;
	}
	
	public static void Buddy_Add(User user)
	{
		Buddy_AddFish(user);
		Buddy_AddRank(user);
	}
	
	// 번호로 친구가 있는지 검사한다.
	public static bool Buddy_IsExist(long number)
	{
		if (m_buddyFish.ContainsKey(number))
			return true;
		
		return false;
	}
	
	public static bool Buddy_IsExist(User user)
	{
		// The lookup key is the user's _number cast to long, the same key Buddy_AddFish uses.
		if (m_buddyFish.ContainsKey((long)user._number))
		{
			User old = m_buddyFish[(long)user._number];
			return true;
		}
		return false;
	}
	
	public static void Buddy_Remove(long number)
	{
		if (m_buddyFish.ContainsKey(number))
		{
			// Passing on the stored instance, not a new object with the same number, lets the list
			// removals below find it.
			User user = m_buddyFish[number];
			Buddy_Remove(user);
		}
	}
	
	public static void Buddy_Remove(User user)
	{
		// 삭제 전에 확인
		if (m_buddyFish.ContainsKey((long)user._number))
		{
			User old = m_buddyFish[(long)user._number];
			
			m_buddyFish.Remove((long)user._number);
		}
		
		// Each collection is checked separately, so a user present in only some of them is removed
		// from those.
		if (m_buddyFishSort.Contains(user))
		{
			m_buddyFishSort.Remove(user);
		}
		
		if (m_buddyRank.Contains(user))
		{
			m_buddyRank.Remove(user);
		}
	}

	
	
	
	
	//===============================
	// 목록에 없는 친구만
	// 새로 추가한다.
	//===============================
	protected static void Buddy_AddFish(User user)
	{
		// 추가 전에 확인
		_FISHING_FriendExtraInfoForGlobal extra = user.GetExtraInfo();
		// The map and m_buddyFishSort are added to together, so they hold the same users; the new
		// user stays at the end of m_buddyFishSort until the next sort.
		if (false == m_buddyFish.ContainsKey((long)user._number))
		{
			m_buddyFish.Add((long)user._number, user);
			m_buddyFishSort.Add(user);
		}
	}

	// 랭킹에 없는 친구만
	// 새로 추가한다.
	protected static void Buddy_AddRank(User user)
	{
		if (false == m_buddyRank.Contains(user))
		{
			m_buddyRank.Add(user);
		}
	}

	
	
	// 나를 친구 랭킹에 추가
	public static void Me_AddRank()
	{
		// There is no duplicate check here, so calling this twice puts the player in the ranking
		// twice.
		m_buddyRank.Add(GameGlobal.me.m_user);
	}
	
	// 초대 초대권이 있는가
	public static bool Invite_TicketAvail()
	{
		return (0 < m_inviteInfo.nRemainTicketCount);
	}
	// 초대권 사용
	public static void Invite_TicketUse()
	{
		// Unlike Visit_RecvCoin, there is no floor, so the count goes below zero if this is called
		// without checking Invite_TicketAvail.
		m_inviteInfo.nRemainTicketCount--;
	}

	// 대상에게 초대장을 보낸 내역이 있나
	public static bool Invite_HasHistory(long memberNo)
	{
		return m_inviteInfo.mapInvitedMember.ContainsKey(memberNo);
	}
	// 초대장 기록을 추가
	public static void Invite_AddHistory(long memberNo)
	{
		// Dictionary.Add throws if the member already has a record, so Invite_HasHistory is the
		// check to make first.
		m_inviteInfo.mapInvitedMember.Add(memberNo, CUtility.GetTimeNow(true));
	}
	
	// 하루 방문 횟수 감소
	public static void Visit_RecvCoin()
	{
		--m_nRemainFriendVisitRewardCount;
		// Clamps at zero: with 0 left, the decrement gives -1, which is reset to 0.
		if(0 > m_nRemainFriendVisitRewardCount) m_nRemainFriendVisitRewardCount = 0;
	}

	// 대상에게 선물을 보낸 내역이 있나
	public static bool Gift_HasHistory(long memberNo)
	{
		return m_giftHistroy.ContainsKey(memberNo);
	}
	
	// 선물 내역 추가
	public static void Gift_AddHistory(long memberNo, long dummy)
	{
		// Add throws for a member already in the history; the second value is stored as given.
		m_giftHistroy.Add(memberNo, dummy);
		
	}
	
	// 소유한 선물 갯수 구하기
	public static int Gift_GetCount()
	{
		int count = 0;
		foreach (_FISHING_User_SocialGiftInfo gift in m_giftInfo)
		{
			// Counts gift kinds with something left, not the total amount: remaining counts 8, 0
			// and 3 give 2.
			if (0 < gift.nRemainCnt)
				++count;
		}
		return count;
	}
	
	public static void _DebugPrintBuddyFish()
	{
		foreach (KeyValuePair<long, User> value in m_buddyFish)
		{
			_DebugPrintBuddyFish( value.Value );
		}
	}
	
	public static void _DebugPrintBuddyFishSort()
	{
		foreach (User frined in m_buddyFishSort)
		{
			_DebugPrintBuddyFish( frined );
		}
	}
	
	
	public static void _DebugPrintBuddy( User user )
	{
	}

	// 방문해서 틀리는 내용
	public static void _DebugPrintBuddyFish( User user )
	{
		_FISHING_FriendExtraInfoForGlobal extra = user.GetExtraInfo();
		
		if (null != extra)
		{
			_DebugPrint(extra);
		}
	}
	
	public static void _DebugPrintBuddyPosts()
	{
	}
	
	public static void _DebugPrint(_FISHING_SearchFriendInfo info)
	{
	}
	
	public static void _DebugPrint(_FISHING_FriendExtraInfoForGlobal extra)
	{
	}
	
	
	public static void _DebugPrintInviteInfo()
	{
		_DebugPrintInviteInfo(m_inviteInfo);
	}
	
	public static void _DebugPrintInviteInfo(CYLERIX_FISHING_FriendGameInviteInfoToC msg)
	{
		foreach (KeyValuePair<long,long> history in msg.mapInvitedMember)
		{
		}
	}
	
	
	public static void _DebugPrintSocialPoint()
	{
		_DebugPrintSocialPoint( m_socialPoints );
	}
	
	public static void _DebugPrintSocialPoint(Dictionary<long, _FISHING_SERVER_SocialPointInfo> socialPoint)
	{
		foreach (KeyValuePair<long, _FISHING_SERVER_SocialPointInfo> point in socialPoint)
		{
			User friend = null;
			if (m_buddyFish.ContainsKey(point.Key))
			{
				friend = m_buddyFish[point.Key];
			}
			
			String nick = "unknown";
			if (null != friend)
				nick = friend.nick;
			
			long dateTime = point.Value.tLastUpdateTime;
		}
	}

	public static void _DebugPrintGiftHistory()
	{
		_DebugPrintGiftHistory( m_giftHistroy );
	}
	
	public static void _DebugPrintGiftHistory(Dictionary<long, long> giftHistroy)
	{
		foreach (KeyValuePair<long, long> value in giftHistroy)
		{
			_FISHING_ITEM_MAST item = ItemData.Get(value.Value);
		}
	}
	
	public static void _DebugPrintGiftInfo()
	{
		_DebugPrintGiftInfo(m_giftInfo);
	}
	
	public static void _DebugPrintGiftInfo(List<_FISHING_User_SocialGiftInfo> giftInfo)
	{
		foreach (_FISHING_User_SocialGiftInfo info in giftInfo)
		{
		}
	}

	
	public static void _DebugSet()
	{
		// Fills test data; _DebugBuddyFish fills only m_buddyFish, not the sorted or ranking
		// lists.
		_DebugBuddyFish();
		_DebugGift();
		_DebugSocialPoint();
	}
	
	public static void _DebugSocialPoint()
	{
		// Keys 1 to 7 match the member numbers made by _DebugBuddyFish. The map is not cleared
		// first, so Add throws if any key already exists, and m_socialPointBig is not updated.
		long n = 1;
		_FISHING_SERVER_SocialPointInfo tmp	= new _FISHING_SERVER_SocialPointInfo();
		tmp.nPoint			= 800;
		m_socialPoints.Add(n++, tmp);
		tmp	= new _FISHING_SERVER_SocialPointInfo();
		tmp.nPoint			= 2048;
		m_socialPoints.Add(n++, tmp);
		tmp	= new _FISHING_SERVER_SocialPointInfo();
		tmp.nPoint			= 690;
		m_socialPoints.Add(n++, tmp);
		tmp	= new _FISHING_SERVER_SocialPointInfo();
		tmp.nPoint			= 8282;
		m_socialPoints.Add(n++, tmp);
		tmp	= new _FISHING_SERVER_SocialPointInfo();
		tmp.nPoint			= 1080;
		m_socialPoints.Add(n++, tmp);
		tmp	= new _FISHING_SERVER_SocialPointInfo();
		tmp.nPoint			= 6666;
		m_socialPoints.Add(n++, tmp);
		tmp	= new _FISHING_SERVER_SocialPointInfo();
		tmp.nPoint			= 5120;
		m_socialPoints.Add(n++, tmp);
	}

	public static void _DebugBuddyFish()
	{
		m_buddyFish.Clear();
		
		ulong n = 1;
		User user = new User();
		user._number	= n++;
		user._level		= 6;
		user._nick		= "김도연";
		user._photo		= "image_icon_player_1";
		m_buddyFish.Add((long)user._number, user);
		
		user			= new User();
		user._number	= n++;
		user._nick		= "화정이";
		user._photo		= "image_icon_player_2";
		m_buddyFish.Add((long)user._number, user);
		
		user			= new User();
		user._number	= n++;
		user._level		= 8;
		user._nick		= "장재은";
		user._photo		= "image_icon_player_3";
		m_buddyFish.Add((long)user._number, user);
		
		user			= new User();
		user._number	= n++;
		user._level		= 23;
		user._nick		= "장현정";
		user._photo		= "image_icon_player_4";
		m_buddyFish.Add((long)user._number, user);
		
		user			= new User();
		user._number	= n++;
		user._level		= 10;
		user._nick		= "금요일";
		user._photo		= "image_icon_player_5";
		m_buddyFish.Add((long)user._number, user);
		
		user			= new User();
		user._number	= n++;
		user._level		= 25;
		user._nick		= "진보르";
		user._photo		= "image_icon_player_6";
		m_buddyFish.Add((long)user._number, user);
		
		user			= new User();
		user._number	= n++;
		user._level		= 19;
		user._nick		= "일요일";
		user._photo		= "image_icon_player_7";
		m_buddyFish.Add((long)user._number, user);
	}
	
	public static void _DebugGift()
	{
		m_giftInfo.Clear();
		
		_FISHING_User_SocialGiftInfo info	= new _FISHING_User_SocialGiftInfo();
		info.nSeq				= 0;
		info.llItemId			= 511012;
		info.nRemainCnt			= 8;
		info.tSettingDateTime	= 0;
		m_giftInfo.Add(info);
		
		info	= new _FISHING_User_SocialGiftInfo();
		info.nSeq				= 0;
		info.llItemId			= 511016;
		info.nRemainCnt			= 11;
		info.tSettingDateTime	= 0;
		m_giftInfo.Add(info);
		
		info	= new _FISHING_User_SocialGiftInfo();
		info.nSeq				= 0;
		info.llItemId			= 311006;
		info.nRemainCnt			= 6;
		info.tSettingDateTime	= 0;
		m_giftInfo.Add(info);
		
		info	= new _FISHING_User_SocialGiftInfo();
		info.nSeq				= 0;
		info.llItemId			= 611001;
		info.nRemainCnt			= 30;
		info.tSettingDateTime	= 0;
		m_giftInfo.Add(info);
		
		info	= new _FISHING_User_SocialGiftInfo();
		info.nSeq				= 0;
		info.llItemId			= 611003;
		info.nRemainCnt			= 4;
		info.tSettingDateTime	= 0;
		m_giftInfo.Add(info);
		
		info	= new _FISHING_User_SocialGiftInfo();
		info.nSeq				= 0;
		info.llItemId			= 2417001;
		info.nRemainCnt			= 10;
		info.tSettingDateTime	= 0;
		m_giftInfo.Add(info);
		
		info	= new _FISHING_User_SocialGiftInfo();
		info.nSeq				= 0;
		info.llItemId			= 1311014;
		info.nRemainCnt			= 1;
		info.tSettingDateTime	= 0;
		m_giftInfo.Add(info);
	}
	

	protected static int Rank_Comparer(User a, User b)
	{
		// Sort order: positive scores come first, highest first, and zero or negative scores come
		// last; ties within either group are ordered by nick.
		if (a._score <= 0 &&
		    b._score <= 0)
		    return a.nick.CompareTo(b.nick);
		
		if (a._score <= 0)
			return 1;

		if (b._score <= 0)
			return -1;

		if (a._score < b._score)
			return 1;
		else if (a._score == b._score)
			return a.nick.CompareTo(b.nick);

		return -1;
	}
	
	
	public static void Rank_Sort()
	{
		m_buddyRank.Sort(Rank_Comparer);
		
		int index = 0;
		double score = 0;

		// Ranks are dense: scores 50, 50, 30, 0 get ranks 1, 1, 2, 0. The starting score of 0
		// cannot equal a positive score, so the first positive entry always gets rank 1.
		for (int i=0; i<m_buddyRank.Count; ++i)
		{
			// Non-positive scores get rank 0 and do not update score, which does not disturb the
			// numbering because the sort puts them all at the end.
			if (m_buddyRank[i]._score <= 0)
			{
				m_buddyRank[i]._rank = 0;
				continue;
			}
			else if (score == m_buddyRank[i]._score)
			{
				m_buddyRank[i]._rank = index;
			}
			else
			{
				m_buddyRank[i]._rank = ++index;
			}
			
			score = m_buddyRank[i]._score;
		}
	}
	
	
	protected static int Buddy_SocialPointComparer(User a, User b)
	{
		// A friend with no social point entry counts as 0 points.
		short pointA = 0;
		short pointB = 0;
		
		_FISHING_SERVER_SocialPointInfo socialPoint = SocialPoint_Get((long)a._number);
		if (null != socialPoint)
			pointA = socialPoint.nPoint;
		
		socialPoint = SocialPoint_Get((long)b._number);
		if (null != socialPoint)
			pointB = socialPoint.nPoint;

		// Higher points come first; equal points are ordered by nick.
		if (pointA < pointB)
			return 1;
		else if (pointA == pointB)
			return a.nick.CompareTo(b.nick);

		return -1;
	}

	public static void Buddy_UpdateExtraInfo( CYLERIX_FISHING_FriendInfoListForGlobalToC msg )
	{
		foreach (_FISHING_FriendExtraInfoForGlobal extra in msg.lstFriendExtrInfo)
		{
			// Only friends already in m_buddyFish are updated; extra info for anyone else is
			// dropped.
			if (m_buddyFish.ContainsKey(extra.llMemberNo))
			{
				User old = m_buddyFish[extra.llMemberNo];

				// The Remove is needed because Dictionary.Add throws on an existing key; the
				// result is one entry per friend under this fixed key.
				if (old._extras.ContainsKey(210007914))
				{
					old._extras.Remove(210007914);
				}

				old._extras.Add(210007914, extra);
			}
		}
	}

	
	public static void Buddy_SortBySocialPoint()
	{
		// Sorting only reorders m_buddyFishSort; m_buddyFish is a map and has no order to change.
		m_buddyFishSort.Sort(Buddy_SocialPointComparer);
	}
	
	public static void _DebugPrintBuddyRank()
	{
		_DebugPrintBuddyRank(m_buddyRank);
	}
	
	public static void _DebugPrintBuddyRank(List<User> list)
	{
		for (int i=0; i<m_buddyRank.Count; ++i)
		{
			User user = m_buddyRank[i];
		}
	}
}
