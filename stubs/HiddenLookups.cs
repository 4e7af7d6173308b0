// Stand-in for the obfuscator's hidden lookups (Module.lw/lx/ly/lz/ma, ClassReferences, SeededByteSource).
// Their data is not in the source. Each lookup answers an opaque token made from its name and id,
// for example "lw2452225503", and a fresh empty array where a byte[] is asked for. It never decodes anything.
using System;

public static class Module
{
    public static T lw<T>(uint id) => Token<T>("lw", id);
    public static T lx<T>(uint id) => Token<T>("lx", id);
    public static T ly<T>(uint id) => Token<T>("ly", id);
    public static T lz<T>(uint id) => Token<T>("lz", id);
    public static T ma<T>(uint id) => Token<T>("ma", id);

    internal static T Token<T>(string lookup, object id)
    {
        if (typeof(T) == typeof(byte[]))
            return (T)(object)new byte[0];
        return (T)(object)(lookup + id);
    }
}

public static class ClassReferences
{
    public static string XN6ABpJa2A5PyAb0s_fCEPA(string id) => Module.Token<string>("cr", id);
}

public static class SeededByteSource
{
    public static byte[] pm(int id) => Module.Token<byte[]>("pm", id);
}
