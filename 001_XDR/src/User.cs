/*
 * Holds one player's profile as public fields, filled first from a lobby or room user record and
 * then from extra messages. SetInfo copies number, id, nick, gender and age, and keeps the record
 * it came from. SetExtras stores every non-null message in _extras by ID and, for three IDs,
 * copies visibility flags, comment, title, level, rating or friend details into the fields. The
 * properties apply overrides: alias before id, moniker before nick, and gender or age hidden
 * unless marked public. The achievement helpers read the message stored under one more ID.
 */
using UnityEngine;
using System;
using XLO.Client;

public class User {
	/// <summary>
	/// Strings start empty, not null, so the id and nick properties can test Length; _hash and
	/// _photo start null.
	/// </summary>
	public User() { _id = string.Empty; _alias = string.Empty; _nick = string.Empty; _moniker = string.Empty; _comment = string.Empty; _title = string.Empty; _extras = new Table<int, XDR.IMessage>(); }
	public User(ulong number) : this() { _number = number; }
	public User(ILobbyUser userInfo) : this() { SetInfo(userInfo); }
	public User(IRoomUser userInfo) : this() { SetInfo(userInfo); }

	// properties
	public ulong _number;
	public string _id;
	public string _alias;
	public string _nick;
	public string _moniker;
	public string _hash;
	public bool _genderPublic;
	public Gender _gender;
	public bool _agePublic;
	public int _age;
	public string _photo;
	public bool _online;
	public bool _friend;
	public Mate _mate;
	public string _comment;
	public string _title;
	public int _level;
	public long _rating;
	public long _coin;
	public int _ping;
	public ILobbyUser _lobby;
	public IRoomUser _room;
	public long _rank;
	public double _score;
	public Table<int, XDR.IMessage> _extras;

	public static User _empty = new User();
	public string id {
		get {
			return _alias.Length > 0 ? _alias : _id;
		}
	}
	public string nick {
		get {
			return _moniker.Length > 0 ? _moniker : _nick;
		}
	}
	public Gender gender {
		get {
			return _genderPublic ? _gender : Gender.NonPublic;
		}
	}
	public int age {
		get {
			// E.g. _age 30 with _agePublic false reads as -1; gender likewise falls back to
			// NonPublic.
			return _agePublic ? _age : -1;
		}
	}
	public string photo {
		get {
			return _photo;
		}
	}

	// method
	public void SetInfo(ILobbyUser userInfo) {
		_number = userInfo.GetUserNo();
		_id = userInfo.GetId();
		_nick = userInfo.GetNick();
		// Codes 1 and 2 map to Male and Female; any other code, 0 included, maps to NonPublic.
		switch(userInfo.GetGender()) {
			case 1:
				_gender = Gender.Male;
				break;
			case 2:
				_gender = Gender.Female;
				break;
			default:
				_gender = Gender.NonPublic;
				break;
		}
		_age = (int)userInfo.GetAge();
		_lobby = userInfo;
	}
	public void SetInfo(IRoomUser userInfo) {
		_number = userInfo.GetUserNo();
		_id = userInfo.GetId();
		_nick = userInfo.GetNick();
		switch(userInfo.GetGender()) {
			case 1:
				_gender = Gender.Male;
				break;
			case 2:
				_gender = Gender.Female;
				break;
			default:
				_gender = Gender.NonPublic;
				break;
		}
		_age = (int)userInfo.GetAge();
		_room = userInfo;
	}
	public void SetExtras(XDR.IMessage[] extraInfos) {
		if(extraInfos == null) return;

		foreach(XDR.IMessage extraInfo in extraInfos) {
			if(extraInfo == null) continue;
			// Stored before the switch, so messages with other IDs are kept too; a later message
			// with the same ID replaces the earlier one.
			_extras[extraInfo.GetID()] = extraInfo;
			switch(extraInfo.GetID()) {
				case 194285050: {
					// Each case casts to the type tied to its ID, so a message under that ID must
					// be of that type.
					_LBBY_MemberInfo member = (_LBBY_MemberInfo)extraInfo;
					_genderPublic = member.bShowSex;
					_agePublic = member.bShowAge;
					// Null text becomes empty so the strings stay non-null.
					_comment = member.strToday != null ? member.strToday : string.Empty;
					_title = member.strLevel != null ? member.strLevel : string.Empty;
					_level = member.nLevel;
					_rating = member.llRating;
					CaramelBehaviour.LOG(1, "_LBBY_MemberInfo,nick={0},comment={1},gender={2},age={3}", _nick, _comment, _genderPublic, _agePublic);
				} break;
				case 229111290: {
					_ROOM_MemberInfo member = (_ROOM_MemberInfo)extraInfo;
					_genderPublic = member.bShowSex;
					_agePublic = member.bShowAge;
					_comment = member.strToday != null ? member.strToday : string.Empty;
					_title = member.strLevel != null ? member.strLevel : string.Empty;
					_level = member.nLevel;
					_rating = member.llRating;
				} break;
				case 216727530: {
					_COMM_FriendInfo member = (_COMM_FriendInfo)extraInfo;
					_nick = member.strNickName;
					switch(member.nGender) {
						case 1:
							_gender = Gender.Male;
							break;
						case 2:
							_gender = Gender.Female;
							break;
						default:
							_gender = Gender.NonPublic;
							break;
					}
					_age = member.nAge;
					_online = member.bOnline;
					// Any friend-info message marks the user as a friend; nothing here clears the
					// flag.
					_friend = true;
					_comment = member.strTodayWord != null ? member.strTodayWord : string.Empty;
				} break;
			}
		}
	}

	public bool HasAchieveTitle() {
		_FISHING_FriendExtraInfoForGlobal info = GetExtraInfo();
		if(info != null) {
			_FISHING_AchieveMastInfo data = AchieveData.GetMastData(info.nSelectedAchieveId);
			if(data != null) {
				return true;
			}
		}
		return false;
	}

	public string GetAchieveTitle() {
		// A single space is returned when no extra info is stored.
		string str = " ";
		_FISHING_FriendExtraInfoForGlobal info = GetExtraInfo();
		if(info != null) {
			str = AchieveData.GetAchieveTitle(info.nSelectedAchieveId);
		}
		return str;
	}

	public _FISHING_FriendExtraInfoForGlobal GetExtraInfo() {
		_FISHING_FriendExtraInfoForGlobal extraInfo = null;
		// Returns null when no message is stored under this ID.
		if(_extras.ContainsKey(210007914)) {
			extraInfo = (_FISHING_FriendExtraInfoForGlobal)_extras[210007914];
		}

		return extraInfo;
	}

	public enum Gender {
		NonPublic = -1,
		Male,
		Female,
	}
	/// <summary>
	/// Flags combine, e.g. Game | Block is 5.
	/// </summary>
	[Flags]
	public enum Mate {
		None = 0,
		Game = 1 << 0,
		Play = 1 << 1,
		Block = 1 << 2,
	}
}
