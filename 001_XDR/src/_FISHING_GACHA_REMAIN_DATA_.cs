/*
 * Serializes a map from int keys to _FISHING_GACHA_ITEM entries as a big-endian pair count
 * followed by key/value pairs. Each key is written as an int and each value as a nested message.
 * GetLength sums the same pieces Save writes. Load rebuilds the dictionary pair by pair, checking
 * the message ID first unless the sub-message flag is set.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using Serializer = XDR.Translator.Serializer;

public sealed class _FISHING_GACHA_REMAIN_DATA_
  : IMessage
{
  public const int nMsgID = 9238602;
  private bool  bSubMessageFlag;
  public System.Collections.Generic.Dictionary<int, _FISHING_GACHA_ITEM> mapGachaItem = new System.Collections.Generic.Dictionary<int, _FISHING_GACHA_ITEM>();

  // 생성자.
  public _FISHING_GACHA_REMAIN_DATA_ ()
  {
    bSubMessageFlag = false;
  }

  // 정보 획득
  public override int GetID () { return nMsgID; }
  public override string GetName () { return "_FISHING_GACHA_REMAIN_DATA_"; }

  // 길이.
  public override int GetLength ()
  {
    int nLength = 0;
    
    // 메시지 ID
    if (!bSubMessageFlag) nLength += Serializer.GetIntLength(nMsgID);
    {
      // A fixed 4 bytes for the pair count, written raw by Save.
      nLength += 4;
      foreach (KeyValuePair<int, _FISHING_GACHA_ITEM> pair in mapGachaItem)
      {
        // Each pair costs the key's int length plus the nested message length.
        nLength += Serializer.GetIntLength(pair.Key);
        nLength += Serializer.GetMessageLength(pair.Value);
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
      stream.Write(IPAddress.HostToNetworkOrder(mapGachaItem.Count));
      // Pairs go out in the dictionary's enumeration order; Load inserts them by their own keys,
      // so the order does not affect the result.
      foreach (KeyValuePair<int, _FISHING_GACHA_ITEM> pair in mapGachaItem)
      {
        Serializer.SaveInt(stream, pair.Key);
        Serializer.SaveMessage(stream, pair.Value);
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
      if (nMsgID != _FISHING_GACHA_REMAIN_DATA_.nMsgID) throw new XDRException("_FISHING_GACHA_REMAIN_DATA_.Load() - Invalid message identifier");
    }
    {
      // Clearing first means a reused instance ends up holding only the pairs from this stream.
      mapGachaItem.Clear();
      int nCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
      for (int i = 0; i < nCount; i++)
      {
        int nKey = Serializer.LoadInt(stream);
        _FISHING_GACHA_ITEM value = new _FISHING_GACHA_ITEM();
        Serializer.LoadMessage(stream, value);
        // Dictionary.Add throws ArgumentException if the stream repeats a key, leaving the map
        // partly filled.
        mapGachaItem.Add(nKey, value);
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
