/*
 * Serializes a record made of a nested FisingDefaultHallOfFameInfo message, an int, a float, a
 * UTF-8 string and a string-to-string dictionary. The nested message is written, and read in
 * place, through Serializer. The dictionary is written as a raw Int32 count followed by key/value
 * string pairs. GetLength sums the same parts Save writes, and the sub-message flag drops the
 * leading ID from all three methods. FishingMajorityKingInfoToC nests instances of this record and
 * loads them through Serializer.LoadMessage.
 */
using XDR;
using XDR.Translator;

public sealed class FishingMajorityKingInfo : IMessage
{
	public const int nMsgID = 27433114;

	private bool bSubMessageFlag;

	/// <summary>
	/// Load fills this object in place rather than replacing it.
	/// </summary>
	public FisingDefaultHallOfFameInfo defaultinfo = new FisingDefaultHallOfFameInfo();

	public int nFishCnt;

	public float fSumFishSize;

	public string strMessage;

	public System.Collections.Generic.Dictionary<string, string> mapExtraInfo = new System.Collections.Generic.Dictionary<string, string>();

	public FishingMajorityKingInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 27433114;
	}

	public override string GetName()
	{
		return "FishingMajorityKingInfo";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(27433114);
		}
		num += Serializer.GetMessageLength(this.defaultinfo);
		num += Serializer.GetIntLength(this.nFishCnt);
		num += Serializer.GetFloatLength(this.fSumFishSize);
		num += Serializer.GetStringLength(this.strMessage, "utf-8");
		num += 4;
		// Each entry adds the lengths of both its key and its value. For example, two entries add
		// four string lengths on top of the 4-byte count.
		foreach (System.Collections.Generic.KeyValuePair<string, string> current in this.mapExtraInfo)
		{
			num += Serializer.GetStringLength(current.Key, "utf-8");
			num += Serializer.GetStringLength(current.Value, "utf-8");
		}
		return num;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(27433114));
		}
		Serializer.SaveMessage(stream, this.defaultinfo);
		Serializer.SaveInt(stream, this.nFishCnt);
		Serializer.SaveFloat(stream, this.fSumFishSize);
		Serializer.SaveString(stream, this.strMessage, "utf-8");
		stream.Write(System.Net.IPAddress.HostToNetworkOrder(this.mapExtraInfo.Count));
		// Pairs are written in whatever order the Dictionary enumerates them. Load rebuilds the
		// map by key, so only the pairing of each key with its value carries over.
		foreach (System.Collections.Generic.KeyValuePair<string, string> current in this.mapExtraInfo)
		{
			Serializer.SaveString(stream, current.Key, "utf-8");
			Serializer.SaveString(stream, current.Value, "utf-8");
		}
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 27433114)
			{
				throw new XDRException("FishingMajorityKingInfo.Load() - Invalid message identifier");
			}
		}
		Serializer.LoadMessage(stream, this.defaultinfo);
		this.nFishCnt = Serializer.LoadInt(stream);
		this.fSumFishSize = Serializer.LoadFloat(stream);
		this.strMessage = Serializer.LoadString(stream, "utf-8");
		this.mapExtraInfo.Clear();
		int num2 = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < num2; i++)
		{
			string key = Serializer.LoadString(stream, "utf-8");
			string value = Serializer.LoadString(stream, "utf-8");
			// Dictionary.Add throws ArgumentException if the stream carries the same key twice.
			// The load then stops partway, with the earlier fields already set.
			this.mapExtraInfo.Add(key, value);
		}
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}
}
