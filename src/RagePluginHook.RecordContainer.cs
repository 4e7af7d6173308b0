/*
 * Pairs an IntegerRecord with a PayloadRecord in one serializable object; both start null, the
 * setters accept any reference including null, and restoring after deserialization is left to
 * SerializableBase.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

[Serializable]
internal sealed class RecordContainer : SerializableBase
{
	private IntegerRecord record;
	private PayloadRecord payload;

	internal RecordContainer()
	{
	}

	public RecordContainer(SerializationInfo info, StreamingContext context) : base(info, context)
	{
	}

	public IntegerRecord Record
	{
		get
		{
			return this.record;
		}
		set
		{
			this.record = value;
		}
	}

	public PayloadRecord Payload
	{
		get
		{
			return this.payload;
		}
		set
		{
			this.payload = value;
		}
	}
}
