/*
 * Maps each blip command kind to the native vtable pointer the game uses for it, and back, by
 * reading the command lists of a temporary blip in Initialize. Initialize must run before any
 * lookup, since both maps stay null until then. Allocate uses the kind-to-pointer map to stamp new
 * commands, FindHandle uses the reverse map to name an existing one, and the two Call methods
 * invoke function pointers read from that vtable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Rage;

[StructLayout(LayoutKind.Explicit, Pack = 1)]
internal struct NativePointerRegistry
{
	private static Dictionary<BlipPointer.BlipCommandKind, IntPtr> pointersByType;

	private static Dictionary<IntPtr, BlipPointer.BlipCommandKind> typesByPointer;

	/// <summary>
	/// Offset 0 of every command read or written through this struct holds its vtable pointer,
	/// which is why Allocate can cast any T to this type to set it.
	/// </summary>
	[FieldOffset(0)]
	public unsafe NativeObjectLayout* NativeObject;

	[StructLayout(LayoutKind.Explicit, Pack = 1)]
	internal struct NativeObjectLayout
	{
		public unsafe delegate bool CheckDelegate(NativePointerRegistry* _this);

		[FieldOffset(24)]
		public int Flags;

		[FieldOffset(88)]
		public IntPtr PrimaryCheckPointer;

		[FieldOffset(96)]
		public IntPtr SecondaryCheckPointer;
	}
	
	internal unsafe bool CallFirstCheck()
	{
		NativeObjectLayout.CheckDelegate @delegate = Marshal.GetDelegateForFunctionPointer<NativePointerRegistry.NativeObjectLayout.CheckDelegate>(((NativeObjectLayout*)NativeObject)->PrimaryCheckPointer);
		// Pins this struct so the native function gets the command's own address as its first
		// argument.
		fixed (NativePointerRegistry* ptr = &this)
		{
			return @delegate(ptr);
		}
	}

	internal unsafe bool CallSecondCheck()
	{
		NativeObjectLayout.CheckDelegate @delegate = Marshal.GetDelegateForFunctionPointer<NativePointerRegistry.NativeObjectLayout.CheckDelegate>(((NativeObjectLayout*)NativeObject)->SecondaryCheckPointer);
		fixed (NativePointerRegistry* ptr = &this)
		{
			return @delegate(ptr);
		}
	}
	
	internal static unsafe BlipPointer.BlipCommandKind FindHandle(NativeObjectLayout* _this)
	{
		return FindHandle((IntPtr)_this);
	}

	internal static BlipPointer.BlipCommandKind FindHandle(IntPtr _this)
	{
		BlipPointer.BlipCommandKind result;
		if (!typesByPointer.TryGetValue(_this, out result))
		{
			// Unknown pointers yield kind -1, which no index from Initialize's 0 to 33 loop
			// produces.
			return (BlipPointer.BlipCommandKind)(-1);
		}

		return result;
	}

	internal static IntPtr GetPointer(BlipPointer.BlipCommandKind f)
	{
		IntPtr result;
		// A missing kind leaves result at IntPtr.Zero.
		pointersByType.TryGetValue(f, out result);
		return result;
	}

	/// <summary>
	/// A new command of a kind in the game's memory, zero-filled but for the vtable the game gives that kind (zero
	/// where Initialize found none).
	/// </summary>
	internal static unsafe T* Allocate<T>(BlipPointer.BlipCommandKind kind) where T : unmanaged
	{
		T* command = (T*)GameEngine.State.AllocateMemory(sizeof(T));
		*command = default(T);
		((NativePointerRegistry*)command)->NativeObject = (NativeObjectLayout*)GetPointer(kind);
		return command;
	}

	internal static unsafe void Initialize()
	{
		// A second call returns here, even if the first stopped at a failed blip and left both
		// maps empty.
		if (pointersByType != null)
		{
			return;
		}

		pointersByType = new Dictionary<BlipPointer.BlipCommandKind, IntPtr>();
		typesByPointer = new Dictionary<IntPtr, BlipPointer.BlipCommandKind>();

		Rage.Blip testBlip = new Rage.Blip(Vector3.Zero, BlipStyle.Default, BlipSprite.Objective);
		if (!testBlip) { return; }
		
		foreach (BlipStyle s in Enum.GetValues(typeof(BlipStyle)))
		{
			NativeFunctions.CheckEntityPair((uint)testBlip.Handle, (uint)s);
		}

		BlipPointer* type = testBlip.GetNativePointer();
		// Kinds with no list or an empty one are skipped, and only the first command's vtable is
		// recorded per kind.
		for (int index = 0; index <= 33; index++)
		{
			BlipPointer.BlipCommandKind f = (BlipPointer.BlipCommandKind)index;
			BlipPointer.CommandList<NativePointerRegistry>* ptr = (*type).GetCommands<NativePointerRegistry>(f);
			if (ptr != null && (*ptr).Count > 0)
			{
				IntPtr vtableptr = (IntPtr)(*(*ptr)[0]).NativeObject;
				pointersByType[f] = vtableptr;
				typesByPointer[vtableptr] = f;
			}
		}

		testBlip.Delete();
	}
}
