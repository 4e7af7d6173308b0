using System.Runtime.InteropServices;

/// <summary>
/// A bool as the game keeps it in its memory: one byte, 0 is false and anything else true.
/// ScenarioRecord and PackedRecord both need it to be exactly one byte wide.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct FlagFactory
{
    public byte Value;

    public static FlagFactory Convert(bool value) => new FlagFactory { Value = value ? (byte)1 : (byte)0 };

    public static bool Convert(FlagFactory flag) => flag.Value != 0;
}
