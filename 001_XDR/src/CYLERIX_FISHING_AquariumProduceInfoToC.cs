using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// Aquarium production status for one fish. The accumulated money is a double and the rate is a
/// float, so each costs that many bytes on the wire.
/// </summary>
public sealed class CYLERIX_FISHING_AquariumProduceInfoToC
  : IMessage
{
  public const int nMsgID = 97712746;
  private bool  bSubMessageFlag;
  public int nResult;
  public string strResult;
  public long llAquariumItemSeq; //물고기 시퀀스
  public double dStackedValue; //누적 게임머니
  /// <summary>
  /// Per the field note, the server sends this again when production changes. The client should
  /// treat it as the wait in seconds until the next update.
  /// </summary>
  public int nDelay; // 다음 번 동작까지 남은 시간 단위(초) : 생산량에 변화가 있을 경우, 샌드해줘야함
  public float fProduceValue;

  // 생성자.
  public CYLERIX_FISHING_AquariumProduceInfoToC ()
  {
    bSubMessageFlag = false;
  }

  // 정보 획득
  public override int GetID () { return nMsgID; }
  public override string GetName () { return "CYLERIX_FISHING_AquariumProduceInfoToC"; }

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
    // 누적 게임머니
    nLength += Serializer.GetDoubleLength(dStackedValue);
    // 다음 번 동작까지 남은 시간 단위(초) : 생산량에 변화가 있을 경우, 샌드해줘야함
    nLength += Serializer.GetIntLength(nDelay);
    // The produce value comes last and has no comment. Its position after nDelay must match the
    // server layout.
    nLength += Serializer.GetFloatLength(fProduceValue);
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
    // 누적 게임머니
    Serializer.SaveDouble(stream, dStackedValue);
    // 다음 번 동작까지 남은 시간 단위(초) : 생산량에 변화가 있을 경우, 샌드해줘야함
    Serializer.SaveInt(stream, nDelay);
    Serializer.SaveFloat(stream, fProduceValue);
  }

  // 로딩.
  public override void Load (BinaryReader stream)
  {
    // 메시지 ID
    if (!bSubMessageFlag)
    {
      int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != CYLERIX_FISHING_AquariumProduceInfoToC.nMsgID) throw new XDRException("CYLERIX_FISHING_AquariumProduceInfoToC.Load() - Invalid message identifier");
    }
    // 결과	성공 시 0아님 실패 시 에러 코드
    nResult = Serializer.LoadInt(stream);
    // 결과 문자열	실패 시 에러 코드. 성공/실패와 관계없이 항상 유효함.
    strResult = Serializer.LoadString(stream, "utf-8");
    // 물고기 시퀀스
    llAquariumItemSeq = Serializer.LoadLong(stream);
    // 누적 게임머니
    dStackedValue = Serializer.LoadDouble(stream);
    // 다음 번 동작까지 남은 시간 단위(초) : 생산량에 변화가 있을 경우, 샌드해줘야함
    nDelay = Serializer.LoadInt(stream);
    fProduceValue = Serializer.LoadFloat(stream);
  }

  // 서브 메시지 플래그 설정.
  public override void SetSubMessageFlag (bool bSubMessageFlag)
  {
    this.bSubMessageFlag = bSubMessageFlag;
  }

  // 서브 메시지 플래그 획득.
  public override bool GetSubMessageFlag () { return bSubMessageFlag; }
}
