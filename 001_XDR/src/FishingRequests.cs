/// <summary>
/// Defines request messages that each report their encoded size, write their fields to a binary
/// stream and read them back, all through XDR.IMessage overrides. In every type, GetLength, Save
/// and Load walk the same fields in the same order with no tags between them, so a change to one of
/// the three must be made to the other two. Unless the sub-message flag is set, each message starts
/// with its nMsgID as a big-endian int, and Load throws XDR.XDRException when the leading int
/// differs. The two list-carrying types write a raw element count and then the elements;
/// CYLERIX_FISHING_MaterVerifyListToS nests CYLERIX_FISHING_MaterVerifyInfo entries through the
/// serializer's message helpers. SERVER_FISHING_FishingNoticeToS has the most fields, thirteen,
/// mixing ints, longs, a float and utf-8 strings.
/// </summary>
public sealed class SERVER_FISHING_FishingNoticeToS : XDR.IMessage {
    /// <summary>
    /// Load throws unless the first int it reads back equals this value, so the writing and reading
    /// sides must agree on it.
    /// </summary>
    public const int nMsgID = 212232842;
    /// <summary>
    /// Starts false, so a newly built message counts, writes and expects its identifier header;
    /// setting it true drops the header from all three at once.
    /// </summary>
    private bool bSubMessageFlag;
    public int nLobbyType;
    public int nNoticeType;
    public int nCompetitionType;
    public string strTitle;
    public long llMemberNo;
    public string strNick;
    public int nLevel;
    public string strFisheryName;
    public string strFishName;
    public float fFishSize;
    public int nFishType;
    public long llTime;
    public string strNotice;

    public SERVER_FISHING_FishingNoticeToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return SERVER_FISHING_FishingNoticeToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "SERVER_FISHING_FishingNoticeToS";
    }

    /// <summary>
    /// Adds up the size of each field in the order Save writes them, passing the same utf-8
    /// encoding name that Save and Load use for the string fields.
    /// </summary>
    public override int GetLength() {
        int nLength = 0;

        // The identifier is counted only when Save will write it; GetLength, Save and Load all
        // test the same flag, which keeps the three in step.
        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(SERVER_FISHING_FishingNoticeToS.nMsgID);
        }

        nLength += XDR.Translator.Serializer.GetIntLength(nLobbyType);
        nLength += XDR.Translator.Serializer.GetIntLength(nNoticeType);
        nLength += XDR.Translator.Serializer.GetIntLength(nCompetitionType);
        nLength += XDR.Translator.Serializer.GetStringLength(strTitle, "utf-8");
        nLength += XDR.Translator.Serializer.GetLongLength(llMemberNo);
        nLength += XDR.Translator.Serializer.GetStringLength(strNick, "utf-8");
        nLength += XDR.Translator.Serializer.GetIntLength(nLevel);
        nLength += XDR.Translator.Serializer.GetStringLength(strFisheryName, "utf-8");
        nLength += XDR.Translator.Serializer.GetStringLength(strFishName, "utf-8");
        nLength += XDR.Translator.Serializer.GetFloatLength(fFishSize);
        nLength += XDR.Translator.Serializer.GetIntLength(nFishType);
        nLength += XDR.Translator.Serializer.GetLongLength(llTime);
        nLength += XDR.Translator.Serializer.GetStringLength(strNotice, "utf-8");

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        if(bSubMessageFlag == false) {
            // HostToNetworkOrder puts the int into big-endian order before BinaryWriter writes its
            // four bytes, so the most significant byte goes first; for example, an ID of 1 would
            // go out as bytes 00 00 00 01.
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(SERVER_FISHING_FishingNoticeToS.nMsgID));
        }

        XDR.Translator.Serializer.SaveInt(stream, nLobbyType);
        XDR.Translator.Serializer.SaveInt(stream, nNoticeType);
        XDR.Translator.Serializer.SaveInt(stream, nCompetitionType);
        XDR.Translator.Serializer.SaveString(stream, strTitle, "utf-8");
        XDR.Translator.Serializer.SaveLong(stream, llMemberNo);
        XDR.Translator.Serializer.SaveString(stream, strNick, "utf-8");
        XDR.Translator.Serializer.SaveInt(stream, nLevel);
        XDR.Translator.Serializer.SaveString(stream, strFisheryName, "utf-8");
        XDR.Translator.Serializer.SaveString(stream, strFishName, "utf-8");
        XDR.Translator.Serializer.SaveFloat(stream, fFishSize);
        XDR.Translator.Serializer.SaveInt(stream, nFishType);
        XDR.Translator.Serializer.SaveLong(stream, llTime);
        XDR.Translator.Serializer.SaveString(stream, strNotice, "utf-8");
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        // With the flag clear, one int is consumed and checked before any field is assigned, so a
        // rejected stream leaves the earlier field values in place but the reader four bytes
        // further on.
        if(bSubMessageFlag == false) {
            // NetworkToHostOrder reverses Save's big-endian order; if fewer than four bytes
            // remain, ReadInt32 throws EndOfStreamException rather than XDRException.
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("SERVER_FISHING_FishingNoticeToS.Load() - Invalid message identifier");
            }
        }

        // From here each Load call consumes what the matching Save call produced, with llMemberNo
        // and llTime read as longs and fFishSize as a float in the positions Save gave them.
        nLobbyType = XDR.Translator.Serializer.LoadInt(stream);
        nNoticeType = XDR.Translator.Serializer.LoadInt(stream);
        nCompetitionType = XDR.Translator.Serializer.LoadInt(stream);
        strTitle = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        llMemberNo = XDR.Translator.Serializer.LoadLong(stream);
        strNick = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        nLevel = XDR.Translator.Serializer.LoadInt(stream);
        strFisheryName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        strFishName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        fFishSize = XDR.Translator.Serializer.LoadFloat(stream);
        nFishType = XDR.Translator.Serializer.LoadInt(stream);
        llTime = XDR.Translator.Serializer.LoadLong(stream);
        strNotice = XDR.Translator.Serializer.LoadString(stream, "utf-8");
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        // Writer and reader must use the same value; otherwise the reader either takes the first
        // field as the identifier or reads the identifier into nLobbyType.
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Request with one int, nFishType; with the flag clear the body is the identifier followed by that
/// int, and with the flag set it is only the int.
/// </summary>
public sealed class CYLERIX_FISHING_FirstPublicRankingInfoToS : XDR.IMessage {
    public const int nMsgID = 80059370;
    private bool bSubMessageFlag;
    public int nFishType;

