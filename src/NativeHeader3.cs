/*
 * Declares a value layout of three unsigned counters, five indexes, a setting, four references
 * with a three-byte block after the first, a sequence number and a raw byte pointer, kept in
 * declaration order.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

struct NativeHeader3
{
    /// <summary>
    /// Size = 3 reserves three bytes even though only the first one has a named field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 3)]
    [UnsafeValueType]
    public struct ByteTriplet
    {
        public byte Value;
    }

    public uint FirstCounter;
    public uint SecondCounter;
    public uint ThirdCounter;
    public int FirstIndex;
    public int SecondIndex;
    public int ThirdIndex;
    public int FourthIndex;
    public int FifthIndex;
    public WindowModeSetting Value;
    public FlagFactory PrimaryRef;
    public ByteTriplet Padding;
    public FlagFactory SecondaryRef;
    public FlagFactory TertiaryRef;
    public FlagFactory QuaternaryRef;
    public int Sequence;
    public unsafe byte* DataPointer;
}
