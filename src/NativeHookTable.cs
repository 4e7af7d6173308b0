/*
 * Holds a serializable set of ten delegate slots. Their signatures take and return raw pointers,
 * handles, hashes and sizes, one for each nested delegate type declared at the end. Each slot is a
 * private field reached only through a property that stores and returns the delegate unchanged, so
 * a slot that was never set, or was set to null, reads back as null. Nothing in the class invokes
 * a slot or links one to another, so the order in which slots are assigned does not matter here.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

[Serializable]
internal sealed class NativeHookTable : SerializableBase
{
	private NativeHookTable.ThreadAccessor currentThread;
	private NativeHookTable.ThreadSwitchCallback threadSwitchHandler;
	private NativeHookTable.FrameCreator frameCreatorHook;
	private NativeHookTable.EntityIdGetter entityIdHook;
	private NativeHookTable.MemoryAllocator allocatorHook;
	private NativeHookTable.AddressResolver addressResolverHook;
	private NativeHookTable.ModelLookup modelLookupHook;
	private NativeHookTable.HashResolver hashResolverHook;
	private NativeHookTable.MessageHandler messageHandlerHook;
	private NativeHookTable.BoneInfoGetter boneInfoHook;

	/// <summary>
	/// Leaves every slot null, and because it is internal only this assembly can create an empty
	/// table this way.
	/// </summary>
	internal NativeHookTable()
	{
	}

	/// <summary>
	/// Sets no field itself, so any restoring of slots comes from the SerializableBase constructor
	/// that receives the same info and context.
	/// </summary>
	public NativeHookTable(SerializationInfo info, StreamingContext context) : base(info, context)
	{
	}

	/// <summary>
	/// Each property carries its own Range arguments and key value, so when copying or moving a
	/// property block keep its attribute with it rather than reusing another's.
	/// </summary>
	[Range("Yes", -14, false, -1, 0, EncryptionKey = 233414290U)]
	public unsafe NativeHookTable.ThreadAccessor CurrentThread
	{
		get
		{
			return this.currentThread;
		}
		set
		{
			this.currentThread = value;
		}
	}

	[Range("Yes", 0, false, -1, 0, EncryptionKey = 233414579U)]
	public unsafe NativeHookTable.ThreadSwitchCallback ThreadSwitchHandler
	{
		get
		{
			return this.threadSwitchHandler;
		}
		set
		{
			this.threadSwitchHandler = value;
		}
	}

	[Range("Yes", -39, false, -1, 0, EncryptionKey = 233414596U)]
	public unsafe NativeHookTable.FrameCreator FrameCreatorHook
	{
		get
		{
			return this.frameCreatorHook;
		}
		set
		{
			this.frameCreatorHook = value;
		}
	}

	[Range("Yes", 0, false, -1, 0, EncryptionKey = 233414437U)]
	public unsafe NativeHookTable.EntityIdGetter EntityIdHook
	{
		get
		{
			return this.entityIdHook;
		}
		set
		{
			this.entityIdHook = value;
		}
	}

	[Range("Yes", 0, true, -1, 0, EncryptionKey = 233406651U)]
	public unsafe NativeHookTable.MemoryAllocator AllocatorHook
	{
		get
		{
			return this.allocatorHook;
		}
		set
		{
			this.allocatorHook = value;
		}
	}

	[Range("Yes", 0, true, -1, 0, EncryptionKey = 233406595U)]
	public unsafe NativeHookTable.AddressResolver AddressResolverHook
	{
		get
		{
			return this.addressResolverHook;
		}
		set
		{
			this.addressResolverHook = value;
		}
	}

	/// <summary>
	/// From here on the properties are internal rather than public, so code outside this assembly
	/// cannot read or replace these four slots.
	/// </summary>
	[Range("Yes", 0, false, -1, 0, EncryptionKey = 233406664U)]
	internal unsafe NativeHookTable.ModelLookup ModelLookupHook
	{
		get
		{
			return this.modelLookupHook;
		}
		set
		{
			this.modelLookupHook = value;
		}
	}

	[Range("Yes", 0, true, -1, 0, EncryptionKey = 233406899U)]
	internal unsafe NativeHookTable.HashResolver HashResolverHook
	{
		get
		{
			return this.hashResolverHook;
		}
		set
		{
			this.hashResolverHook = value;
		}
	}

	[Range("Yes", 0, false, -1, 0, EncryptionKey = 233406782U)]
	internal unsafe NativeHookTable.MessageHandler MessageHandlerHook
	{
		get
		{
			return this.messageHandlerHook;
		}
		set
		{
			this.messageHandlerHook = value;
		}
	}

	[Range("Yes", 0, false, -1, 0, EncryptionKey = 233406832U)]
	internal unsafe NativeHookTable.BoneInfoGetter BoneInfoHook
	{
		get
		{
			return this.boneInfoHook;
		}
		set
		{
			this.boneInfoHook = value;
		}
	}

	/// <summary>
	/// Receives the message name hash through a pointer, whereas HashResolver takes its hash as a
	/// plain uint.
	/// </summary>
	internal unsafe delegate bool MessageHandler(void* _fragNMInstance, uint* messageNameHash, NativeMessage* message);

	internal delegate IntPtr HashResolver(uint hash);

	internal unsafe delegate void ThreadSwitchCallback(NativeHandle* currentThread, NativeHandle* newThread, int unknown);

	internal delegate IntPtr AddressResolver(IntPtr address);

	internal unsafe delegate bool BoneInfoGetter(void* unknown, int boneIndex, VertexSet* outBoneInfo);

	internal unsafe delegate SlotState* ModelLookup(uint modelHash, uint* outIndex);

	internal unsafe delegate NativeHandle* ThreadAccessor(NativeHandle* @this);

	internal unsafe delegate uint EntityIdGetter(NativeStateLayout* entity);

	/// <summary>
	/// Like HashResolver, AddressResolver and MemoryAllocator, this signature uses only value types
	/// and IntPtr, so it is declared without unsafe.
	/// </summary>
	internal delegate uint FrameCreator(uint hash, long unknown0, int unknown1, int stackSize);

	internal delegate IntPtr MemoryAllocator(long size, long minSize);
}
