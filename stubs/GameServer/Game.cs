// Stand-in for the game's server: the game logic. Master data comes from masterdata.json beside the server
// (each entry is a master-data message written field by field); each player's state lives in memory.
// Every answer is computed from the request and that state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using XDR;
using XLO.Client;

namespace GameServer;

public class Member
{
	public long no, seq = 1000;
	public string nick, today = "", device = "";
	public int charIdx = -1, fishery;
	public uint lobby, lobbyType;
	public int gameNumber;
	public Server.Session session;
	public CYLERIX_FISHING_Common_MemberInfoToC member;
	public LinkedList<_FISHING_ITEM> items = new LinkedList<_FISHING_ITEM>();
	public HashSet<long> friends = new HashSet<long>(), visited = new HashSet<long>();
	public CYLERIX_FISHING_GAME_CastingToC cast;
	public Dictionary<int, _FISHING_QuestProgressInfo> quests = new Dictionary<int, _FISHING_QuestProgressInfo>();
	public _FISHING_UserInfo info { get { return member.userInfo; } }
}

public partial class Game
{
	public class LobbyInfo { public uint id, type = 10; public string name; public int userMax = 100; }
	public class Ctx { public Member p; public List<IMessage> push = new List<IMessage>(); public List<byte[]> frames = new List<byte[]>(); }

	public static Action<string> Log = s => Console.WriteLine("[GameServer] " + s);
	public readonly List<LobbyInfo> lobbies = new List<LobbyInfo>();
	public readonly Dictionary<string, IMessage> masters = new Dictionary<string, IMessage>();
	public readonly Dictionary<long, Member> players = new Dictionary<long, Member>();
	CYLERIX_FISHING_Common_MemberInfoToC _newMember;
	List<_FISHING_ITEM> _newItems;
	JsonElement _rules;

