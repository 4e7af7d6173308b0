/*
 * Wraps one int behind a Value property that stores and returns it unchanged; a new instance reads
 * 0, and deserialization is left to SerializableBase.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

[Serializable]
internal sealed class IntegerRecord : SerializableBase
{
	private int intValue;

	internal IntegerRecord()
	{
	}

	public IntegerRecord(SerializationInfo info, StreamingContext context) : base(info, context)
	{
	}

	[Size("Yes", -1, 0, 4, 0, EncryptionKey = 233407207U)]
	public int Value
	{
		get
		{
			return this.intValue;
		}
		set
		{
			this.intValue = value;
		}
	}
}
