using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// Reply to buying an aquarium fish. Unlike the file's field order, the cash amount goes on the
/// wire before the fish info, and the two must stay in that order.
/// </summary>
public sealed class CYLERIX_FISHING_BuyAquariumFishToC
  : IMessage
{
  public const int nMsgID = 14110170;
  private bool  bSubMessageFlag;
  public int nResult;
  public string strResult;
  public long llAquariumItemSeq; //나의 번식 현황에서 차지하고 있는 시퀀스
  /// <summary>
  /// Created with the object, so Save and GetLength never get a null here, and Load fills it in
  /// place.
  /// </summary>
  public _CatchedFishInfo fishingLogInfo = new _CatchedFishInfo(); //구매에 성공한 물고기의 정보
  public long llCashMoney; //구매에 성공했다면 먹었을 돈(결제 시점에 결정되기 때문에)

  public int nClearCollectionId;  //해당 냉동어 구매를 통해 클리어한 물고기 수집(-채우기) 퀘스트 id.
  public long llFishSeq; // 남은 물고기 : 0

  // 생성자.
  public CYLERIX_FISHING_BuyAquariumFishToC ()
  {
    bSubMessageFlag = false;
  }

  // 정보 획득
  public override int GetID () { return nMsgID; }
  public override string GetName () { return "CYLERIX_FISHING_BuyAquariumFishToC"; }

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
    // 나의 번식 현황에서 차지하고 있는 시퀀스
    nLength += Serializer.GetLongLength(llAquariumItemSeq);
    // The cash is placed before the nested message. GetLength, Save and Load all follow that
    // order.
    nLength += Serializer.GetLongLength(llCashMoney);
    nLength += Serializer.GetMessageLength(fishingLogInfo);
    {
      // These two fields are part of the same fixed sequence. The braces only group them and
      // change nothing on the wire.
      nLength += Serializer.GetIntLength(nClearCollectionId);
      nLength += Serializer.GetLongLength(llFishSeq);
    }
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
    // 나의 번식 현황에서 차지하고 있는 시퀀스
    Serializer.SaveLong(stream, llAquariumItemSeq);
    Serializer.SaveLong(stream, llCashMoney);
    Serializer.SaveMessage(stream, fishingLogInfo);
    {
      Serializer.SaveInt(stream, nClearCollectionId);
      Serializer.SaveLong(stream, llFishSeq);
    }
  }

  // 로딩.
  public override void Load (BinaryReader stream)
  {
    // 메시지 ID
    if (!bSubMessageFlag)
    {
      int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != CYLERIX_FISHING_BuyAquariumFishToC.nMsgID) throw new XDRException("CYLERIX_FISHING_BuyAquariumFishToC.Load() - Invalid message identifier");
    }
    // 결과	성공 시 0아님 실패 시 에러 코드
    nResult = Serializer.LoadInt(stream);
    // 결과 문자열	실패 시 에러 코드. 성공/실패와 관계없이 항상 유효함.
    strResult = Serializer.LoadString(stream, "utf-8");
    // 나의 번식 현황에서 차지하고 있는 시퀀스
    llAquariumItemSeq = Serializer.LoadLong(stream);
    llCashMoney = Serializer.LoadLong(stream);
    Serializer.LoadMessage(stream, fishingLogInfo);
    {
      nClearCollectionId = Serializer.LoadInt(stream);
      llFishSeq = Serializer.LoadLong(stream);
    }
  }

  // 서브 메시지 플래그 설정.
  public override void SetSubMessageFlag (bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  // 서브 메시지 플래그 획득.
  public override bool GetSubMessageFlag () { return bSubMessageFlag; }
}
