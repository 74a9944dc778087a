// Stand-in for the game's server: mails between players, with attached items taken from the sender's bag.
using System;
using System.Collections.Generic;
using System.Linq;
using XDR;

namespace GameServer;

public partial class Game
{
	public class Mail { public long no, from, to; public int type; public string text, time; public bool opened; public Dictionary<int, _HSPMailAttachItemInfo> items = new Dictionary<int, _HSPMailAttachItemInfo>(); }
	readonly List<Mail> _mails = new List<Mail>();
	long _mailNo;

	static bool OfType(Mail m, int type) { return type == (int)_HSPMessageType.BOTH || m.type == type; }

	_HSPMail View(Mail m, long opponent)
	{
		Member o = Find(opponent);
		_HSPMail v = new _HSPMail { llMailNo = m.no, llOpponentMemberNo = opponent, strOpponentNick = o == null ? "" : o.nick, strTimeStamp = m.time };
		v.mailContent.strMessageContent = m.text;
		v.mailContent.bOpened = m.opened;
		v.mailContent.reserved = "";
		foreach (KeyValuePair<int, _HSPMailAttachItemInfo> i in m.items) v.mailContent.listItem[i.Key] = i.Value;
		return v;
	}

	void On(Ctx c, CYLERIX_LBBY_HSPSendMailToS m)
	{
		Mail mail = new Mail { no = ++_mailNo, from = c.p.no, to = m.llReceiverMemberNo, type = m.nMessageType, text = m.strMessageContent ?? "", time = DateTime.Now.ToString("yyyyMMddHHmmss") };
		// a mail with items counts against the day's send limit; over it, nothing leaves the bag
		if (m.vecSendItem.Count > 0 && MailLimits(c.p).nRemainSendPermit <= 0) m.vecSendItem.Clear();
		else if (m.vecSendItem.Count > 0 && Find(m.llReceiverMemberNo) != null) DailyOf(c.p).mailsSent++;
		foreach (_HSPSendItemInfo s in m.vecSendItem)
		{
			_FISHING_ITEM item = Item(c.p, s.llItemSeq);
			if (item == null || item.bLock || item.nEqipSlot != 0) continue;
			int count = Math.Min(Math.Max(1, s.nCount), Math.Max(1, item.nRemainCount));
			item.nRemainCount -= count;
			if (item.nRemainCount <= 0) c.p.items.Remove(item);
			mail.items[mail.items.Count + 1] = new _HSPMailAttachItemInfo { strItemId = item.llItemId.ToString(), nItemCount = count };
			c.push.Add(new CYLERIX_FISHING_SaleItemResultToC { strResult = "", llItemSeq = item.llItemSeq, nCount = count, nRemainCount = Math.Max(0, item.nRemainCount), llGameMoney = c.p.info.llGameMoney, dRefundMoney = item.dRefundPrice });
		}
		if (Find(m.llReceiverMemberNo) != null) _mails.Add(mail);
		c.push.Add(new CYLERIX_LBBY_HSPSendMailToC());
		c.push.Add(MailLimits(c.p));
	}

	void On(Ctx c, CYLERIX_LBBY_HSPGetNewMailCountToS m)
	{
		c.push.Add(new CYLERIX_LBBY_HSPGetNewMailCountToC { nCount = _mails.Count(x => x.to == c.p.no && !x.opened && OfType(x, m.nMessageType)) });
	}

	void On(Ctx c, CYLERIX_LBBY_HSPGetReceivedMailsByPageToS m)
	{
		List<Mail> list = _mails.Where(x => x.to == c.p.no && OfType(x, m.nMessageType)).Reverse().ToList();
		int size = Math.Max(1, m.nCount), page = Math.Max(1, m.nPageNo);
		CYLERIX_LBBY_HSPGetReceivedMailsByPageToC r = new CYLERIX_LBBY_HSPGetReceivedMailsByPageToC { nPageNo = page, isNextPage = list.Count > page * size };
		foreach (Mail mail in list.Skip((page - 1) * size).Take(size))
		{
			r.vecMail.Add(View(mail, mail.from));
			mail.opened = true;
		}
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_LBBY_HSPGetSentMailsByPageToS m)
	{
		List<Mail> list = _mails.Where(x => x.from == c.p.no && OfType(x, m.nMessageType)).Reverse().ToList();
		int size = Math.Max(1, m.nCount), page = Math.Max(1, m.nPageNo);
		CYLERIX_LBBY_HSPGetSentMailsByPageToC r = new CYLERIX_LBBY_HSPGetSentMailsByPageToC { nPageNo = page, isNextPage = list.Count > page * size };
		foreach (Mail mail in list.Skip((page - 1) * size).Take(size)) r.vecMail.Add(View(mail, mail.to));
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToS m)
	{
		CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC r = new CYLERIX_LBBY_HSPDeleteReceivedMailsForMsgSvrToC();
		foreach (long no in m.lstMailNo)
		{
			if (_mails.RemoveAll(x => x.no == no && x.to == c.p.no) > 0) r.lstSuccessMailNo.AddLast(no);
			else r.lstFailMailNo.AddLast(no);
		}
		c.push.Add(r);
	}

	// takes the attached items of a received mail into the bag (BuyItemResultToC carries them, as MailBoxScene reads it),
	// within the day's receive limit
	void On(Ctx c, CYLERIX_LBBY_HSPGetMailItemForMsgSvrToS m)
	{
		Mail mail = _mails.FirstOrDefault(x => x.no == m.llMailNo && x.to == c.p.no);
		CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC r = new CYLERIX_LBBY_HSPGetMailItemForMsgSvrToC();
		CYLERIX_FISHING_BuyItemResultToC give = new CYLERIX_FISHING_BuyItemResultToC { strResult = "" };
		foreach (int slot in m.nItemSlotNo)
		{
			_HSPMailAttachItemInfo a;
			if (mail == null || !mail.items.TryGetValue(slot, out a) || a.bUsed || MailLimits(c.p).nRemainRecvPermit <= 0) { r.failItemList.Add(slot); continue; }
			DailyOf(c.p).mailsTaken++;
			a.bUsed = true;
			long id = long.Parse(a.strItemId);
			_FISHING_ITEM_MAST im = ItemMast(id);
			_FISHING_ITEM item = new _FISHING_ITEM { llItemId = id, llItemSeq = ++c.p.seq, nTotCount = a.nItemCount, nRemainCount = a.nItemCount, nHp = im == null ? 0 : im.nHp, strMetaData = "" };
			c.p.items.AddLast(item);
			give.lstItemList.AddLast(item);
		}
		give.llGameMoney = c.p.info.llGameMoney;
		give.llCashMoney = c.p.info.llCashMoney;
		if (give.lstItemList.Count > 0) c.push.Add(give);
		c.push.Add(r);
		c.push.Add(MailLimits(c.p));
	}
}
