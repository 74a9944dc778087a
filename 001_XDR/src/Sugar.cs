/*
 * Decodes a server reply one character at a time with a state machine that writes into Caramel and
 * its controller. A '1' starts a login record: error name and code, ticket, description, server,
 * LCS and photo URLs, then social and lock flags. A '2' starts a user record, which appends a User
 * to the returned array, and a '3' starts a promotion record, which fills five slots and raises a
 * promotion flavor. Numbers are hex digits ended by any other character, which is consumed. Text
 * fields are a hex length, one separator, the characters and one closing character.
 */
using System;

public class Sugar {
	public static object[] Parse(string sugar) {
		// Starts empty; it is returned at the end, or early on a promotion error.
		object[] datas = new object[] { };

		Caramel caramel = Caramel.instance;
		CaramelController controller = caramel.controller;

		// parse
		State state = State.Initial;
		// Scratch values shared by all fields; each field start resets the one it uses, because
		// the digit helpers add onto the current value.
		int l = 0;
		long ul = 0;
		string s = string.Empty;
		Action<CaramelController.Address, string> parseUrl = delegate(CaramelController.Address address, string url) {
			if(controller.redirects[address]) return;
			if(url.StartsWith("http://")) {
				url = url.Substring(7);
				controller.ports[address] = 80;
			}
			int column = url.IndexOf(':');
			int slash = url.IndexOf('/');
			if(column > 0 && (slash < 0 || column < slash)) {
				controller.addresses[address] = url.Substring(0, column);
				if(slash > 0) {
					int port;
					if(int.TryParse(url.Substring(column+1, slash-column-1), out port)) {
						controller.ports[address] = port;
					}
					controller.uris[address] = url.Substring(slash);
				}
				else {
					int port;
					if(int.TryParse(url.Substring(column+1), out port)) {
						controller.ports[address] = port;
					}
				}
			}
			else if(slash > 0) {
				controller.addresses[address] = url.Substring(0, slash);
				controller.uris[address] = url.Substring(slash);
			}
			else {
				controller.addresses[address] = url;
			}
		};
		foreach(char c in sugar) {
			switch(state) {
				case State.Initial:
					// Other characters between records are skipped.
					switch(c) {
						case '1':
							state = State.Login;
							break;
						case '2':
							state = State.User;
							break;
						case '3':
							state = State.Promotion;
							break;
					}
					break;
				case State.Login:
					s = string.Empty;
					state = State.LoginError;
					break;
				case State.LoginError:
					// A word name known to Caramel.Error sets that value with domain Caramel; an
					// unknown name sets -1 and an empty one sets 0.
					if(!parseWord(c, ref s)) {
						if(s.Length > 0) {
							int error = Array.IndexOf(Enum.GetNames(typeof(Caramel.Error)), s);
							if(error >= 0) {
								caramel._error = (int)Enum.GetValues(typeof(Caramel.Error)).GetValue(error);
								caramel._errorDomain = Caramel.Domain.Caramel;
								caramel._errorDescription = string.Empty;
								caramel._errorMessage = s;
							}
							else {
								caramel._error = -1;
							}
						}
						else {
							caramel._error = 0;
						}
						l = 0;
						state = State.LoginErrorCode;
					}
					break;
				case State.LoginErrorCode:
					// A nonzero code overrides the name's error with domain SILOS.
					if(!parseInt(c, ref l)) {
						if(l != 0) {
							caramel._error = l;
							caramel._errorDomain = Caramel.Domain.SILOS;
						}
						l = 0;
						state = State.LoginTicketLength;
					}
					break;
				case State.LoginTicketLength:
					if(!parseInt(c, ref l)) {
						if(l != 0) {
							s = string.Empty;
							state = State.LoginTicket;
						}
						else {
							state = State.LoginDescriptionLength;
						}
					}
					break;
				case State.LoginTicket:
					// Counts down the length; the character read when l falls below zero ends the
					// field, so "3,abc;" stores "abc".
					if(--l >= 0) {
						s += c;
					}
					else {
						caramel.ticket = s;
						l = 0;
						state = State.LoginDescriptionLength;
					}
					break;
				case State.LoginDescriptionLength:
					if(!parseInt(c, ref l)) {
						if(l != 0) {
							s = string.Empty;
							state = State.LoginDescription;
						}
						else {
							state = State.LoginServerLength;
						}
					}
					break;
				case State.LoginDescription:
					if(--l >= 0) {
						s += c;
					}
					else {
						// A negative error, as left by an unknown name, is cleared, and the text
						// becomes a version warning and the market URL. With no error the text is
						// only the market URL; otherwise it becomes the error description.
						if(caramel._error < 0) {
							caramel._error = 0;
							caramel.AddFlavor("Warning.Version",
								"URL", s);
							controller._marketUrl = s;
						}
						else if(caramel.noError) {
							controller._marketUrl = s;
						}
						else {
							caramel._errorDescription = s;
							caramel._errorMessage = string.Empty;
						}
						l = 0;
						state = State.LoginServerLength;
					}
					break;
				case State.LoginServerLength:
					if(!parseInt(c, ref l)) {
						if(l != 0) {
							s = string.Empty;
							state = State.LoginServer;
						}
						else {
							state = State.LoginLCSLength;
						}
					}
					break;
				case State.LoginServer:
					if(--l >= 0) {
						s += c;
					}
					else {
						parseUrl(CaramelController.Address.Server, s);
						l = 0;
						state = State.LoginLCSLength;
					}
					break;
				case State.LoginLCSLength:
					if(!parseInt(c, ref l)) {
						if(l != 0) {
							s = string.Empty;
							state = State.LoginLCS;
						}
						else {
							state = State.LoginPhotoLength;
						}
					}
					break;
				case State.LoginLCS:
					if(--l >= 0) {
						s += c;
					}
					else {
						parseUrl(CaramelController.Address.LCS, s);
						l = 0;
						state = State.LoginPhotoLength;
					}
					break;
				case State.LoginPhotoLength:
					if(!parseInt(c, ref l)) {
						if(l != 0) {
							s = string.Empty;
							state = State.LoginPhoto;
						}
						else {
							state = State.LoginSocial;
						}
					}
					break;
				case State.LoginPhoto:
					if(--l >= 0) {
						s += c;
					}
					else {
						parseUrl(CaramelController.Address.Photo, s);
						state = State.LoginSocial;
					}
					break;
				case State.LoginSocial:
					// From 'G' upward the character is network index c-'G', signed out; from '0'
					// upward it is index c-'0', signed in. E.g. 'H' signs out network 1 and '2'
					// signs in network 2; anything below '0' changes nothing.
					if(c >= 'G') {
						Caramel.SNS sns = (Caramel.SNS)(c - 'G');
						caramel.LoginAs(sns);
						caramel.SignoutAs(sns);
					}
					else if(c >= '0') {
						Caramel.SNS sns = (Caramel.SNS)(c - '0');
						caramel.LoginAs(sns);
						caramel.SigninAs(sns);
					}
					state = State.LoginLock;
					break;
				case State.LoginLock:
					if(c == '1') {
						caramel.xlo.DisableLock();
					}
					state = State.Initial;
					break;
				case State.User:
					l = 0;
					state = State.UserErrorCode;
					break;
				case State.UserErrorCode:
					if(!parseInt(c, ref l)) {
						// Here the code always replaces the error, zero included, and sets the
						// domain to NOMAD.
						caramel._error = l;
						caramel._errorDomain = Caramel.Domain.NOMAD;
						caramel._errorDescription = string.Empty;
						caramel._errorMessage = string.Empty;
						ul = 0;
						state = State.UserNumber;
					}
					break;
				case State.UserNumber:
					if(!parseLong(c, ref ul)) {
						User user;
						// Zero means the current user. The User is appended first, and later
						// states edit it through the last slot.
						if(ul != 0) {
							user = caramel.UserWith((ulong)ul);
						}
						else {
							user = caramel.user;
						}
						Array.Resize(ref datas, datas.Length+1);
						datas[datas.Length-1] = user;
						l = 0;
						state = State.UserNickLength;
					}
					break;
				case State.UserNickLength:
					if(!parseInt(c, ref l)) {
						// A zero length skips the nick, leaving it unchanged and raising no
						// Changed.Nick.
						if(l != 0) {
							s = string.Empty;
							state = State.UserNick;
						}
						else {
							state = State.UserCommentLength;
						}
					}
					break;
				case State.UserNick:
					if(--l >= 0) {
						s += c;
					}
					else {
						((User)datas[datas.Length-1])._nick = s;
						caramel.AddFlavor("Changed.Nick");
						l = 0;
						state = State.UserCommentLength;
					}
					break;
				case State.UserCommentLength:
					if(!parseInt(c, ref l)) {
						if(l != 0) {
							s = string.Empty;
							state = State.UserComment;
						}
						else {
							state = State.UserPhoto;
						}
					}
					break;
				case State.UserComment:
					if(--l >= 0) {
						s += c;
					}
					else {
						((User)datas[datas.Length-1])._comment = s;
						caramel.AddFlavor("Changed.Comment");
						l = 0;
						state = State.UserPhoto;
					}
					break;
				case State.UserPhoto:
					// The photo is only a hex flag; a nonzero value raises Changed.Photo.
					if(!parseInt(c, ref l)) {
						if(l != 0) {
							caramel.AddFlavor("Changed.Photo");
						}
						s = string.Empty;
						state = State.UserGender;
					}
					break;
				case State.UserGender:
					if(!parseWord(c, ref s)) {
						if(s.Length > 0) {
							User u = (User)datas[datas.Length-1];
							// Only the first letter counts, and 't' means public; the flavor fires
							// only when the value actually changes.
							bool genderPublic = s[0] == 't';
							if(u._genderPublic != genderPublic) {
								u._genderPublic = genderPublic;
								caramel.AddFlavor("Changed.Gender");
							}
						}
						s = string.Empty;
						state = State.UserAge;
					}
					break;
				case State.UserAge:
					if(!parseWord(c, ref s)) {
						if(s.Length > 0) {
							User u = (User)datas[datas.Length-1];
							bool agePublic = s[0] == 't';
							if(u._agePublic != agePublic) {
								u._agePublic = agePublic;
								caramel.AddFlavor("Changed.Age");
							}
						}
						l = 0;
						state = State.UserFriend;
					}
					break;
				case State.UserFriend:
					if(!parseInt(c, ref l)) {
						if(l != 0) {
							caramel.AddFlavor("Changed.Friend");
							// With friend checking on and a lobby joined, the friend list is
							// requested again and Listing.Friend is marked for checking.
							if(controller._friendCheck && caramel.joinedLobby != null) {
								controller.XFriendList(0, 500);
								Flavor listingFriend = caramel.GetFlavor("Listing.Friend");
								if(listingFriend != null) {
									listingFriend["Check"] = true;
								}
							}
						}
						state = State.Initial;
					}
					break;
				case State.Promotion:
					// Slots: 0 ID, 1 flavor name, 2 image URL, 3 tooltip, 4 reward code.
					Array.Resize(ref datas, 5);
					l = 0;
					state = State.PromotionErrorCode;
					break;
				case State.PromotionErrorCode:
					if(!parseInt(c, ref l)) {
						if(l != 0) {
							// A nonzero error returns at once, without filling the slots.
							return datas;
						}
						l = 0;
						state = State.PromotionID;
					}
					break;
				case State.PromotionID:
					if(!parseInt(c, ref l)) {
						datas[0] = l;
						l = 0;
						state = State.PromotionImageType;
					}
					break;
				case State.PromotionImageType:
					if(!parseInt(c, ref l)) {
						// Type 1 picks the button flavor; any other value picks the banner.
						datas[1] = l == 1 ? "Promoting.Button" : "Promoting.Banner";
						l = 0;
						state = State.PromotionImageLength;
					}
					break;
				case State.PromotionImageLength:
					if(!parseInt(c, ref l)) {
						if(l != 0) {
							s = string.Empty;
							state = State.PromotionImage;
						}
						else {
							datas[2] = string.Empty;
							state = State.PromotionTooltipLength;
						}
					}
					break;
				case State.PromotionImage:
					if(--l >= 0) {
						s += c;
					}
					else {
						datas[2] = s;
						l = 0;
						state = State.PromotionTooltipLength;
					}
					break;
				case State.PromotionTooltipLength:
					if(!parseInt(c, ref l)) {
						if(l != 0) {
							s = string.Empty;
							state = State.PromotionTooltip;
						}
						else {
							datas[3] = string.Empty;
							state = State.PromotionRewardLength;
						}
					}
					break;
				case State.PromotionTooltip:
					if(--l >= 0) {
						s += c;
					}
					else {
						datas[3] = s;
						l = 0;
						state = State.PromotionRewardLength;
					}
					break;
				case State.PromotionRewardLength:
					if(!parseInt(c, ref l)) {
						// A zero reward length ends the record with the flavor named in slot 1.
						// Otherwise a reward code and a hex value follow, and Promoting.Reward is
						// raised with that name as Kind.
						if(l == 0) {
							caramel.AddFlavor((string)datas[1],
								"ID", datas[0], "URL", datas[2], "Tooltip", datas[3]);
							state = State.Initial;
						}
						else {
							s = string.Empty;
							state = State.PromotionReward;
						}
					}
					break;
				case State.PromotionReward:
					if(--l >= 0) {
						s += c;
					}
					else {
						datas[4] = s;
						l = 0;
						state = State.PromotionRewardValue;
					}
					break;
				case State.PromotionRewardValue:
					if(!parseInt(c, ref l)) {
						caramel.AddFlavor("Promoting.Reward",
							"ID", datas[0], "Kind", datas[1],
							"URL", datas[2], "Tooltip", datas[3],
							"Code", datas[datas.Length-1], "Value", l);
						state = State.Initial;
					}
					break;
			}
		}
		// A field cut off by the end of the string is dropped, e.g. a ticket whose closing
		// character never came.
		return datas;
	}

