/*
 * Serializes a result code and text, a member number, a boolean flag, a nested _FISHING_UserInfo,
 * a counted list of _FISHING_ITEM records, a nested _ONEDAY_GOODS, a nickname and a maximum
 * aquarium count. The nested records and the list sit between scalar fields, so the positions of
 * userNick and nMaxAquariumCount depend on how many bytes the records before them take. GetLength,
 * Save and Load keep one order, and the list is encoded as a four-byte count followed by each
 * item.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using System.Collections.Generic;
using XDR.Translator;
public sealed class CYLERIX_FISHING_VisitFriendToC : XDR.IMessage
{
	public const int nMsgID = 20766762;
	private bool bSubMessageFlag;
	public int nResult;
	public string strResult;
	public long llMemberNo;
	public bool bIsSetCharacter;
	/// <summary>
	/// userInfo and onedayGoods are created here, and Load fills them in place, so both exist
	/// before any load and both can be measured and saved with default values.
	/// </summary>
	public _FISHING_UserInfo userInfo = new _FISHING_UserInfo();
	public LinkedList<_FISHING_ITEM> lstItemList = new LinkedList<_FISHING_ITEM>();
	public _ONEDAY_GOODS onedayGoods = new _ONEDAY_GOODS();
	public string userNick;
	public int nMaxAquariumCount;
	public CYLERIX_FISHING_VisitFriendToC()
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return 20766762;
	}
	public override string GetName()
	{
		return "CYLERIX_FISHING_VisitFriendToC";
	}
	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(20766762);
		}
		num += Serializer.GetIntLength(this.nResult);
		num += Serializer.GetStringLength(this.strResult, "utf-8");
		num += Serializer.GetLongLength(this.llMemberNo);
		num += Serializer.GetBooleanLength(this.bIsSetCharacter);
		num += Serializer.GetMessageLength(this.userInfo);
		// Accounts for the item count, which Save writes with stream.Write(int) as four bytes. It
		// is present even for an empty list.
		num += 4;
		foreach (IMessage current in this.lstItemList)
		{
			num += Serializer.GetMessageLength(current);
		}
		num += Serializer.GetMessageLength(this.onedayGoods);
		num += Serializer.GetStringLength(this.userNick, "utf-8");
		return num + Serializer.GetIntLength(this.nMaxAquariumCount);
	}
	public override void Save(BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(20766762));
		}
		Serializer.SaveInt(stream, this.nResult);
		Serializer.SaveString(stream, this.strResult, "utf-8");
		Serializer.SaveLong(stream, this.llMemberNo);
		Serializer.SaveBoolean(stream, this.bIsSetCharacter);
		Serializer.SaveMessage(stream, this.userInfo);
		// The count goes before the items so that Load knows how many _FISHING_ITEM records to
		// read before it moves on to onedayGoods.
		stream.Write(IPAddress.HostToNetworkOrder(this.lstItemList.Count));
		foreach (IMessage current in this.lstItemList)
		{
			Serializer.SaveMessage(stream, current);
		}
		Serializer.SaveMessage(stream, this.onedayGoods);
		Serializer.SaveString(stream, this.userNick, "utf-8");
		Serializer.SaveInt(stream, this.nMaxAquariumCount);
	}
	public override void Load(BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 20766762)
			{
				throw new XDRException("CYLERIX_FISHING_VisitFriendToC.Load() - Invalid message identifier");
			}
		}
		this.nResult = Serializer.LoadInt(stream);
		this.strResult = Serializer.LoadString(stream, "utf-8");
		this.llMemberNo = Serializer.LoadLong(stream);
		this.bIsSetCharacter = Serializer.LoadBoolean(stream);
		Serializer.LoadMessage(stream, this.userInfo);
		// Clears before reading so the list holds only this stream's items. Each pass of the loop
		// allocates a new _FISHING_ITEM, so no item object is shared with an earlier load.
		this.lstItemList.Clear();
		// With a count of zero or below, no items are read and the next bytes go straight to
		// onedayGoods.
		int num2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			_FISHING_ITEM item = new _FISHING_ITEM();
			Serializer.LoadMessage(stream, item);
			this.lstItemList.AddLast(item);
		}
		Serializer.LoadMessage(stream, this.onedayGoods);
		this.userNick = Serializer.LoadString(stream, "utf-8");
		this.nMaxAquariumCount = Serializer.LoadInt(stream);
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
