/*
 * Holds one set-collection record and converts it to and from a binary stream: two ids, a title
 * and a description, a list of fish types, a period, a list of reward item ids, a reward count and
 * a string map. GetLength predicts the byte size, Save writes the fields and Load reads them back
 * in the same order, so the three methods must be edited together. Unless the sub-message flag is
 * set, the bytes begin with the message ID, and Load checks that ID before reading anything else.
 */
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;

namespace XDR
{

	//
	// _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO 
	// 
	public sealed class _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO : IMessage
	{
		/// <summary>
		/// The wire identifier that goes ahead of the body and is compared on Load; GetID returns
		/// the same number, so the two must change together.
		/// </summary>
		public
		const int nMsgID = 74503354;

		/// <summary>
		/// When true, the ID header is left out of the length, the written bytes and the read, so
		/// the writer and the reader must agree on this flag.
		/// </summary>
		private bool bSubMessageFlag;

		// Constructor
		public _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO()
		{
			bSubMessageFlag = false;
		}
		public override int GetID()
		{
			return 74503354;
		}
		public override string GetName()
		{
			return "_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO";
		}

		// member
		public int nId;
		public long llAquariumItemId;
		public string strTitle;
		public string strDesc;
		public List<int> vecFishType = new List<int>();
		public long llProducePeriodSec;
		public List<long> vecRewardItemId = new List<long>();
		public int nRewardItemCount;
		public Dictionary<string, string> mapExtra = new Dictionary<string, string>();
		// Get Length

		public override int GetLength()
		{
			int nLen = 0;

			if (!bSubMessageFlag)
			{
				nLen += Serializer.GetIntLength(nMsgID);
			}

			// nId

			nLen += Serializer.GetIntLength(nId);

			// llAquariumItemId

			nLen += Serializer.GetLongLength(llAquariumItemId);

			// strTitle

			nLen += Serializer.GetStringLength(strTitle, "utf-8");

			// strDesc

			nLen += Serializer.GetStringLength(strDesc, "utf-8");

			// vecFishType

			nLen += 4;// the vector size;

			// Each list adds 4 bytes for the count that Save writes, plus the length of each
			// element. An empty list still adds 4 for its zero count, and three ints add 4 plus
			// three GetIntLength results.
			foreach (int val in vecFishType)
			{
				nLen += Serializer.GetIntLength(val);
			}

			// llProducePeriodSec

			nLen += Serializer.GetLongLength(llProducePeriodSec);

			// vecRewardItemId

			nLen += 4;// the vector size;

			foreach (long val in vecRewardItemId)
			{
				nLen += Serializer.GetLongLength(val);
			}

			// nRewardItemCount

			nLen += Serializer.GetIntLength(nRewardItemCount);

			// mapExtra

			nLen += 4;// the dictionary size

			// Key and value are both counted as UTF-8 strings, matching the key-then-value order
			// that Save writes.
			foreach (KeyValuePair<string, string> valPair in mapExtra)
			{
				nLen += Serializer.GetStringLength(valPair.Key, "utf-8");
				nLen += Serializer.GetStringLength(valPair.Value, "utf-8");
			}

			return nLen;
		}

		// save

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				// HostToNetworkOrder puts the ID in big-endian order, and Load undoes this with
				// NetworkToHostOrder before comparing.
				stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
			}

			// nId
			Serializer.SaveInt(stream, nId);
			// llAquariumItemId
			Serializer.SaveLong(stream, llAquariumItemId);
			// strTitle
			Serializer.SaveString(stream, strTitle, "utf-8");
			// strDesc
			Serializer.SaveString(stream, strDesc, "utf-8");
			// vecFishType
			stream.Write(IPAddress.HostToNetworkOrder(vecFishType.Count));
			foreach (int val in vecFishType)
			{
				Serializer.SaveInt(stream, val);
			}
			// llProducePeriodSec
			Serializer.SaveLong(stream, llProducePeriodSec);
			// vecRewardItemId
			stream.Write(IPAddress.HostToNetworkOrder(vecRewardItemId.Count));
			foreach (long val in vecRewardItemId)
			{
				Serializer.SaveLong(stream, val);
			}
			// nRewardItemCount
			Serializer.SaveInt(stream, nRewardItemCount);
			// mapExtra
			stream.Write(IPAddress.HostToNetworkOrder(mapExtra.Count));
			foreach (KeyValuePair<string, string> valPair in mapExtra)
			{
				Serializer.SaveString(stream, valPair.Key, "utf-8");
				Serializer.SaveString(stream, valPair.Value, "utf-8");
			}
		}
		// load
		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int tmpMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

				// A mismatched ID throws before any field is read, so a stream holding another
				// message type leaves this object unchanged.
				if (tmpMsgId != nMsgID)
				{
					throw new XDRException("_FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO.Load() - Invalid message identifier");
				}
			}

			// nId
			nId = Serializer.LoadInt(stream);
			// llAquariumItemId
			llAquariumItemId = Serializer.LoadLong(stream);
			// strTitle
			strTitle = Serializer.LoadString(stream, "utf-8");
			// strDesc
			strDesc = Serializer.LoadString(stream, "utf-8");
			// vecFishType
			vecFishType.Clear();
			// Because of the Clear just above, a repeated Load replaces the list rather than
			// appending to it. A count of zero or less leaves the list empty.
			int vecFishTypeLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < vecFishTypeLength; ++i)
			{
				int val;
				val = Serializer.LoadInt(stream);
				vecFishType.Add(val);
			}
			// llProducePeriodSec
			llProducePeriodSec = Serializer.LoadLong(stream);
			// vecRewardItemId
			vecRewardItemId.Clear();
			int vecRewardItemIdLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < vecRewardItemIdLength; ++i)
{
				long val;
				val = Serializer.LoadLong(stream);
				vecRewardItemId.Add(val);
			}
			// nRewardItemCount
			nRewardItemCount = Serializer.LoadInt(stream);
			// mapExtra
			mapExtra.Clear();
			int mapExtraLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < mapExtraLength; ++i)
			{
				string key;
				key = Serializer.LoadString(stream, "utf-8");
				string val;
				val = Serializer.LoadString(stream, "utf-8");
				// Dictionary.Add throws on a repeated key, so a duplicate key in the stream aborts
				// Load after the earlier fields have already been overwritten.
				mapExtra.Add(key, val);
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
	} // class _FISHING_AQUARIUM_SETCOLLECTION_MAST_INFO
} // namespace XDR
