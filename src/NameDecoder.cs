/// <summary>
/// Reads the hash attributes of the native map. The map the hook ships writes them as plain hexadecimal
/// text, so they are read as they stand.
/// </summary>
internal static class NameDecoder
{
    internal static string Decode(string e) => e;
}
