/*
 * Describes one fish set and serializes it to a binary stream: an id, a name and a description, an
 * aquarium id, a reward item id and count, a production hour value, and a list of fish ids.
 * GetLength, Save and Load process the fields in the same order, and the message ID comes first
 * unless the sub-message flag is set. Load throws if that ID differs and replaces the list
 * contents on every call.
 */
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;

namespace XDR
{

	//
	// _FISHING_SETFISH 
	// 
	public sealed class _FISHING_SETFISH : IMessage
	{
		/// <summary>
		/// Written ahead of the body and checked on Load; it must stay equal to the value GetID
		/// returns.
		/// </summary>
		public
		const int nMsgID = 39360858;

		/// <summary>
		/// When true, the ID header is omitted from the length, the written bytes and the read.
		/// </summary>
		private bool bSubMessageFlag;

		// Constructor
		public _FISHING_SETFISH()
		{
			bSubMessageFlag = false;
		}
		public override int GetID()
		{
			return 39360858;
		}
		public override string GetName()
		{
			return "_FISHING_SETFISH";
		}

		// member
		public long llId;
		public string strName;
		public string strDesc;
		public long llAquariumId;
		public long llRewardItemId;
		public int nRewardItemCount;
		public int nProduceHour;
		public List<long> vecFish = new List<long>();
		// Get Length

		public override int GetLength()
		{
			int nLen = 0;

			if (!bSubMessageFlag)
			{
				nLen += Serializer.GetIntLength(nMsgID);
			}

			// llId

			nLen += Serializer.GetLongLength(llId);

			// strName

			nLen += Serializer.GetStringLength(strName, "utf-8");

			// strDesc

			nLen += Serializer.GetStringLength(strDesc, "utf-8");

			// llAquariumId

			nLen += Serializer.GetLongLength(llAquariumId);

			// llRewardItemId

			nLen += Serializer.GetLongLength(llRewardItemId);

			// nRewardItemCount

			nLen += Serializer.GetIntLength(nRewardItemCount);

			// nProduceHour

			nLen += Serializer.GetIntLength(nProduceHour);

			// vecFish

			nLen += 4;// the vector size;

			// Adds 4 for the count plus one long length per fish id; three ids give 4 plus three
			// GetLongLength results.
			foreach (long val in vecFish)
			{
				nLen += Serializer.GetLongLength(val);
			}

			return nLen;
		}

		// save

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				// Big-endian, so that NetworkToHostOrder in Load recovers the same value.
				stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
			}

			// llId
			Serializer.SaveLong(stream, llId);
			// strName
			Serializer.SaveString(stream, strName, "utf-8");
			// strDesc
			Serializer.SaveString(stream, strDesc, "utf-8");
			// llAquariumId
			Serializer.SaveLong(stream, llAquariumId);
			// llRewardItemId
			Serializer.SaveLong(stream, llRewardItemId);
			// nRewardItemCount
			Serializer.SaveInt(stream, nRewardItemCount);
			// nProduceHour
			Serializer.SaveInt(stream, nProduceHour);
			// vecFish
			stream.Write(IPAddress.HostToNetworkOrder(vecFish.Count));
			foreach (long val in vecFish)
			{
				Serializer.SaveLong(stream, val);
			}
		}
		// load
		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int tmpMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

				if (tmpMsgId != nMsgID)
				{
					// Thrown before any field is assigned, so a stream holding another message
					// type leaves this object unchanged.
					throw new XDRException("_FISHING_SETFISH.Load() - Invalid message identifier");
				}
			}

			// llId
			llId = Serializer.LoadLong(stream);
			// strName
			strName = Serializer.LoadString(stream, "utf-8");
			// strDesc
			strDesc = Serializer.LoadString(stream, "utf-8");
			// llAquariumId
			llAquariumId = Serializer.LoadLong(stream);
			// llRewardItemId
			llRewardItemId = Serializer.LoadLong(stream);
			// nRewardItemCount
			nRewardItemCount = Serializer.LoadInt(stream);
			// nProduceHour
			nProduceHour = Serializer.LoadInt(stream);
			// vecFish
			vecFish.Clear();
			// The count is read big-endian to match Save. The Clear before it makes repeated loads
			// replace the list, and a count of zero or less reads nothing.
			int vecFishLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < vecFishLength; ++i)
			{
				long val;
				val = Serializer.LoadLong(stream);
				vecFish.Add(val);
			}
		}
		/// <summary>
		/// Set this before serializing; writer and reader must agree on it, or the ID header ends
		/// up read as field data.
		/// </summary>
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}
	} // class _FISHING_SETFISH
} // namespace XDR
