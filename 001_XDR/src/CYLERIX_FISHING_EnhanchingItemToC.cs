using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// Server reply to an item upgrade. GetLength, Save and Load must walk the fields in the same
/// order, or the byte count and the stream stop matching.
/// </summary>
public sealed class CYLERIX_FISHING_EnhanchingItemToC
  : IMessage  // 아이템 강화 응답 메시지.
{
  public const int nMsgID = 84430858;
  private bool  bSubMessageFlag;
  public int nResult;
  public string strResult;
  public System.Collections.Generic.LinkedList<_FISHING_ITEM> lstItem = new System.Collections.Generic.LinkedList<_FISHING_ITEM>();
  public long llRevertPriceGameMoney;
  public long llRevertPriceCashMoney;

  // 생성자.
  public CYLERIX_FISHING_EnhanchingItemToC ()
  {
    bSubMessageFlag = false;
  }

  // 정보 획득
  public override int GetID () { return nMsgID; }
  public override string GetName () { return "CYLERIX_FISHING_EnhanchingItemToC"; }

  // 길이.
  public override int GetLength ()
  {
    int nLength = 0;
    
    // 메시지 ID
    if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
    // 결과	성공 시 0아님 실패 시 에러 코드
    nLength += Serializer.GetIntLength(nResult);
    // 결과 문자열	실패 시 에러 코드. 성공/실패와 관계없이 항상 유효함.
    nLength += Serializer.GetStringLength(strResult, "utf-8");
    // 강화 완료된 아이템 리스트
    nLength += 4;
    // The 4 added above is the item count written before the list. Each item then adds its own
    // encoded length, so an empty list still takes 4 bytes.
    foreach (_FISHING_ITEM item in lstItem)
    {
      nLength += Serializer.GetMessageLength(item);
    }
    // 강화해제 비용(게임머니)
    nLength += Serializer.GetLongLength(llRevertPriceGameMoney);
    // 강화해제 비용(캐시)
    nLength += Serializer.GetLongLength(llRevertPriceCashMoney);
    
    return nLength;
  }

  // 저장.
  public override void Save (BinaryWriter stream)
  {
    // 메시지 ID
    if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    // 결과	성공 시 0아님 실패 시 에러 코드
    Serializer.SaveInt(stream, nResult);
    // 결과 문자열	실패 시 에러 코드. 성공/실패와 관계없이 항상 유효함.
    Serializer.SaveString(stream, strResult, "utf-8");
    // 강화 완료된 아이템 리스트
    stream.Write(IPAddress.HostToNetworkOrder(lstItem.Count));

    // The count is written before the items, and Load reads exactly that many. Changing the list
    // during Save would make the count and the items disagree.
    foreach (_FISHING_ITEM item in lstItem)
    {
      Serializer.SaveMessage(stream, item);
    }
    // 강화해제 비용(게임머니)
    Serializer.SaveLong(stream, llRevertPriceGameMoney);
    // 강화해제 비용(캐시)
    Serializer.SaveLong(stream, llRevertPriceCashMoney);
  }

  // 로딩.
  public override void Load (BinaryReader stream)
  {
    // 메시지 ID
    if (!bSubMessageFlag)
    {
      int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != CYLERIX_FISHING_EnhanchingItemToC.nMsgID) throw new XDRException("CYLERIX_FISHING_EnhanchingItemToC.Load() - Invalid message identifier");
    }
    // 결과	성공 시 0아님 실패 시 에러 코드
    nResult = Serializer.LoadInt(stream);
    // 결과 문자열	실패 시 에러 코드. 성공/실패와 관계없이 항상 유효함.
    strResult = Serializer.LoadString(stream, "utf-8");
    // 강화 완료된 아이템 리스트
    lstItem.Clear();
    // The count comes from the stream unchecked. A zero or negative value leaves the list empty,
    // and the two prices are still read after it.
    int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
    for (int i = 0; i < nCount; i++)
    {
      _FISHING_ITEM item = new _FISHING_ITEM();
      Serializer.LoadMessage(stream, item);
      // AddLast keeps the items in the order they were received.
      lstItem.AddLast(item);
    }
    // 강화해제 비용(게임머니)
    llRevertPriceGameMoney = Serializer.LoadLong(stream);
    // 강화해제 비용(캐시)
    llRevertPriceCashMoney = Serializer.LoadLong(stream);
  }

  // 서브 메시지 플래그 설정.
  public override void SetSubMessageFlag (bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  // 서브 메시지 플래그 획득.
  public override bool GetSubMessageFlag () { return bSubMessageFlag; }
}
