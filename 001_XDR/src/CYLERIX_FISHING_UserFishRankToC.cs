using System.IO;
using System.Net;
using XDR;
using Serializer = XDR.Translator.Serializer;

/// <summary>
/// Rank reply for one player and one fish type. There are no lists, so the length is the sum of
/// each field's size plus the ID unless this is a sub-message.
/// </summary>
public sealed class CYLERIX_FISHING_UserFishRankToC
  : IMessage
{
  public const int nMsgID = 263797434;
  private bool  bSubMessageFlag;
  public int nResult;
  public string strResult;
  public int nFishType;
  public long llMemberNo;
  public string strUserNick;
  /// <summary>
  /// The size is a float. Changing its type here without changing the server breaks every field
  /// read after it.
  /// </summary>
  public float fFishSize;
  public int nGender;
  public int nRank;

  // 생성자.
  public CYLERIX_FISHING_UserFishRankToC ()
  {
    bSubMessageFlag = false;
  }

  // 정보 획득
  public override int GetID () { return nMsgID; }
  public override string GetName () { return "CYLERIX_FISHING_UserFishRankToC"; }

  // 길이.
  public override int GetLength ()
  {
    int nLength = 0;
    
    // 메시지 ID
    if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
    // 결과  성공 시 0아님 실패 시 에러 코드
    nLength += Serializer.GetIntLength(nResult);
    // 결과 문자열  실패 시 에러 코드. 성공/실패와 관계없이 항상 유효함.
    nLength += Serializer.GetStringLength(strResult, "utf-8");
    // 어종
    nLength += Serializer.GetIntLength(nFishType);
    // 해당 캐릭터의 유저 뱅크번호
    nLength += Serializer.GetLongLength(llMemberNo);
    // 해당 캐릭터의 닉네임
    nLength += Serializer.GetStringLength(strUserNick, "utf-8");
    // 잡은 물고기의 크기
    nLength += Serializer.GetFloatLength(fFishSize);
    // 남/여
    nLength += Serializer.GetIntLength(nGender);
    // 나의 순위
    nLength += Serializer.GetIntLength(nRank);
    return nLength;
  }

  // 저장.
  public override void Save (BinaryWriter stream)
  {
    // 메시지 ID
    if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    // 결과  성공 시 0아님 실패 시 에러 코드
    Serializer.SaveInt(stream, nResult);
    // 결과 문자열  실패 시 에러 코드. 성공/실패와 관계없이 항상 유효함.
    Serializer.SaveString(stream, strResult, "utf-8");
    // 어종
    Serializer.SaveInt(stream, nFishType);
    // 해당 캐릭터의 유저 뱅크번호
    Serializer.SaveLong(stream, llMemberNo);
    // 해당 캐릭터의 닉네임
    Serializer.SaveString(stream, strUserNick, "utf-8");
    // 잡은 물고기의 크기
    Serializer.SaveFloat(stream, fFishSize);
    // 남/여
    Serializer.SaveInt(stream, nGender);
    // 나의 순위
    Serializer.SaveInt(stream, nRank);
  }

  // 로딩.
  public override void Load (BinaryReader stream)
  {
    // 메시지 ID
    if (!bSubMessageFlag)
    {
      // Outside sub-message mode, the first four bytes must equal this class's ID or Load throws
      // before any field is touched.
      int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      if (nMsgID != CYLERIX_FISHING_UserFishRankToC.nMsgID) throw new XDRException("CYLERIX_FISHING_UserFishRankToC.Load() - Invalid message identifier");
    }
    // 결과  성공 시 0아님 실패 시 에러 코드
    nResult = Serializer.LoadInt(stream);
    // 결과 문자열  실패 시 에러 코드. 성공/실패와 관계없이 항상 유효함.
    strResult = Serializer.LoadString(stream, "utf-8");
    // 어종
    nFishType = Serializer.LoadInt(stream);
    // 해당 캐릭터의 유저 뱅크번호
    llMemberNo = Serializer.LoadLong(stream);
    // 해당 캐릭터의 닉네임
    strUserNick = Serializer.LoadString(stream, "utf-8");
    // 잡은 물고기의 크기
    fFishSize = Serializer.LoadFloat(stream);
    // 남/여
    nGender = Serializer.LoadInt(stream);
    // 나의 순위
    nRank = Serializer.LoadInt(stream);
  }

  // 서브 메시지 플래그 설정.
  public override void SetSubMessageFlag (bool bSubMessageFlag)
  {
    // With the flag set, the ID is left out of GetLength, Save and Load, so it must be set the
    // same way on both ends of an embedded message.
    this.bSubMessageFlag = bSubMessageFlag;
  }

  // 서브 메시지 플래그 획득.
  public override bool GetSubMessageFlag () { return bSubMessageFlag; }
}
