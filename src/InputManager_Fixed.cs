/*
 * Reads and writes native memory in place, using explicit field offsets and raw pointers instead
 * of copies. A NativeWrapper reaches its data through Context and then that context's Pool, and it
 * releases itself through a callback that its VTable points to. NodeTable walks a singly linked
 * chain from Head and matches nodes on Version.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 232)]
unsafe struct NativeWrapper {
    internal const int ReleaseSlot = 8;

    [FieldOffset(0)]
    public NativeDestructor* VTable;

    [FieldOffset(8)]
    public NativeContext* Context;

    [FieldOffset(20)]
    public Status Info;

    [FieldOffset(24)]
    public float Scale;

    [FieldOffset(28)]
    public float PositionX;

    [FieldOffset(32)]
    public float PositionY;

    [FieldOffset(40)]
    private byte reserved;

    /// <summary>
    /// This dereferences three pointers in turn, so Context and its Pool must already point at
    /// valid memory.
    /// </summary>
    public SpatialRecord* DataPointer => Context->Pool->Target;

    internal void Release() {
        using (new ScopeGuard()) {
            fixed (NativeWrapper* self = &this) {
                // The callback gets the struct's own pinned address and true. VTable is read here,
                // before the next line clears it, so these two steps can't be swapped.
                Marshal.GetDelegateForFunctionPointer<NativeDestructor.ReleaseCallback>(self->VTable->Handle).Invoke(self, true);
                self->VTable = null;
            }
        }
    }
}
[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 192)]
unsafe struct NativeContext {
    internal const int StateSlot = 7;

    [FieldOffset(16)]
    private void* basePointer;

    [FieldOffset(32)]
    private byte flags;

    [FieldOffset(144)]
    public PointerHolder2* Parent;

    [FieldOffset(160)]
    public float Opacity;

    [FieldOffset(168)]
    public NativeWrapper* Owner;

    /// <summary>
    /// Pool is not a stored field: it is the address 144 bytes past basePointer, read as a
    /// WrappedPointer.
    /// </summary>
    internal WrappedPointer* Pool => (WrappedPointer*)((byte*)basePointer + 144);
}
[StructLayout(LayoutKind.Explicit, Pack = 1, Size = 160)]
internal unsafe struct NodeTable {
    [FieldOffset(0)]
    public nint Handle;

    [FieldOffset(24)]
    public NativeHandle* Source;

    [FieldOffset(48)]
    public NativeLinkNode* Head;

    [FieldOffset(56)]
    public NativeLinkNode* Tail;

    [FieldOffset(96)]
    public void* Data;

    [FieldOffset(104)]
    public uint Key;

    [FieldOffset(108)]
    public NodeTag Tag;

    public unsafe WrapperBlock* FindFirstOfKind(uint version) {
        NativeLinkNode* node = FindNode(version);
        // A node that matches but whose State is not Mode3 gives null, just as no match does.
        if (node == null || node->State != SmallFlags.Mode3) {
            return null;
        }

        // The node is reinterpreted in place as a WrapperBlock and is not copied.
        return (WrapperBlock*)node;
    }

    public unsafe NativeLinkNode* FindNode(uint version) {
        if (Head == null) {
            return null;
        }

        NativeLinkNode* result = Head;
        // Returns the first node whose Version equals version, or null when none matches or the list is
        // empty.
        while (result != null && result->Version != version) {
            result = result->Next;
        }

        return result;
    }

    [UnsafeValueType]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    public struct NodeTag {
        public byte Value;
    }
}
