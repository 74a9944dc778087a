/*
 * Converts one quest definition to and from a binary stream. It carries integer ids, a level, a
 * list of NPC integers, title, description, goal and result text, a goal count, a list of goal
 * target ids plus three single goal target ids, reward gold, experience and item data, an index, a
 * pop-up message string, and a list of reward item ids. Scalar fields and the three lists are
 * mixed in one fixed sequence that GetLength, Save and Load each follow. Each list is written as
 * an int count passed through HostToNetworkOrder, followed by its elements. The identifier header
 * is present only when the sub-message flag is false.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Net;

using XDR;
using XDR.Translator;

public sealed class _QUEST_DATA_USEDATA: IMessage
{
    public const int nMsgID = 140117098;

    /// <summary>
    /// Serialized after nLv and before nQuestType. Its count prefix is a raw four-byte int.
    /// </summary>
    public List<int> vecNPC = new List<int>();
    /// <summary>
    /// Sits after nGoalCnt in the stream. Its length is set by its own count prefix, not by
    /// nGoalCnt, which is written as a separate value.
    /// </summary>
    public List<long> vecGoalTargetId = new List<long>();
    /// <summary>
    /// Placed last in the stream, after strQuestPopMsg, although it is declared here.
    /// </summary>
    public List<long> vecRewardItemId = new List<long>();

    private bool bSubMessageFlag = false;
    public int nId;
    public int nGroup;
    public int nFishery;
    public int nFisheryPoint;
    public int nLv;
    public int nQuestType;
    public string strTitle;
    public string strDesc;
    public string strGoalDesc;
    public int nGoalCnt;
    /// <summary>
    /// These three single ids come on the wire right after the vecGoalTargetId list.
    /// </summary>
    public long llGoalTargetId;
    public long llGoalTargetId2;
    public long llGoalTargetId3;
    public string strResultDesc;
    public int nRewardGold;
    public int nRewardExp;
    public string strRewardItemId;
    public int nRewardItemCnt;
    public int nIndex;
    public string strQuestPopMsg;

    public _QUEST_DATA_USEDATA()
    {
        bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override string GetName()
    {
        return "_QUEST_DATA_USEDATA";
    }

    public override int GetLength()
    {
        int n = 0;
        if(false == bSubMessageFlag)
            n += Serializer.GetIntLength(nMsgID);
        n += Serializer.GetIntLength(nId);
        n += Serializer.GetIntLength(nGroup);
        n += Serializer.GetIntLength(nFishery);
        n += Serializer.GetIntLength(nFisheryPoint);
        n += Serializer.GetIntLength(nLv);
        // Four fixed bytes for the count prefix, then one GetIntLength term per element. For three
        // NPCs, the list adds 4 plus three GetIntLength terms.
        n += 4; //vecNPC size
        foreach(int e in vecNPC)
        {
            n += Serializer.GetIntLength(e);
        }
        n += Serializer.GetIntLength(nQuestType);
        n += Serializer.GetStringLength(strTitle, "utf-8");
        n += Serializer.GetStringLength(strDesc, "utf-8");
        n += Serializer.GetStringLength(strGoalDesc, "utf-8");
        n += Serializer.GetIntLength(nGoalCnt);
        n += 4; //vecGoalTargetId size
        foreach(long e in vecGoalTargetId)
        {
            n += Serializer.GetLongLength(e);
        }
        n += Serializer.GetLongLength(llGoalTargetId);
        n += Serializer.GetLongLength(llGoalTargetId2);
        n += Serializer.GetLongLength(llGoalTargetId3);
        n += Serializer.GetStringLength(strResultDesc, "utf-8");
        n += Serializer.GetIntLength(nRewardGold);
        n += Serializer.GetIntLength(nRewardExp);
        n += Serializer.GetStringLength(strRewardItemId, "utf-8");
        n += Serializer.GetIntLength(nRewardItemCnt);
        n += Serializer.GetIntLength(nIndex);
        n += Serializer.GetStringLength(strQuestPopMsg, "utf-8");
        // The reward list comes last, so its size is added after strQuestPopMsg, matching its
        // place in Save.
        n += 4; //vecRewardItemId size
        foreach(long e in vecRewardItemId)
        {
            n += Serializer.GetLongLength(e);
        }
        return n;
    }

    public override void Save(BinaryWriter stream)
    {
        if(false == bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
        Serializer.SaveInt(stream, nId);
        Serializer.SaveInt(stream, nGroup);
        Serializer.SaveInt(stream, nFishery);
        Serializer.SaveInt(stream, nFisheryPoint);
        Serializer.SaveInt(stream, nLv);
        // The count is written before the elements so Load knows how many to read. An empty list
        // writes only the count.
        stream.Write(IPAddress.HostToNetworkOrder(vecNPC.Count));
        foreach(int e in vecNPC)
        {
            Serializer.SaveInt(stream, e);
        }
        Serializer.SaveInt(stream, nQuestType);
        Serializer.SaveString(stream, strTitle, "utf-8");
        Serializer.SaveString(stream, strDesc, "utf-8");
        Serializer.SaveString(stream, strGoalDesc, "utf-8");
        Serializer.SaveInt(stream, nGoalCnt);
        stream.Write(IPAddress.HostToNetworkOrder(vecGoalTargetId.Count));
        foreach(long e in vecGoalTargetId)
        {
            Serializer.SaveLong(stream, e);
        }
        Serializer.SaveLong(stream, llGoalTargetId);
        Serializer.SaveLong(stream, llGoalTargetId2);
        Serializer.SaveLong(stream, llGoalTargetId3);
        Serializer.SaveString(stream, strResultDesc, "utf-8");
        Serializer.SaveInt(stream, nRewardGold);
        Serializer.SaveInt(stream, nRewardExp);
        Serializer.SaveString(stream, strRewardItemId, "utf-8");
        Serializer.SaveInt(stream, nRewardItemCnt);
        Serializer.SaveInt(stream, nIndex);
        Serializer.SaveString(stream, strQuestPopMsg, "utf-8");
        // This is the last item on the wire; nothing follows the reward item ids.
        stream.Write(IPAddress.HostToNetworkOrder(vecRewardItemId.Count));
        foreach(long e in vecRewardItemId)
        {
            Serializer.SaveLong(stream, e);
        }
    }

    /// <summary>
    /// Reads in the same order Save writes. One wrong list count throws off every field after it.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if(false == bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(msgID != nMsgID)
            {
                throw (new XDR.XDRException("_QUEST_DATA_USEDATA.Load() - Invalid message identifier"));
            }
        }
        nId = Serializer.LoadInt(stream);
        nGroup = Serializer.LoadInt(stream);
        nFishery = Serializer.LoadInt(stream);
        nFisheryPoint = Serializer.LoadInt(stream);
        nLv = Serializer.LoadInt(stream);
        // Each list is cleared before reading, so Load replaces its contents instead of appending
        // to values from an earlier load.
        vecNPC.Clear();
        // A count of zero or less reads no elements and leaves the list empty, and the next field
        // is read straight after the count.
        int countOfvecNPC = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i=0 ; i<countOfvecNPC ; i++)
        {
            int tempElement;
            tempElement = Serializer.LoadInt(stream);
            vecNPC.Add(tempElement);
        }
        nQuestType = Serializer.LoadInt(stream);
        strTitle = Serializer.LoadString(stream, "utf-8");
        strDesc = Serializer.LoadString(stream, "utf-8");
        strGoalDesc = Serializer.LoadString(stream, "utf-8");
        nGoalCnt = Serializer.LoadInt(stream);
        vecGoalTargetId.Clear();
        // Goal target ids are read as longs, matching the SaveLong calls in Save.
        int countOfvecGoalTargetId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i=0 ; i<countOfvecGoalTargetId ; i++)
        {
            long tempElement;
            tempElement = Serializer.LoadLong(stream);
            vecGoalTargetId.Add(tempElement);
        }
        llGoalTargetId = Serializer.LoadLong(stream);
        llGoalTargetId2 = Serializer.LoadLong(stream);
        llGoalTargetId3 = Serializer.LoadLong(stream);
        strResultDesc = Serializer.LoadString(stream, "utf-8");
        nRewardGold = Serializer.LoadInt(stream);
        nRewardExp = Serializer.LoadInt(stream);
        strRewardItemId = Serializer.LoadString(stream, "utf-8");
        nRewardItemCnt = Serializer.LoadInt(stream);
        nIndex = Serializer.LoadInt(stream);
        strQuestPopMsg = Serializer.LoadString(stream, "utf-8");
        vecRewardItemId.Clear();
        // Read last. If the stream ends here, ReadInt32 throws EndOfStreamException after every
        // scalar field has already been replaced.
        int countOfvecRewardItemId = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        for(int i=0 ; i<countOfvecRewardItemId ; i++)
        {
            long tempElement;
            tempElement = Serializer.LoadLong(stream);
            vecRewardItemId.Add(tempElement);
        }
    }

    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
