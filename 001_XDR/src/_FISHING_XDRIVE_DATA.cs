/*
 * Aggregates four scalar fields and seven nested messages into one record. The stream carries an
 * optional identifier and then the scalars, followed by each nested message through the Serializer
 * message helpers. GetLength, Save and Load visit the nested messages in one fixed order, from
 * userRat to fishingLogByFisheryId. Load fills the instances already held in the fields rather
 * than creating new ones. A nested message's size therefore depends on its own contents, such as
 * the map inside aquariumInfo.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class _FISHING_XDRIVE_DATA : IMessage
{
	public const int nMsgID = 36829882;
	private bool bSubMessageFlag;
	public long llMemberNo;
	public int nCharIdx;
	public long llGameMoney;
	public long llCashMoney;
	/// <summary>
	/// The nested fields are created at construction, so Save, GetLength and Load receive an
	/// instance for each nested slot on a freshly built object.
	/// </summary>
	public _FISHING_UserRat userRat = new _FISHING_UserRat();
	public _FISHING_AQUARIUM_INFO_LIST aquariumInfo = new _FISHING_AQUARIUM_INFO_LIST();
	public _FISHING_QUEST_ONEDAY_ qusetOneday = new _FISHING_QUEST_ONEDAY_();
	public _FIHSING_QUEST_MAIN_ questMain = new _FIHSING_QUEST_MAIN_();
	public _FISHING_VisitFriendInfo visitFriendInfo = new _FISHING_VisitFriendInfo();
	public _FISHING_RevertCastingInfo revertCastingInfo = new _FISHING_RevertCastingInfo();
	public CYLERIX_FISHING_FishingLog_By_FisheryPointToC fishingLogByFisheryId = new CYLERIX_FISHING_FishingLog_By_FisheryPointToC();
	public _FISHING_XDRIVE_DATA()
	{
		bSubMessageFlag = false;
	}
	public override int GetID()
	{
		return nMsgID;
	}
	public override string GetName()
	{
		return "_FISHING_XDRIVE_DATA";
	}
	public override int GetLength()
	{
		int nLength = 0;
		if( !bSubMessageFlag ) nLength += Serializer.GetIntLength(nMsgID);
		nLength += Serializer.GetLongLength(llMemberNo);
		nLength += Serializer.GetIntLength(nCharIdx);
		nLength += Serializer.GetLongLength(llGameMoney);
		nLength += Serializer.GetLongLength(llCashMoney);
		// Nested sizes come from Serializer.GetMessageLength. Those for aquariumInfo and the other
		// collection types grow with their contents.
		nLength += Serializer.GetMessageLength(userRat);
		nLength += Serializer.GetMessageLength(aquariumInfo);
		nLength += Serializer.GetMessageLength(qusetOneday);
		nLength += Serializer.GetMessageLength(questMain);
		nLength += Serializer.GetMessageLength(visitFriendInfo);
		nLength += Serializer.GetMessageLength(revertCastingInfo);
		nLength += Serializer.GetMessageLength(fishingLogByFisheryId);
		return nLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag ) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		Serializer.SaveLong( stream, llMemberNo );
		Serializer.SaveInt( stream, nCharIdx );
		Serializer.SaveLong( stream, llGameMoney );
		Serializer.SaveLong( stream, llCashMoney );
		// Nested messages follow the four scalars in this exact sequence, which Load and GetLength
		// repeat.
		Serializer.SaveMessage( stream, userRat );
		Serializer.SaveMessage( stream, aquariumInfo );
		Serializer.SaveMessage( stream, qusetOneday );
		Serializer.SaveMessage( stream, questMain );
		Serializer.SaveMessage( stream, visitFriendInfo );
		Serializer.SaveMessage( stream, revertCastingInfo );
		Serializer.SaveMessage( stream, fishingLogByFisheryId );
	}
	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			Int32 nMessageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A wrong identifier throws before any scalar or nested field is changed.
			if( nMsgID != nMessageID ) throw new XDRException("_FISHING_XDRIVE_DATA.Load() - Invalid message identifier");
		}
		llMemberNo = Serializer.LoadLong( stream );
		nCharIdx = Serializer.LoadInt( stream );
		llGameMoney = Serializer.LoadLong( stream );
		llCashMoney = Serializer.LoadLong( stream );
		// This passes the existing userRat object, so a reference held elsewhere sees the loaded
		// values.
		Serializer.LoadMessage( stream, userRat );
		// Loading here runs _FISHING_AQUARIUM_INFO_LIST.Load through Serializer, which clears and
		// rebuilds that map.
		Serializer.LoadMessage( stream, aquariumInfo );
		Serializer.LoadMessage( stream, qusetOneday );
		Serializer.LoadMessage( stream, questMain );
		Serializer.LoadMessage( stream, visitFriendInfo );
		Serializer.LoadMessage( stream, revertCastingInfo );
		Serializer.LoadMessage( stream, fishingLogByFisheryId );
	}
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
};