    public CYLERIX_FISHING_FirstPublicRankingInfoToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_FirstPublicRankingInfoToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_FirstPublicRankingInfoToS";
    }

    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_FirstPublicRankingInfoToS.nMsgID);
        }

        // The only body field, counted with the same int helper that Save and Load use.
        nLength += XDR.Translator.Serializer.GetIntLength(nFishType);

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_FirstPublicRankingInfoToS.nMsgID));
        }

        XDR.Translator.Serializer.SaveInt(stream, nFishType);
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_FirstPublicRankingInfoToS.Load() - Invalid message identifier");
            }
        }

        // Assigned only after the identifier check passes, so a mismatched stream leaves the
        // previous nFishType untouched.
        nFishType = XDR.Translator.Serializer.LoadInt(stream);
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Request with one boolean, bUserReq; its wire width comes from the serializer's boolean helpers
/// rather than being fixed here.
/// </summary>
public sealed class CYLERIX_FISHING_MOVE_WorldMapToS : XDR.IMessage {
    public const int nMsgID = 32939962;
    private bool bSubMessageFlag;
    public bool bUserReq;

    public CYLERIX_FISHING_MOVE_WorldMapToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_MOVE_WorldMapToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_MOVE_WorldMapToS";
    }

    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_MOVE_WorldMapToS.nMsgID);
        }

        // GetBooleanLength must agree with what SaveBoolean writes, or a buffer sized from
        // GetLength would not fit the saved bytes.
        nLength += XDR.Translator.Serializer.GetBooleanLength(bUserReq);

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_MOVE_WorldMapToS.nMsgID));
        }

        XDR.Translator.Serializer.SaveBoolean(stream, bUserReq);
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_MOVE_WorldMapToS.Load() - Invalid message identifier");
            }
        }

        // Read directly after the header, in the only position Save gives it.
        bUserReq = XDR.Translator.Serializer.LoadBoolean(stream);
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Request with four ints in the order nType, nCashType, nFisheryId, nCompetitionID.
/// </summary>
public sealed class CYLERIX_FISHING_BuyTicketToS : XDR.IMessage {
    public const int nMsgID = 95260858;
    private bool bSubMessageFlag;
    public int nType;
    public int nCashType;
    public int nFisheryId;
    public int nCompetitionID;

