/*
 * Pairs an aquarium sequence with a game-money amount and serializes both as longs. The message ID
 * comes first unless the sub-message flag is set, and Load rejects a stream whose leading ID
 * differs.
 */
using System.IO;
using System.Net;
using XDR.Translator;

namespace XDR
{
	//
	// _FISHING_Aquarium_StackPoint 
	// 
	public sealed class _FISHING_Aquarium_StackPoint : IMessage
	{
		public
		const int nMsgID = 89991162;

		private bool bSubMessageFlag;

		// Constructor
		public _FISHING_Aquarium_StackPoint()
		{
			bSubMessageFlag = false;
		}
		public override int GetID()
		{
			return 89991162;
		}
		public override string GetName()
		{
			return "_FISHING_Aquarium_StackPoint";
		}

		// member
		public long llAquariumSeq;
		public long llGetGameMoney;
		// Get Length

		public override int GetLength()
		{
			int nLen = 0;

			if (!bSubMessageFlag)
			{
				nLen += Serializer.GetIntLength(nMsgID);
			}

			// llAquariumSeq

			nLen += Serializer.GetLongLength(llAquariumSeq);

			// llGetGameMoney

			nLen += Serializer.GetLongLength(llGetGameMoney);

			return nLen;
		}

		// save

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
			}

			// llAquariumSeq
			Serializer.SaveLong(stream, llAquariumSeq);
			// llGetGameMoney
			Serializer.SaveLong(stream, llGetGameMoney);
		}
		// load
		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				// The ID is converted from network byte order before it is compared with nMsgID.
				int tmpMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

				if (tmpMsgId != nMsgID)
				{
					throw new XDRException("_FISHING_Aquarium_StackPoint.Load() - Invalid message identifier");
				}
			}

			// llAquariumSeq
			llAquariumSeq = Serializer.LoadLong(stream);
			// llGetGameMoney
			llGetGameMoney = Serializer.LoadLong(stream);
		}
		/// <summary>
		/// Set this before calling GetLength, Save or Load; it decides whether the ID header is
		/// part of the bytes, so writer and reader must match.
		/// </summary>
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}
	} // class _FISHING_Aquarium_StackPoint
} // namespace XDR
