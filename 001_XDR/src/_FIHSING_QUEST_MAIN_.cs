/*
 * Serializes a single list of _FISHING_QuestProgressInfoGroupbyFisheryPoint entries as a four-byte
 * big-endian count followed by each entry written through Serializer. There are no other fields,
 * so with the sub-message flag set the whole encoding is the count plus the entries. Otherwise the
 * message ID comes first and Load checks it.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class _FIHSING_QUEST_MAIN_
  : IMessage
{
  public const int nMsgID = 57240010;
  private bool  bSubMessageFlag;
  public System.Collections.Generic.List<_FISHING_QuestProgressInfoGroupbyFisheryPoint> _vecMainQuestProgressInfo = new System.Collections.Generic.List<_FISHING_QuestProgressInfoGroupbyFisheryPoint>();

  // 생성자.
  public _FIHSING_QUEST_MAIN_ ()
  {
    bSubMessageFlag = false;
  }

  // 정보 획득
  public override int GetID () { return nMsgID; }
  public override string GetName () { return "_FIHSING_QUEST_MAIN_"; }

  // 길이.
  public override int GetLength ()
  {
    int nLength = 0;
    
    // 메시지 ID
    if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
    {
      // For example, with the flag set and an empty list, GetLength returns 4, matching the single
      // count that Save writes.
      nLength += 4;
      foreach (_FISHING_QuestProgressInfoGroupbyFisheryPoint msg in _vecMainQuestProgressInfo)
      {
        nLength += Serializer.GetMessageLength(msg);
      }
    }
    return nLength;
  }

  // 저장.
  public override void Save (BinaryWriter stream)
  {
    // 메시지 ID
    if (!bSubMessageFlag) stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
    {
      // Save must emit exactly the bytes GetLength predicts, so the count and the per-entry loop
      // mirror the length calculation.
      stream.Write(IPAddress.HostToNetworkOrder(_vecMainQuestProgressInfo.Count));
      foreach (_FISHING_QuestProgressInfoGroupbyFisheryPoint msg in _vecMainQuestProgressInfo)
      {
        Serializer.SaveMessage(stream, msg);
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
      // A different leading ID throws XDRException and leaves the list untouched, because clearing
      // happens only after this check.
      if (nMsgID != _FIHSING_QUEST_MAIN_.nMsgID) throw new XDRException("_FIHSING_QUEST_MAIN_.Load() - Invalid message identifier");
    }
    {
      // Entries are rebuilt as new objects on every Load, and earlier contents are discarded.
      _vecMainQuestProgressInfo.Clear();
      int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      for (int i = 0; i < nCount; i++)
      {
        _FISHING_QuestProgressInfoGroupbyFisheryPoint msg = new _FISHING_QuestProgressInfoGroupbyFisheryPoint();
        Serializer.LoadMessage(stream, msg);
        _vecMainQuestProgressInfo.Add(msg);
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
