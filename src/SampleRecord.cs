/// <summary>
/// Lays out one sample field after field with Pack 1, so no alignment padding is added, and the Tag
/// blocks keep the floats that follow them on four-byte boundaries. Tracing the offsets: PositionX
/// to ColorA fill 0 to 15 and RedA to BlueA take 16 to 18, so Tag1 takes 19 and ScaleX starts at
/// 20. AlphaA is at 52, and Tag3, sized 3 though it declares one sbyte, takes 53 to 55, so ColorC
/// starts at 56.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
internal struct SampleRecord {
    public float PositionX;
    public float PositionY;
    public float PositionZ;
    public uint ColorA;
    public byte RedA;
    public byte GreenA;
    public byte BlueA;
    public SampleRecord.Tag1Block Tag1;
    public float ScaleX;
    public float ScaleY;
    public float ScaleZ;
    public uint ColorB;
    public byte RedB;
    public byte GreenB;
    public byte BlueB;
    public SampleRecord.Tag2Block Tag2;
    public float VelocityX;
    public float VelocityY;
    public float VelocityZ;
    public byte AlphaA;
    public SampleRecord.Tag3Block Tag3;
    public uint ColorC;
    public float Lifetime;
    public byte AlphaB;
    public byte AlphaC;
    public bool IsVisible;
    public bool IsActive;
    public bool IsLooping;
    public bool IsFixed;
    public bool IsHidden;
    public bool IsLocked;
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 3)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct Tag3Block {
        public sbyte Value;
    }
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct Tag2Block {
        public sbyte Value;
    }
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 1)]
    [System.Runtime.CompilerServices.UnsafeValueType]
    public struct Tag1Block {
        public sbyte Value;
    }
}
