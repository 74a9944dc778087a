/*
 * Encodes a small record of an int grade and a long item ID, optionally preceded by its message
 * ID. GetLength, Save and Load handle the two fields in the same order. As a list element inside
 * CYLERIX_FISHING_Move_RandMachineToC, it is read and written through Serializer.
 */
using XDR;
using XDR.Translator;

public sealed class RandMachineResultInfo : IMessage
{
	public const int nMsgID = 89677274;

	private bool bSubMessageFlag;

	public int nGrade;

	public long llItemId;

	public RandMachineResultInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return 89677274;
	}

	public override string GetName()
	{
		return "RandMachineResultInfo";
	}

	public override int GetLength()
	{
		int num = 0;
		if (!this.bSubMessageFlag)
		{
			num += Serializer.GetIntLength(89677274);
		}
		num += Serializer.GetIntLength(this.nGrade);
		// The long's length is added in the return. With the ID omitted, the size is just these
		// two fields.
		return num + Serializer.GetLongLength(this.llItemId);
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!this.bSubMessageFlag)
		{
			// Written big-endian through HostToNetworkOrder, and Load compares it after
			// NetworkToHostOrder.
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(89677274));
		}
		Serializer.SaveInt(stream, this.nGrade);
		Serializer.SaveLong(stream, this.llItemId);
	}

	public override void Load(System.IO.BinaryReader stream)
	{
		if (!this.bSubMessageFlag)
		{
			int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (num != 89677274)
			{
				throw new XDRException("RandMachineResultInfo.Load() - Invalid message identifier");
			}
		}
		this.nGrade = Serializer.LoadInt(stream);
		this.llItemId = Serializer.LoadLong(stream);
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
