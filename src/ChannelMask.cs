/// <summary>
/// Each named value is a single bit (64 is bit 6, 256 is bit 8), and None is zero.
/// </summary>
internal enum ChannelMask : uint
{
    None = 0u,
    Flag64 = 64u,
    Flag256 = 256u,
}
