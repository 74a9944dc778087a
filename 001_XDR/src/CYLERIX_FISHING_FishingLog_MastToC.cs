/*
 * Serializes a fishing-log batch message: a version integer followed by a count-prefixed list of
 * _FISHING_FishingLog entries. GetLength, Save and Load walk the fields in the same order. In all
 * three, the sub-message flag decides whether the leading message ID is present, so both ends must
 * set it the same way before calling.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class CYLERIX_FISHING_FishingLog_MastToC
  : IMessage	// 낚시 로그 있는 것만 전체 다 내림
{
  public const int nMsgID = 69178874;
  private bool  bSubMessageFlag;
  public int nVersion;
  public System.Collections.Generic.List<_FISHING_FishingLog> vecData = new System.Collections.Generic.List<_FISHING_FishingLog>();

  // 생성자.
  public CYLERIX_FISHING_FishingLog_MastToC ()
  {
    // Defaults to a top-level message, so the ID is written and checked unless
    // SetSubMessageFlag(true) is called first.
    bSubMessageFlag = false;
  }

  // 정보 획득
  public override int GetID () { return nMsgID; }
  public override string GetName () { return "CYLERIX_FISHING_FishingLog_MastToC"; }

  // 길이.
  public override int GetLength ()
  {
    int nLength = 0;
    
    // 메시지 ID
    if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
    // 버전
    nLength += Serializer.GetIntLength(nVersion);
    {
      // Four bytes for the entry count, which Save writes directly as an int rather than through
      // Serializer.
      nLength += 4;
      foreach (_FISHING_FishingLog data in vecData)
      {
        nLength += Serializer.GetMessageLength(data);
      }
    }
    return nLength;
  }

  // 저장.
  public override void Save (BinaryWriter stream)
  {
    // 메시지 ID
    if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    // 버전
    Serializer.SaveInt(stream, nVersion);
    {
      // The count goes out in network byte order and must equal the entries that follow, since
      // Load reads exactly that many.
      stream.Write(IPAddress.HostToNetworkOrder(vecData.Count));
      foreach (_FISHING_FishingLog data in vecData)
      {
        Serializer.SaveMessage(stream, data);
      }
    }
  }

  // 로딩.
  public override void Load (BinaryReader stream)
  {
    // 메시지 ID
    if (!bSubMessageFlag)
    {
      int nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      // A wrong leading ID throws XDRException before any field is read.
      if (nMsgID != CYLERIX_FISHING_FishingLog_MastToC.nMsgID) throw new XDRException("CYLERIX_FISHING_FishingLog_MastToC.Load() - Invalid message identifier");
    }
    // 버전
    nVersion = Serializer.LoadInt(stream);
    {
      // Load replaces the list rather than appending to it, and a zero or negative count leaves it
      // empty.
      vecData.Clear();
      int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      for (int i = 0; i < nCount; i++)
      {
        _FISHING_FishingLog data = new _FISHING_FishingLog();
        Serializer.LoadMessage(stream, data);
        vecData.Add(data);
      }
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