    public CYLERIX_FISHING_BuyTicketToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_BuyTicketToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_BuyTicketToS";
    }

    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_BuyTicketToS.nMsgID);
        }

        // Every field is an int of the same helper type, so the order here only needs to list the
        // same four fields as Save and Load.
        nLength += XDR.Translator.Serializer.GetIntLength(nType);
        nLength += XDR.Translator.Serializer.GetIntLength(nCashType);
        nLength += XDR.Translator.Serializer.GetIntLength(nFisheryId);
        nLength += XDR.Translator.Serializer.GetIntLength(nCompetitionID);

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_BuyTicketToS.nMsgID));
        }

        // Because all four fields share one type, swapping two of these lines would still parse on
        // the other side but would silently exchange the two values.
        XDR.Translator.Serializer.SaveInt(stream, nType);
        XDR.Translator.Serializer.SaveInt(stream, nCashType);
        XDR.Translator.Serializer.SaveInt(stream, nFisheryId);
        XDR.Translator.Serializer.SaveInt(stream, nCompetitionID);
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_BuyTicketToS.Load() - Invalid message identifier");
            }
        }

        // Must read in the same order Save writes: nType, nCashType, nFisheryId, then
        // nCompetitionID.
        nType = XDR.Translator.Serializer.LoadInt(stream);
        nCashType = XDR.Translator.Serializer.LoadInt(stream);
        nFisheryId = XDR.Translator.Serializer.LoadInt(stream);
        nCompetitionID = XDR.Translator.Serializer.LoadInt(stream);
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// One entry of the verify list: a utf-8 name followed by an int version. As a list entry it is
/// usually carried inside CYLERIX_FISHING_MaterVerifyListToS.
/// </summary>
public sealed class CYLERIX_FISHING_MaterVerifyInfo : XDR.IMessage {
    /// <summary>
    /// Checked by Load whenever the entry is read with its flag clear; each entry created by the
    /// list type's Load starts with the flag false from this class's constructor.
    /// </summary>
    public const int nMsgID = 163561674;
    private bool bSubMessageFlag;
    public string strMastName;
    public int nVersion;

    public CYLERIX_FISHING_MaterVerifyInfo() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_MaterVerifyInfo.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_MaterVerifyInfo";
    }

    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_MaterVerifyInfo.nMsgID);
        }

        // The string comes first, so the position of nVersion in the stream depends on the encoded
        // length of strMastName.
        nLength += XDR.Translator.Serializer.GetStringLength(strMastName, "utf-8");
        nLength += XDR.Translator.Serializer.GetIntLength(nVersion);

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_MaterVerifyInfo.nMsgID));
        }

        XDR.Translator.Serializer.SaveString(stream, strMastName, "utf-8");
        XDR.Translator.Serializer.SaveInt(stream, nVersion);
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_MaterVerifyInfo.Load() - Invalid message identifier");
            }
        }

        // strMastName must be read before nVersion, since the int's offset is only known after the
        // string has been consumed.
        strMastName = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        nVersion = XDR.Translator.Serializer.LoadInt(stream);
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Carries a count followed by that many CYLERIX_FISHING_MaterVerifyInfo entries.
/// </summary>
public sealed class CYLERIX_FISHING_MaterVerifyListToS : XDR.IMessage {
    public const int nMsgID = 252129466;
    private bool bSubMessageFlag;
    /// <summary>
    /// Initialised at declaration, so GetLength and Save can run on a new instance without a null
    /// check and produce a count of zero.
    /// </summary>
    public System.Collections.Generic.LinkedList<CYLERIX_FISHING_MaterVerifyInfo> listMast = new System.Collections.Generic.LinkedList<CYLERIX_FISHING_MaterVerifyInfo>();