	// utils
	private static bool parseInt(char c, ref int value) {
		if('0' <= c && c <= '9') {
			value *= 16;
			value += c - '0';
			return true;
		}
		if('A' <= c && c <= 'F') {
			value *= 16;
			value += c - 'A' + 10;
			return true;
		}
		if('a' <= c && c <= 'f') {
			value *= 16;
			value += c - 'a' + 10;
			return true;
		}
		return false;
	}
	private static bool parseLong(char c, ref long value) {
		if('0' <= c && c <= '9') {
			value *= 16;
			value += c - '0';
			return true;
		}
		if('A' <= c && c <= 'F') {
			value *= 16;
			value += c - 'A' + 10;
			return true;
		}
		if('a' <= c && c <= 'f') {
			value *= 16;
			value += c - 'a' + 10;
			return true;
		}
		return false;
	}
	/// <summary>
	/// Letters and underscore only; a digit also ends a word.
	/// </summary>
	private static bool parseWord(char c, ref string value) {
		if(('A' <= c && c <= 'Z') || ('a' <= c && c<= 'z') || c == '_') {
			value += c;
			return true;
		}
		return false;
	}

	// data
	private enum State {
		Initial,
		Login,
		LoginError,
		LoginErrorCode,
		LoginTicketLength,
		LoginTicket,
		LoginDescriptionLength,
		LoginDescription,
		LoginServerLength,
		LoginServer,
		LoginLCSLength,
		LoginLCS,
		LoginPhotoLength,
		LoginPhoto,
		LoginSocial,
		LoginLock,
		User,
		UserErrorCode,
		UserNumber,
		UserNickLength,
		UserNick,
		UserCommentLength,
		UserComment,
		UserPhoto,
		UserGender,
		UserAge,
		UserFriend,
		Promotion,
		PromotionErrorCode,
		PromotionID,
		PromotionImageType,
		PromotionImageLength,
		PromotionImage,
		PromotionTooltipLength,
		PromotionTooltip,
		PromotionRewardLength,
		PromotionReward,
		PromotionRewardValue,
	}
}
