/*
 * Serializes a list of _FISHING_QuestPrgressInfoGroupbySubQuestGroup entries, prefixed by a
 * four-byte big-endian count. When the sub-message flag is false, the message ID comes first and
 * Load checks it. The three methods share one field order, so a change to one must be mirrored in
 * the other two.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class _FISHING_QUEST_SUB_
  : IMessage
{
  public const int nMsgID = 178723946;
  private bool  bSubMessageFlag;
  public System.Collections.Generic.List<_FISHING_QuestPrgressInfoGroupbySubQuestGroup> _vecSubQuestProgressInfo = new System.Collections.Generic.List<_FISHING_QuestPrgressInfoGroupbySubQuestGroup>();

  // 생성자.
  public _FISHING_QUEST_SUB_ ()
  {
    bSubMessageFlag = false;
  }

  // 정보 획득
  public override int GetID () { return nMsgID; }
  public override string GetName () { return "_FISHING_QUEST_SUB_"; }

  // 길이.
  public override int GetLength ()
  {
    int nLength = 0;
    
    // 메시지 ID
    if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
    {
      // For example, with the flag set and two entries of 12 bytes each, the total is 4 + 24 = 28.
      nLength += 4;
      foreach (_FISHING_QuestPrgressInfoGroupbySubQuestGroup msg in _vecSubQuestProgressInfo)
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
      // The written count tells Load how many nested messages to read, so it must match the loop
      // below.
      stream.Write(IPAddress.HostToNetworkOrder(_vecSubQuestProgressInfo.Count));
      foreach (_FISHING_QuestPrgressInfoGroupbySubQuestGroup msg in _vecSubQuestProgressInfo)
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
      // An unexpected ID throws XDRException before the list is touched.
      if (nMsgID != _FISHING_QUEST_SUB_.nMsgID) throw new XDRException("_FISHING_QUEST_SUB_.Load() - Invalid message identifier");
    }
    {
      // Existing entries are dropped so that repeated loads do not accumulate entries.
      _vecSubQuestProgressInfo.Clear();
      int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      for (int i = 0; i < nCount; i++)
      {
        // Each entry is created fresh and filled by Serializer.LoadMessage before being appended,
        // preserving stream order.
        _FISHING_QuestPrgressInfoGroupbySubQuestGroup msg = new _FISHING_QuestPrgressInfoGroupbySubQuestGroup();
        Serializer.LoadMessage(stream, msg);
        _vecSubQuestProgressInfo.Add(msg);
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