    public CYLERIX_FISHING_MaterVerifyListToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_MaterVerifyListToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_MaterVerifyListToS";
    }

    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_MaterVerifyListToS.nMsgID);
        }

        // The count prefix is written directly by Save as a four-byte int, so sizeof(int) is added
        // instead of a serializer call; with the flag set and an empty list the result is 4, and
        // each entry adds what GetMessageLength reports for it.
        nLength += sizeof(int);
        foreach(XDR.IMessage messageValue in listMast) {
            // Each entry's size comes from the serializer, which is also what writes it in Save,
            // so the two stay consistent for nested entries.
            nLength += XDR.Translator.Serializer.GetMessageLength(messageValue);
        }

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_MaterVerifyListToS.nMsgID));
        }

        // The count is taken from listMast.Count at write time and written in big-endian order,
        // matching ReadInt32 with NetworkToHostOrder in Load; entries then follow from first to
        // last.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(listMast.Count));
        foreach(XDR.IMessage messageValue in listMast) {
            XDR.Translator.Serializer.SaveMessage(stream, messageValue);
        }
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_MaterVerifyListToS.Load() - Invalid message identifier");
            }
        }

        // Cleared only after the identifier check passes, so a rejected stream keeps the old
        // entries; if reading fails partway through, the entries added before the failure remain
        // in the list.
        listMast.Clear();
        // The count is read raw, not through the serializer's int helper, mirroring how Save
        // writes it.
        int nListCountmessage = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        int i;
        // A zero or negative count runs no iterations and leaves the list empty; the count is not
        // bounded here, and each iteration reads one entry.
        for(i = 0; i < nListCountmessage; i++) {
            // A new instance per iteration, so no two list nodes share an entry object.
            CYLERIX_FISHING_MaterVerifyInfo messageValue = new CYLERIX_FISHING_MaterVerifyInfo();
            XDR.Translator.Serializer.LoadMessage(stream, messageValue);
            // AddLast keeps the entries in the order they arrived, which is also the order Save
            // would write them again.
            listMast.AddLast(messageValue);
        }
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Request with one long, llFishSeq, placed directly after the identifier header.
/// </summary>
public sealed class CYLERIX_FISHING_SetProfileFishToS : XDR.IMessage {
    public const int nMsgID = 126528042;
    private bool bSubMessageFlag;
    public long llFishSeq;

    public CYLERIX_FISHING_SetProfileFishToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_SetProfileFishToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_SetProfileFishToS";
    }

    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_SetProfileFishToS.nMsgID);
        }

        // The only body field, sized with the same long helper that Save and Load use.
        nLength += XDR.Translator.Serializer.GetLongLength(llFishSeq);

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_SetProfileFishToS.nMsgID));
        }

        XDR.Translator.Serializer.SaveLong(stream, llFishSeq);
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_SetProfileFishToS.Load() - Invalid message identifier");
            }
        }

        llFishSeq = XDR.Translator.Serializer.LoadLong(stream);
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Has the same single-long body shape as CYLERIX_FISHING_SetProfileFishToS, so with the flag set
/// the two cannot be told apart by their bytes; only nMsgID distinguishes them when the header is
/// present.
/// </summary>
public sealed class CYLERIX_FISHING_GetOneDayInfoToS : XDR.IMessage {
    public const int nMsgID = 205195642;
    private bool bSubMessageFlag;
    public long llMemberNo;

    public CYLERIX_FISHING_GetOneDayInfoToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_GetOneDayInfoToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_GetOneDayInfoToS";
    }

    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_GetOneDayInfoToS.nMsgID);
        }

        nLength += XDR.Translator.Serializer.GetLongLength(llMemberNo);

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_GetOneDayInfoToS.nMsgID));
        }

        // Written with SaveLong, which Load reads back with LoadLong at the same position.
        XDR.Translator.Serializer.SaveLong(stream, llMemberNo);
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_GetOneDayInfoToS.Load() - Invalid message identifier");
            }
        }

        llMemberNo = XDR.Translator.Serializer.LoadLong(stream);
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Request with a list of longs followed by one int, nMeans.
/// </summary>
public sealed class CYLERIX_FISHING_FixItemToS : XDR.IMessage {
    public const int nMsgID = 62851418;
    private bool bSubMessageFlag;
    /// <summary>
    /// Initialised at declaration, so an unfilled message serialises as a zero count followed by
    /// nMeans.
    /// </summary>
    public System.Collections.Generic.LinkedList<long> listllItemSeq = new System.Collections.Generic.LinkedList<long>();
    public int nMeans;

