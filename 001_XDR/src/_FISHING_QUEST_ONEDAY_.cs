/*
 * Serializes a list of _FISHING_QuestProgressInfo entries as a big-endian count followed by each
 * entry as a nested message. The optional leading message ID is controlled by the sub-message
 * flag. GetLength must total exactly what Save writes, and Load reads the fields back in the same
 * order.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class _FISHING_QUEST_ONEDAY_
  : IMessage
{
  public const int nMsgID = 114043146;
  private bool  bSubMessageFlag;
  public System.Collections.Generic.List<_FISHING_QuestProgressInfo> _vecOnedayQuestProgressInfo = new System.Collections.Generic.List<_FISHING_QuestProgressInfo>();

  // 생성자.
  public _FISHING_QUEST_ONEDAY_ ()
  {
    bSubMessageFlag = false;
  }

  // 정보 획득
  public override int GetID () { return nMsgID; }
  public override string GetName () { return "_FISHING_QUEST_ONEDAY_"; }

  // 길이.
  public override int GetLength ()
  {
    int nLength = 0;
    
    // 메시지 ID
    if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
    {
      // Four bytes for the count that Save writes as a raw int.
      nLength += 4;
      foreach (_FISHING_QuestProgressInfo msg in _vecOnedayQuestProgressInfo)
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
      // The count is converted to network order here, and Load converts it back with
      // NetworkToHostOrder.
      stream.Write(IPAddress.HostToNetworkOrder(_vecOnedayQuestProgressInfo.Count));
      foreach (_FISHING_QuestProgressInfo msg in _vecOnedayQuestProgressInfo)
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
      // Reading a stream meant for another message type fails here with XDRException.
      if (nMsgID != _FISHING_QUEST_ONEDAY_.nMsgID) throw new XDRException("_FISHING_QUEST_ONEDAY_.Load() - Invalid message identifier");
    }
    {
      // The list is cleared before reading, so Load always replaces earlier entries; a count of
      // zero or less yields an empty list.
      _vecOnedayQuestProgressInfo.Clear();
      int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      for (int i = 0; i < nCount; i++)
      {
        _FISHING_QuestProgressInfo msg = new _FISHING_QuestProgressInfo();
        Serializer.LoadMessage(stream, msg);
        _vecOnedayQuestProgressInfo.Add(msg);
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
