using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// Reply to collecting a fish's stored earnings. It holds both the amount gained and the new
/// balance, so the client can set the balance directly instead of adding to it.
/// </summary>
public sealed class CYLERIX_FISHING_GetAquariumStackedPointToC
  : IMessage
{
  public const int nMsgID = 145688314;
  private bool  bSubMessageFlag;
  public int nResult;
  public string strResult;
  public long llAquariumItemSeq;  //물고기 시퀀스
  public long llGetGameMoney;     //획득한 돈
  public long llGameMoney;        //뷰어가 가지고 있는 돈(클라가 이걸 보고, 가지고 있는 돈 변화시킬 수 있으니)

  // 생성자.
  public CYLERIX_FISHING_GetAquariumStackedPointToC ()
  {
    bSubMessageFlag = false;
  }

  // 정보 획득
  public override int GetID () { return nMsgID; }
  public override string GetName () { return "CYLERIX_FISHING_GetAquariumStackedPointToC"; }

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
    // 물고기 시퀀스
    nLength += Serializer.GetLongLength(llAquariumItemSeq);
    // The gained amount is written before the total money, and both are 64-bit longs.
    nLength += Serializer.GetLongLength(llGetGameMoney);
    nLength += Serializer.GetLongLength(llGameMoney);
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
    // 물고기 시퀀스
    Serializer.SaveLong(stream, llAquariumItemSeq);
    Serializer.SaveLong(stream, llGetGameMoney);
    Serializer.SaveLong(stream, llGameMoney);
  }

  // 로딩.
  public override void Load (BinaryReader stream)
  {
    // 메시지 ID
    if (!bSubMessageFlag)
    {
      int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != CYLERIX_FISHING_GetAquariumStackedPointToC.nMsgID) throw new XDRException("CYLERIX_FISHING_GetAquariumStackedPointToC.Load() - Invalid message identifier");
    }
    // 결과	성공 시 0아님 실패 시 에러 코드
    nResult = Serializer.LoadInt(stream);
    // 결과 문자열	실패 시 에러 코드. 성공/실패와 관계없이 항상 유효함.
    strResult = Serializer.LoadString(stream, "utf-8");
    // 물고기 시퀀스
    llAquariumItemSeq = Serializer.LoadLong(stream);
    // The balance is read last. Replacing the local total with it avoids drift when the same gain
    // is applied twice.
    llGetGameMoney = Serializer.LoadLong(stream);
    llGameMoney = Serializer.LoadLong(stream);
  }

  // 서브 메시지 플래그 설정.
  public override void SetSubMessageFlag (bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  // 서브 메시지 플래그 획득.
  public override bool GetSubMessageFlag () { return bSubMessageFlag; }
}
