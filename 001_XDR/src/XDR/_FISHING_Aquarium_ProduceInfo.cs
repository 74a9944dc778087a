/*
 * Carries the production state of one aquarium and serializes it to a binary stream: a mast id,
 * two flags, a list of fish sequence numbers, an aquarium sequence, start and end times, a
 * duration in seconds and a string map. GetLength, Save and Load walk the fields in the same
 * order, so a change to one must be mirrored in the other two or later reads will misalign. The
 * message ID leads the bytes unless the sub-message flag is set.
 */
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;

namespace XDR
{

	//
	// _FISHING_Aquarium_ProduceInfo 
	// 
	public sealed class _FISHING_Aquarium_ProduceInfo : IMessage
	{
		/// <summary>
		/// The ID written ahead of the body and checked by Load; it must equal the value GetID
		/// returns.
		/// </summary>
		public
		const int nMsgID = 191414842;

		/// <summary>
		/// When true, all three serialization methods skip the ID header, so both ends must use the
		/// same setting.
		/// </summary>
		private bool bSubMessageFlag;

		// Constructor
		public _FISHING_Aquarium_ProduceInfo()
		{
			bSubMessageFlag = false;
		}
		public override int GetID()
		{
			return 191414842;
		}
		public override string GetName()
		{
			return "_FISHING_Aquarium_ProduceInfo";
		}

		// member
		public int nMastId;
		public bool bSetCollection;
		public bool bAllSS;
		public List<long> vecFishSeq = new List<long>();
		public long llAquariumSeq;
		public long llProduceStartDateTime;
		public long llProduceEndDateTime;
		public long llProduceSec;
		public Dictionary<string, string> mapExtra = new Dictionary<string, string>();
		// Get Length

		public override int GetLength()
		{
			int nLen = 0;

			if (!bSubMessageFlag)
			{
				nLen += Serializer.GetIntLength(nMsgID);
			}

			// nMastId

			nLen += Serializer.GetIntLength(nMastId);

			// bSetCollection

			nLen += Serializer.GetBooleanLength(bSetCollection);

			// bAllSS

			nLen += Serializer.GetBooleanLength(bAllSS);

			// vecFishSeq

			nLen += 4;// the vector size;

			// Adds 4 for the list count plus GetLongLength for each sequence number; with two
			// entries, the total is 4 plus two long lengths.
			foreach (long val in vecFishSeq)
			{
				nLen += Serializer.GetLongLength(val);
			}

			// llAquariumSeq

			nLen += Serializer.GetLongLength(llAquariumSeq);

			// llProduceStartDateTime

			nLen += Serializer.GetLongLength(llProduceStartDateTime);

			// llProduceEndDateTime

			nLen += Serializer.GetLongLength(llProduceEndDateTime);

			// llProduceSec

			nLen += Serializer.GetLongLength(llProduceSec);

			// mapExtra

			nLen += 4;// the dictionary size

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
				// The ID is written in network byte order, which is what the reverse conversion in
				// Load expects.
				stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
			}

			// nMastId
			Serializer.SaveInt(stream, nMastId);
			// bSetCollection
			Serializer.SaveBoolean(stream, bSetCollection);
			// bAllSS
			Serializer.SaveBoolean(stream, bAllSS);
			// vecFishSeq
			stream.Write(IPAddress.HostToNetworkOrder(vecFishSeq.Count));
			foreach (long val in vecFishSeq)
			{
				Serializer.SaveLong(stream, val);
			}
			// llAquariumSeq
			Serializer.SaveLong(stream, llAquariumSeq);
			// llProduceStartDateTime
			Serializer.SaveLong(stream, llProduceStartDateTime);
			// llProduceEndDateTime
			Serializer.SaveLong(stream, llProduceEndDateTime);
			// llProduceSec
			Serializer.SaveLong(stream, llProduceSec);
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

				// Throws before any field is assigned, so a wrong message type leaves the previous
				// values in place.
				if (tmpMsgId != nMsgID)
				{
					throw new XDRException("_FISHING_Aquarium_ProduceInfo.Load() - Invalid message identifier");
				}
			}

			// nMastId
			nMastId = Serializer.LoadInt(stream);
			// bSetCollection
			bSetCollection = Serializer.LoadBoolean(stream);
			// bAllSS
			bAllSS = Serializer.LoadBoolean(stream);
			// vecFishSeq
			vecFishSeq.Clear();
			// The count is read big-endian to match Save. The Clear before it makes repeated loads
			// replace the list, and a count of zero or less reads no elements.
			int vecFishSeqLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < vecFishSeqLength; ++i)
			{
				long val;
				val = Serializer.LoadLong(stream);
				vecFishSeq.Add(val);
			}
			// llAquariumSeq
			llAquariumSeq = Serializer.LoadLong(stream);
			// llProduceStartDateTime
			llProduceStartDateTime = Serializer.LoadLong(stream);
			// llProduceEndDateTime
			llProduceEndDateTime = Serializer.LoadLong(stream);
			// llProduceSec
			llProduceSec = Serializer.LoadLong(stream);
			// mapExtra
			mapExtra.Clear();
			int mapExtraLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < mapExtraLength; ++i)
			{
				string key;
				key = Serializer.LoadString(stream, "utf-8");
				string val;
				val = Serializer.LoadString(stream, "utf-8");
				// Add throws if the stream repeats a key.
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
	} // class _FISHING_Aquarium_ProduceInfo
} // namespace XDR