    public CYLERIX_FISHING_FixItemToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_FixItemToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_FixItemToS";
    }

    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_FixItemToS.nMsgID);
        }

        // The count prefix adds sizeof(int), which is 4, and each element adds GetLongLength;
        // nMeans is counted last because Save writes it after the list.
        nLength += sizeof(int);
        foreach(long llValue in listllItemSeq) {
            nLength += XDR.Translator.Serializer.GetLongLength(llValue);
        }

        nLength += XDR.Translator.Serializer.GetIntLength(nMeans);

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_FixItemToS.nMsgID));
        }

        // Count first, then the longs, then nMeans; the reader finds nMeans only by first
        // consuming exactly count longs.
        stream.Write(System.Net.IPAddress.HostToNetworkOrder(listllItemSeq.Count));
        foreach(long llValue in listllItemSeq) {
            XDR.Translator.Serializer.SaveLong(stream, llValue);
        }

        XDR.Translator.Serializer.SaveInt(stream, nMeans);
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_FixItemToS.Load() - Invalid message identifier");
            }
        }

        // Cleared only after the identifier check, so a rejected stream leaves the previous item
        // list intact.
        listllItemSeq.Clear();
        int nListCountllItemSeq = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
        int i;
        // A zero or negative count reads no longs, so nMeans is read immediately after the count.
        for(i = 0; i < nListCountllItemSeq; i++) {
            long llValue = XDR.Translator.Serializer.LoadLong(stream);
            listllItemSeq.AddLast(llValue);
        }
        // Read only after the whole list, so a count that disagrees with the number of longs Save
        // wrote would make this read a list element or later bytes.
        nMeans = XDR.Translator.Serializer.LoadInt(stream);
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Request with no body fields: with the flag clear it is only its identifier, and with the flag
/// set it is empty.
/// </summary>
public sealed class CYLERIX_FISHING_GetTicketStateToS : XDR.IMessage {
    public const int nMsgID = 181105946;
    private bool bSubMessageFlag;

    public CYLERIX_FISHING_GetTicketStateToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_GetTicketStateToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_GetTicketStateToS";
    }

    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_GetTicketStateToS.nMsgID);
        }

        // Returns zero when the flag is set, since no field follows the header.
        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_GetTicketStateToS.nMsgID));
        }
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        // Load only validates the identifier; nothing else is read, so any bytes after the header
        // are left unread in the stream.
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_GetTicketStateToS.Load() - Invalid message identifier");
            }
        }
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Request with no body fields; the identifier is its entire content when the flag is clear.
/// </summary>
public sealed class CYLERIX_FISHING_GetCompetitionInfoToS : XDR.IMessage {
    public const int nMsgID = 224462634;
    private bool bSubMessageFlag;

    public CYLERIX_FISHING_GetCompetitionInfoToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_GetCompetitionInfoToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_GetCompetitionInfoToS";
    }

    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_GetCompetitionInfoToS.nMsgID);
        }

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        // With the flag set, Save writes nothing at all.
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_GetCompetitionInfoToS.nMsgID));
        }
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        // The header check is the only work Load does; a mismatch throws XDR.XDRException.
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_GetCompetitionInfoToS.Load() - Invalid message identifier");
            }
        }
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Request with no body fields, told apart from the other empty requests in this file only by
/// nMsgID.
/// </summary>
public sealed class CYLERIX_FISHING_GetCompetitionInfoPushMsgToS : XDR.IMessage {
    public const int nMsgID = 43936794;
    private bool bSubMessageFlag;

    public CYLERIX_FISHING_GetCompetitionInfoPushMsgToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_GetCompetitionInfoPushMsgToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_GetCompetitionInfoPushMsgToS";
    }

    /// <summary>
    /// Returns only the header size, or zero with the flag set.
    /// </summary>
    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_GetCompetitionInfoPushMsgToS.nMsgID);
        }

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_GetCompetitionInfoPushMsgToS.nMsgID));
        }
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        // Consumes exactly one int when the flag is clear and none when it is set.
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_GetCompetitionInfoPushMsgToS.Load() - Invalid message identifier");
            }
        }
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Request with no body fields; with the flag set, GetLength returns zero, Save writes nothing and
/// Load reads nothing.
/// </summary>
public sealed class CYLERIX_FISHING_GetSpecialFisheryInfoToS : XDR.IMessage {
    public const int nMsgID = 52140010;
    private bool bSubMessageFlag;

    public CYLERIX_FISHING_GetSpecialFisheryInfoToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_GetSpecialFisheryInfoToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_GetSpecialFisheryInfoToS";
    }

    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_GetSpecialFisheryInfoToS.nMsgID);
        }

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        // The whole serialised form is this single big-endian identifier.
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_GetSpecialFisheryInfoToS.nMsgID));
        }
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_GetSpecialFisheryInfoToS.Load() - Invalid message identifier");
            }
        }
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Request with no body fields; its encoded form is the identifier header alone.
/// </summary>
public sealed class CYLERIX_FISHING_MoveHallOfFameToS : XDR.IMessage {
    public const int nMsgID = 161678954;
    private bool bSubMessageFlag;