	public Game(string dataFile)
	{
		JsonElement root = JsonDocument.Parse(File.ReadAllText(dataFile), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }).RootElement;
		foreach (JsonElement l in root.GetProperty("lobbies").EnumerateArray()) lobbies.Add((LobbyInfo)FromJson(typeof(LobbyInfo), l));
		foreach (JsonProperty m in root.GetProperty("masters").EnumerateObject())
		{
			string name = m.Value.GetProperty("message").GetString();
			masters[m.Name] = (IMessage)FromJson(typeof(IMessage).Assembly.GetTypes().First(t => t.Name == name), m.Value);
		}
		_newMember = (CYLERIX_FISHING_Common_MemberInfoToC)FromJson(typeof(CYLERIX_FISHING_Common_MemberInfoToC), root.GetProperty("newPlayer"));
		_newItems = (List<_FISHING_ITEM>)FromJson(typeof(List<_FISHING_ITEM>), root.GetProperty("newItems"));
		_rules = root.GetProperty("rules");
		Residents(root);
		StartContestClock();
		Log("master data " + dataFile + ": " + string.Join(", ", masters.Select(m => m.Key + " v" + Version(m.Value))));
	}

	// a JSON value as an object of the given type: objects fill public fields by name, arrays fill lists,
	// objects fill dictionaries (keys converted), numbers and strings convert to the field's type
	public static object FromJson(Type t, JsonElement e)
	{
		if (t == typeof(string)) return e.ValueKind == JsonValueKind.Null ? null : e.ToString();
		if (t == typeof(bool)) return e.GetBoolean();
		if (t.IsEnum) return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString()) : Enum.ToObject(t, e.GetInt64());
		if (t.IsPrimitive) return Convert.ChangeType(decimal.Parse(e.GetRawText(), NumberStyles.Float, CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
		object o = Activator.CreateInstance(t);
		if (t.IsGenericType)
		{
			Type[] a = t.GetGenericArguments();
			if (o is IDictionary d)
			{
				foreach (JsonProperty p in e.EnumerateObject()) d[Convert.ChangeType(p.Name, a[0], CultureInfo.InvariantCulture)] = FromJson(a[1], p.Value);
				return o;
			}
			System.Reflection.MethodInfo add = t.GetMethod(t.GetGenericTypeDefinition() == typeof(LinkedList<>) ? "AddLast" : "Add", a);
			foreach (JsonElement i in e.EnumerateArray()) add.Invoke(o, new object[] { FromJson(a[0], i) });
			return o;
		}
		foreach (JsonProperty p in e.EnumerateObject())
		{
			System.Reflection.FieldInfo f = t.GetField(p.Name);
			if (f != null) f.SetValue(o, FromJson(f.FieldType, p.Value));
		}
		foreach (System.Reflection.FieldInfo f in t.GetFields()) if (f.FieldType == typeof(string) && f.GetValue(o) == null && !f.IsLiteral && !f.IsStatic) f.SetValue(o, "");
		return o;
	}

	static int Version(IMessage m) { return (int)m.GetType().GetField("nVersion").GetValue(m); }
	long Rule(string name) { return _rules.GetProperty(name).GetInt64(); }

	// a deep copy through the message's own Save/Load
	public static T Copy<T>(T m) where T : IMessage, new()
	{
		MemoryStream s = new MemoryStream();
		BinaryWriter w = new BinaryWriter(s);
		m.Save(w);
		w.Flush();
		s.Position = 0;
		T c = new T();
		c.Load(new BinaryReader(s));
		return c;
	}

	public Member Find(long no)
	{
		Member p;
		players.TryGetValue(no, out p);
		return p;
	}

	Member NewPlayer(long no)
	{
		Member p = new Member { no = no, nick = "Player" + no, member = Copy(_newMember) };
		p.member.llMemberNo = no;
		foreach (_FishTankFishInfo f in p.info.lstFishTank) f.llFishSeq = ++p.seq;
		players[no] = p;
		Log("new player " + no);
		return p;
	}

	// the join: [CYLERIX_LBBY_TicketLoginToS, CYLERIX_FISHING_MasterDataVerify] -> CharMastInfoList + the masters whose version differs
	public int Join(Server.Session s, long no, uint lobbyId, bool restore, IMessage[] messages, List<IMessage> answer)
	{
		LobbyInfo lobby = lobbies.Find(l => l.id == lobbyId);
		if (lobby == null) return 0x113101;
		Member p = Find(no) ?? NewPlayer(no);
		if (p.session != null && p.session != s) p.session.Send(new Wire.Writer(Wire.Kick).Int(8).ToFrame());
		p.session = s;
		s.player = p;
		p.lobby = lobby.id;
		p.lobbyType = lobby.type;
		p.gameNumber = s.gameNumber;
		CYLERIX_LBBY_TicketLoginToS ticket = messages.OfType<CYLERIX_LBBY_TicketLoginToS>().FirstOrDefault();
		if (ticket != null)
		{
			p.device = ticket.strDeviceId;
			Log(no + " joins lobby " + lobby.id + (restore ? " (restore)" : "") + ", client " + ticket.nMajorVer + "." + ticket.nMinorVer + "." + ticket.nBuildNo + ", " + ticket.strOSName);
		}
		CYLERIX_LBBY_CharMastInfoListToC chars = new CYLERIX_LBBY_CharMastInfoListToC();
		chars.nSelectedMultiCharIdx = p.charIdx;
		answer.Add(chars);
		CYLERIX_FISHING_MasterDataVerify verify = messages.OfType<CYLERIX_FISHING_MasterDataVerify>().FirstOrDefault();
		foreach (KeyValuePair<string, IMessage> m in masters)
		{
			_FISHING_MasterDataVerifyInfo have = verify == null ? null : verify.vecMasterDataInfo.Find(i => i.strMasterDataId == m.Key);
			if (have == null || have.nVersion != Version(m.Value)) answer.Add(m.Value);
		}
		if (restore && p.charIdx >= 0) answer.AddRange(MemberInfo(p));
		Log(no + " <- " + string.Join(", ", answer.Select(m => m.GetName())));
		return 0;
	}

	public void Leave(Server.Session s)
	{
		if (s.player != null && s.player.session == s)
		{
			Log(s.player.no + " leaves lobby " + s.player.lobby);
			s.player.session = null;
		}
		s.player = null;
	}

	// last lobby (LCS): {"channelName":...,"channelId":"<gameNumber><type:4><lobby:4>"} for a player seen in a lobby
	public string LastLobby(long no)
	{
		Member p = Find(no);
		if (p == null || p.lobby == 0) return "{\"result\":\"NOT_FOUND\"}";
		LobbyInfo l = lobbies.Find(x => x.id == p.lobby);
		return "{\"channelName\":\"" + (l == null ? "" : l.name) + "\",\"channelId\":\"" + p.gameNumber + p.lobbyType.ToString("D4") + p.lobby.ToString("D4") + "\"}";
	}

	public Ctx Handle(Member p, IMessage[] messages)
	{
		Ctx c = new Ctx { p = p };
		foreach (IMessage m in messages)
		{
			int before = c.push.Count;
			On(c, (dynamic)m);
			LevelUp(c);
			Log(p.no + " -> " + m.GetName() + " <- " + (c.push.Count == before ? "-" : string.Join(", ", c.push.Skip(before).Select(r => r.GetName()))));
		}
		return c;
	}

	void On(Ctx c, IMessage m) { }

	IEnumerable<IMessage> MemberInfo(Member p)
	{
		CYLERIX_FISHING_MemberItemListToC items = new CYLERIX_FISHING_MemberItemListToC();
		foreach (_FISHING_ITEM i in p.items) items.lstItemList.AddLast(i);
		// the names the player gave the aquariums
		CYLERIX_FISHING_AquariumExtraDataToC names = new CYLERIX_FISHING_AquariumExtraDataToC();
		foreach (KeyValuePair<(long, long), string> n in _aquaName) if (n.Key.Item1 == p.no) names.mapData[n.Key.Item2] = new _FISHING_AquariumExtraData { strAquariumName = n.Value };
		return new IMessage[] { p.member, items, names };
	}

	// ---- start-up: character, player data, friends
	void On(Ctx c, CYLERIX_LBBY_SelectCharInfoToS m)
	{
		Member p = c.p;
		if (p.charIdx < 0)
		{
			foreach (_FISHING_ITEM i in _newItems)
			{
				_FISHING_ITEM item = Copy(i);
				item.llItemSeq = ++p.seq;
				p.items.AddLast(item);
			}
		}
		p.charIdx = m.nSelectCharIdx;
		p.member.bIsSetCharacter = true;
		p.info.nCharacterGender = (uint)m.nSelectCharIdx;
		c.push.AddRange(MemberInfo(p));
	}

	void On(Ctx c, CYLERIX_FISHING_ReqJoinAfterToS m) { JoinPushes(c); }

	void On(Ctx c, CYLERIX_LBBY_GetCharInfoListToS m)
	{
		CYLERIX_FISHING_GetCharInfoListToC r = new CYLERIX_FISHING_GetCharInfoListToC();
		r.llMemberNo = c.p.no;
		if (c.p.charIdx >= 0)
		{
			_FISHING_CharInfo ci = new _FISHING_CharInfo { nLevel = c.p.info.nLevel, nEP = c.p.info.nEP, nNextLevelUpEP = c.p.info.nNextLevelUpEP };
			foreach (_FISHING_ITEM i in c.p.items) if (i.nEqipSlot != 0) ci.itemList.AddLast(i);
			// one character for both genders: changing the gender keeps the level and the items
			foreach (int gender in new[] { (int)NetUser.GENDER.BOY, (int)NetUser.GENDER.GIRL }) r.mapCharInfo[gender] = ci;
		}
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_LBBY_UpdateHSPInfoToS m)
	{
		if (!string.IsNullOrEmpty(m.strNickname)) c.p.nick = m.strNickname;
		if (m.strToday != null) c.p.today = m.strToday;
	}

	void On(Ctx c, CYLERIX_FISHING_HSPUpdateToS m) { c.push.Add(new CYLERIX_FISHING_HSPUpdateToC()); }

	void On(Ctx c, CYLERIX_COMM_FriendInfoListToS m)
	{
		// bOnline (the SDK's friend filter) keeps the friends who play the game online (have an angler), whose homes can be visited
		IEnumerable<Member> list = c.p.friends.Select(Find).Where(f => f != null && (!m.bOnline || f.charIdx >= 0));
		CYLERIX_COMM_FriendInfoListToC r = FriendList(c.p, list.Skip(m.nOffset).Take(m.nSize > 0 ? m.nSize : int.MaxValue));
		c.push.Add(r);
		// the game's friend extras follow a list that has friends (PackBuddy waits on them to close its loading popup)
		if (r.vecFriendInfo.Count > 0) c.push.Add(new CYLERIX_FISHING_FriendInfoListForGlobalToC { lstFriendExtrInfo = new LinkedList<_FISHING_FriendExtraInfoForGlobal>(r.vecExtraInfo) });
	}

	void On(Ctx c, CYLERIX_COMM_FriendInfoListBySnoListToS m)
	{
		c.push.Add(FriendList(c.p, m.vecSno.Select(Find).Where(f => f != null)));
	}

	CYLERIX_COMM_FriendInfoListToC FriendList(Member p, IEnumerable<Member> friends)
	{
		CYLERIX_COMM_FriendInfoListToC r = new CYLERIX_COMM_FriendInfoListToC();
		foreach (Member f in friends)
		{
			r.vecFriendInfo.Add(new _COMM_FriendInfo { llMemberNo = f.no, strNickName = f.nick, nGender = (int)f.info.nCharacterGender + 1, nAge = 0, bOnline = f.session != null, strTodayWord = f.today });
			if (f.charIdx >= 0) r.vecExtraInfo.Add(Extra(p, f));
		}
		return r;
	}

	// the cash shop: the cash items (kind CASH) of the item master: goods = the item id, count = its nSpecialValue cash, price in dollars
	void On(Ctx c, CYLERIX_COMM_ShopItemListToS m)
	{
		List<_FISHING_ITEM_MAST> cash = Master<CYLERIX_FISHING_ItemMastInfoToC>(GameConst.ItemMastInfo).mapItemMastList.Values.Where(i => ItemData.GetKind(i.llItemId) == ITEM_KIND.CASH).ToList();
		Wire.Writer w = new Wire.Writer(Wire.ShopList).Str(m.strShopId).Int(cash.Count);
		foreach (_FISHING_ITEM_MAST i in cash) w.Str(i.llItemId.ToString()).Str(i.llItemId.ToString()).Int(i.nSpecialValue).Int(i.nMaxCanBuyCount).Long(i.llSaleCashMoney).Str("$");
		c.frames.Add(w.ToFrame());
	}

	_FISHING_FriendExtraInfoForGlobal Extra(Member p, Member f)
	{
		_FishTankFishInfo fish = Fishes(f).FirstOrDefault(x => x.llFishSeq == f.info.llFishSeq);
		return new _FISHING_FriendExtraInfoForGlobal
		{
			llMemberNo = f.no, nProfileFishType = f.info.nFishType, nLv = (int)f.info.nLevel, bVisited = p.visited.Contains(f.no),
			fFishSize = fish == null ? 0 : fish.fishInfo.fSize, nFishSizeGrade = fish == null ? 0 : fish.fishInfo.nFishSizeGrade,
			fProduceValue = f.info.fProfileFishProduceValue, nSelectedAchieveId = f.info.nSelectedAchieveId, strRecentMessage = f.today
		};
	}

	static IEnumerable<_FishTankFishInfo> Fishes(Member f)
	{
		return f.info.lstFishTank.Concat(f.info.listAquarium.SelectMany(a => a.lstAquariumFishInfo));
	}

	void On(Ctx c, CYLERIX_FISHING_Global_HSPFriendAddToS m)
	{
		Member f = Find(m.llMemberNo);
		if (f != null && f != c.p) { c.p.friends.Add(f.no); f.friends.Add(c.p.no); }
		c.push.Add(new CYLERIX_FISHING_Global_HSPFriendAddToC { nResult = f == null || f == c.p ? 1 : 0, llMemberNo = m.llMemberNo });
	}

	void On(Ctx c, CYLERIX_FISHING_Global_HSPFriendRemoveToS m)
	{
		bool had = c.p.friends.Remove(m.llMemberNo);
		Member f = Find(m.llMemberNo);
		if (f != null) f.friends.Remove(c.p.no);
		c.push.Add(new CYLERIX_FISHING_Global_HSPFriendRemoveToC { nResult = had ? 0 : 1, llMemberNo = m.llMemberNo });
	}

	static _FISHING_SearchFriendInfo Search(Member f) { return new _FISHING_SearchFriendInfo { llMemberNo = f.no, nLv = (int)f.info.nLevel, strNick = f.nick }; }

	void On(Ctx c, CYLERIX_FISHING_SearchFriendBySnoToS m)
	{
		CYLERIX_FISHING_SearchFriendBySnoToC r = new CYLERIX_FISHING_SearchFriendBySnoToC();
		Member f = Find(m.llMemberNo);
		if (f != null && f.charIdx >= 0) r.vecFriendInfo.Add(Search(f));
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_SearchFriendByNickToS m)
	{
		CYLERIX_FISHING_SearchFriendByNickToC r = new CYLERIX_FISHING_SearchFriendByNickToC();
		r.vecFriendInfo.AddRange(players.Values.Where(f => f.charIdx >= 0 && m.strNick != null && f.nick.IndexOf(m.strNick, StringComparison.OrdinalIgnoreCase) >= 0).Select(Search));
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_RecommendFriendListToS m)
	{
		CYLERIX_FISHING_RecommendFriendListToC r = new CYLERIX_FISHING_RecommendFriendListToC();
		r.vecFriendInfo.AddRange(players.Values.Where(f => f != c.p && f.charIdx >= 0 && !c.p.friends.Contains(f.no)).OrderBy(f => Math.Abs((long)f.info.nLevel - c.p.info.nLevel)).Take(10).Select(Search));
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_VisitFriendToS m)
	{
		Member f = Find(m.llMemberNo);
		CYLERIX_FISHING_VisitFriendToC r = new CYLERIX_FISHING_VisitFriendToC { llMemberNo = m.llMemberNo };
		if (f == null || f.charIdx < 0) r.nResult = 101;	// no such member
		else
		{
			c.p.visited.Add(f.no);
			r.bIsSetCharacter = f.member.bIsSetCharacter;
			r.userInfo = f.info;
			foreach (_FISHING_ITEM i in f.items) if (i.nEqipSlot != 0) r.lstItemList.AddLast(i);
			r.onedayGoods = OneDay();
			r.userNick = f.nick;
			r.nMaxAquariumCount = f.member.nMaxAquariumCount;
		}
		c.push.Add(r);
	}
}