    public CYLERIX_FISHING_MoveHallOfFameToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_MoveHallOfFameToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_MoveHallOfFameToS";
    }

    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_MoveHallOfFameToS.nMsgID);
        }

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_MoveHallOfFameToS.nMsgID));
        }
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        // A stream beginning with another message's identifier is rejected here without reading
        // further.
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_MoveHallOfFameToS.Load() - Invalid message identifier");
            }
        }
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Request with three ints in the order nType, nOffset, nCount.
/// </summary>
public sealed class CYLERIX_FISHING_GetHallOfFameInfoToS : XDR.IMessage {
    public const int nMsgID = 149256090;
    private bool bSubMessageFlag;
    public int nType;
    public int nOffset;
    public int nCount;

    public CYLERIX_FISHING_GetHallOfFameInfoToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_GetHallOfFameInfoToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_GetHallOfFameInfoToS";
    }

    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_GetHallOfFameInfoToS.nMsgID);
        }

        // No range is checked on any of the three, so zero or negative values are counted, written
        // and read back unchanged.
        nLength += XDR.Translator.Serializer.GetIntLength(nType);
        nLength += XDR.Translator.Serializer.GetIntLength(nOffset);
        nLength += XDR.Translator.Serializer.GetIntLength(nCount);

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_GetHallOfFameInfoToS.nMsgID));
        }

        // All three share the int helper, so reordering these lines would not fail to parse but
        // would exchange values on the reading side.
        XDR.Translator.Serializer.SaveInt(stream, nType);
        XDR.Translator.Serializer.SaveInt(stream, nOffset);
        XDR.Translator.Serializer.SaveInt(stream, nCount);
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_GetHallOfFameInfoToS.Load() - Invalid message identifier");
            }
        }

        // Must follow Save's order exactly: nType, nOffset, then nCount.
        nType = XDR.Translator.Serializer.LoadInt(stream);
        nOffset = XDR.Translator.Serializer.LoadInt(stream);
        nCount = XDR.Translator.Serializer.LoadInt(stream);
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}

/// <summary>
/// Request with two ints, nType followed by nSubType.
/// </summary>
public sealed class CYLERIX_FISHING_Move_RandMachineToS : XDR.IMessage {
    public const int nMsgID = 56276362;
    private bool bSubMessageFlag;
    public int nType;
    public int nSubType;

    public CYLERIX_FISHING_Move_RandMachineToS() {
        bSubMessageFlag = false;
    }

    //	Gets message ID
    public override int GetID() {
        return CYLERIX_FISHING_Move_RandMachineToS.nMsgID;
    }

    //	Gets message name
    public override string GetName() {
        return "CYLERIX_FISHING_Move_RandMachineToS";
    }

    public override int GetLength() {
        int nLength = 0;

        if(bSubMessageFlag == false) {
            nLength += XDR.Translator.Serializer.GetIntLength(CYLERIX_FISHING_Move_RandMachineToS.nMsgID);
        }

        // Both fields are counted with the same int helper that Save and Load use, in the same
        // order.
        nLength += XDR.Translator.Serializer.GetIntLength(nType);
        nLength += XDR.Translator.Serializer.GetIntLength(nSubType);

        return nLength;
    }

    //	Saves message
    public override void Save(System.IO.BinaryWriter stream) {
        if(bSubMessageFlag == false) {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(CYLERIX_FISHING_Move_RandMachineToS.nMsgID));
        }

        // nType is written before nSubType; swapping them here without swapping them in Load would
        // exchange the two values on the other side.
        XDR.Translator.Serializer.SaveInt(stream, nType);
        XDR.Translator.Serializer.SaveInt(stream, nSubType);
    }

    //	Loads message
    public override void Load(System.IO.BinaryReader stream) {
        if(bSubMessageFlag == false) {
            int nReadMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if(nReadMsgID != nMsgID) {
                throw new XDR.XDRException("CYLERIX_FISHING_Move_RandMachineToS.Load() - Invalid message identifier");
            }
        }

        // Reads the two ints back in Save's order, each only after the identifier check has
        // passed.
        nType = XDR.Translator.Serializer.LoadInt(stream);
        nSubType = XDR.Translator.Serializer.LoadInt(stream);
    }

    //	Sets the Sub Message Flag
    public override void SetSubMessageFlag(bool bSubMessageFlag) {
        this.bSubMessageFlag = bSubMessageFlag;
    }

    //	Gets the Sub Message Flag
    public override bool GetSubMessageFlag() {
        return bSubMessageFlag;
    }
}
