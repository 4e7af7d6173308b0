/*
 * Resolves the game's native functions to handler addresses by hash or by name, and passes them on
 * for invocation. On first use, Initialize fills the lookup maps. In a host session it reads an
 * embedded resource, XORs each byte, then either uses the bytes as text or inflates them. It then
 * walks the resulting XML in two passes: direct entries with a per-build replacement hash, then
 * aliases that point a second hash at an already mapped one. Other sessions take their maps from
 * the remote plugin. Each map accessor runs Initialize first while isLoaded is false, and most
 * one-line helpers at the end wrap the stream, encoding and XML calls that Initialize uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Rage;
using Rage.Native;

internal static partial class NativeFunctionRegistry
{
    /// <summary>
    /// Shape of a native handler: it receives a pointer to the shared call context and returns a
    /// 64-bit value.
    /// </summary>
    internal unsafe delegate ulong NativeCall(NativeCallContext* invocationInfo);

    private static object syncRoot;

    /// <summary>
    /// Unmanaged memory obtained in the static constructor; FreeContext releases it and sets it
    /// back to null.
    /// </summary>
    private static unsafe NativeCallContext* nativeContext;

    /// <summary>
    /// Wraps FreeContext, so disposing this object frees nativeContext.
    /// </summary>
    private static ActionDisposer contextDisposer;

    /// <summary>
    /// Maps a hash as listed in the resource, or an alias target hash, to the hash to use on the
    /// running build. In a host session every key comes from Initialize's two passes.
    /// </summary>
    private static Dictionary<ulong, ulong> hashMap;

    /// <summary>
    /// In a host session this uses the comparer from GetNameComparer, so lookups ignore case.
    /// Values are already mapped hashes, not listed ones.
    /// </summary>
    private static Dictionary<string, ulong> nameToHash;

    /// <summary>
    /// Keyed by mapped hash. When several names share one mapped hash, the last one written wins.
    /// </summary>
    private static Dictionary<ulong, string> hashToName;

    private static bool isLoaded;

    /// <summary>
    /// Holds arguments until CleanUpArguments runs. Entries may be null, and the cleanup skips
    /// them.
    /// </summary>
    private static List<NativeArgument> pendingArguments;

    /// <summary>
    /// Built lazily on the first ToUpperSnakeCase call with thirteen exact-match entries. The
    /// default comparer is ordinal, so case must match.
    /// </summary>
    private static Dictionary<string, string> nameOverrides;

    private static DynamicNativeFunction dynamicFunction;

    internal static object DynamicFunction
    {
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        get
        {
            return NativeFunctionRegistry.dynamicFunction;
        }
    }

    internal static bool IsLoaded
    {
        get
        {
            return NativeFunctionRegistry.isLoaded;
        }
        private set
        {
            NativeFunctionRegistry.isLoaded = value;
        }
    }

    /// <summary>
    /// AllocHGlobal does not zero the memory, so the context's own Allocate(true) is called through
    /// the pointer before anything else uses it.
    /// </summary>
    static unsafe NativeFunctionRegistry()
    {
        NativeFunctionRegistry.contextDisposer = new ActionDisposer(new Action(NativeFunctionRegistry.FreeContext));
        NativeFunctionRegistry.syncRoot = new object();
        NativeFunctionRegistry.nativeContext = (NativeCallContext*)(void*)Marshal.AllocHGlobal(sizeof(NativeCallContext));
        (*NativeFunctionRegistry.nativeContext).Allocate(true);
        NativeFunctionRegistry.pendingArguments = new List<NativeArgument>(64);
        NativeFunctionRegistry.dynamicFunction = new DynamicNativeFunction();
    }

    /// <summary>
    /// Returns values, not keys. Aliases added in Initialize's second pass share their source's
    /// mapped hash, so the array can hold repeats.
    /// </summary>
    internal static ulong[] GetMappedHashes()
    {
        if (!NativeFunctionRegistry.isLoaded)
        {
            NativeFunctionRegistry.Initialize();
        }
        return NativeFunctionRegistry.hashMap.Values.ToArray<ulong>();
    }

    internal static string[] GetMappedNames()
    {
        if (!NativeFunctionRegistry.isLoaded)
        {
            NativeFunctionRegistry.Initialize();
        }
        // A non-host Initialize never assigns hashToName, so this returns an empty array there
        // instead of throwing.
        if (NativeFunctionRegistry.hashToName == null)
        {
            return new string[0];
        }
        return NativeFunctionRegistry.hashToName.Values.ToArray<string>();
    }

    private static unsafe void FreeContext()
    {
        // The null check plus the reset below make a second call do nothing.
        if (NativeFunctionRegistry.nativeContext != null)
        {
            (*NativeFunctionRegistry.nativeContext).Dispose();
            Marshal.FreeHGlobal((IntPtr)(void*)NativeFunctionRegistry.nativeContext);
            NativeFunctionRegistry.nativeContext = null;
        }
    }

    /// <summary>
    /// Conversion runs in three stages: names already starting with the value appended at 147 are
    /// returned unchanged, then exact override entries are tried, and only then the
    /// character-by-character conversion runs.
    /// </summary>
    internal static string ToUpperSnakeCase(string name)
    {
        if (name == null)
        {
            throw new ArgumentNullException(Module.lz<string>(97661487u));
        }
        // This prefix test uses the same value that is inserted as a separator at 147, so already
        // converted names pass straight through.
        if (name.StartsWith(Module.ly<string>(4074949507u)))
        {
            return name;
        }
        if (NativeFunctionRegistry.nameOverrides == null)
        {
            NativeFunctionRegistry.nameOverrides = new Dictionary<string, string>();
            NativeFunctionRegistry.nameOverrides.Add(Module.lz<string>(3594197008u), Module.ma<string>(2499873737u));
            NativeFunctionRegistry.nameOverrides.Add(Module.lz<string>(1053413290u), Module.ly<string>(579869606u));
            NativeFunctionRegistry.nameOverrides.Add(Module.ly<string>(2118177024u), Module.lw<string>(1532431700u));
            NativeFunctionRegistry.nameOverrides.Add(Module.ma<string>(3227254500u), Module.lw<string>(3579962098u));
            NativeFunctionRegistry.nameOverrides.Add(Module.lx<string>(1960095138u), Module.lx<string>(2120923130u));
            NativeFunctionRegistry.nameOverrides.Add(Module.lw<string>(1665702700u), Module.ly<string>(3714016301u));
            NativeFunctionRegistry.nameOverrides.Add(Module.ma<string>(2567664526u), Module.lx<string>(1517818160u));
            NativeFunctionRegistry.nameOverrides.Add(Module.lz<string>(616948111u), Module.lx<string>(1839474144u));
            NativeFunctionRegistry.nameOverrides.Add(Module.lz<string>(1466215199u), Module.lw<string>(2770237666u));
            NativeFunctionRegistry.nameOverrides.Add(Module.lw<string>(941797251u), Module.ma<string>(2502926723u));
            NativeFunctionRegistry.nameOverrides.Add(Module.lw<string>(151256302u), Module.lx<string>(130676729u));
            NativeFunctionRegistry.nameOverrides.Add(Module.ly<string>(1396310612u), Module.lz<string>(3074910384u));
            NativeFunctionRegistry.nameOverrides.Add(Module.lw<string>(1427429234u), Module.lz<string>(534126666u));
        }
        if (NativeFunctionRegistry.nameOverrides.ContainsKey(name))
        {
            return NativeFunctionRegistry.nameOverrides[name];
        }
        string text = null;
        for (int i = 0; i < name.Length; i++)
        {
            char c = name[i];
            // For the first character prev is '\0', which is not a digit. A leading digit
            // therefore sets flag, but the i > 0 test below still keeps a separator off the front.
            char prev = (i > 0) ? name[i - 1] : '\0';
            // A separator goes before each upper-case letter and before the first digit of a run.
            // This keeps digit runs together, so "getGroundZFor3dCoord" becomes
            // "GET_GROUND_Z_FOR_3D_COORD". An empty input returns null, not an empty string.
            bool flag = char.IsUpper(c) || (char.IsDigit(c) && !char.IsDigit(prev));
            // Each upper-case letter in a run gets its own separator, so consecutive capitals such
            // as "HUD" are split letter by letter.
            if (i > 0 && flag)
            {
                text += Module.ly<string>(4074949507u);
            }
            c = char.ToUpper(c);
            if (string.IsNullOrEmpty(text))
            {
                text = c.ToString();
            }
            else
            {
                text += c.ToString();
            }
        }
        return text;
    }

    /// <summary>
    /// The name maps straight to an already mapped hash, so hashMap is not consulted. An unknown
    /// name gives hash 0, and the handler lookup is made for 0.
    /// </summary>
    internal static IntPtr GetAddressByName(string name)
    {
        return NativeFunctionRegistry.GetAddressByHash(NativeFunctionRegistry.GetHashByName(name));
    }

    /// <summary>
    /// No mapping step is applied here: the hash must already be valid for the running build. Use
    /// GetMappedAddress for a hash as listed in the resource.
    /// </summary>
    internal static IntPtr GetAddressByHash(ulong hash)
    {
        return GameEngine.State.GetNativeHandler(hash);
    }

    internal static IntPtr GetMappedAddress(ulong hash)
    {
        return NativeFunctionRegistry.GetAddressByHash(NativeFunctionRegistry.GetMappedHash(hash));
    }

    /// <summary>
    /// A hash missing from the map returns 0, not the input hash. By contrast, an entry with no
    /// usable build child maps to itself.
    /// </summary>
    internal static ulong GetMappedHash(ulong hash)
    {
        if (!NativeFunctionRegistry.isLoaded)
        {
            NativeFunctionRegistry.Initialize();
        }
        ulong result = 0UL;
        NativeFunctionRegistry.hashMap.TryGetValue(hash, out result);
        return result;
    }

    internal static string GetMappedName(ulong hash)
    {
        if (!NativeFunctionRegistry.isLoaded)
        {
            NativeFunctionRegistry.Initialize();
        }
        if (NativeFunctionRegistry.hashToName == null)
        {
            return null;
        }
        string result;
        NativeFunctionRegistry.hashToName.TryGetValue(hash, out result);
        return result;
    }

    /// <summary>
    /// A null name throws ArgumentNullException from TryGetValue. An unknown name returns 0.
    /// </summary>
    internal static ulong GetHashByName(string name)
    {
        if (!NativeFunctionRegistry.isLoaded)
        {
            NativeFunctionRegistry.Initialize();
        }
        ulong result = 0UL;
        NativeFunctionRegistry.nameToHash.TryGetValue(name, out result);
        return result;
    }

    /// <summary>
    /// isLoaded is set only after a pass completes. If parsing throws, the flag stays false, and
    /// the next call starts again with fresh dictionaries.
    /// </summary>
    internal static void Initialize()
    {
        if (NativeFunctionRegistry.isLoaded)
        {
            return;
        }
        // In a non-host session the maps come from the remote plugin, and hashToName is left
        // unassigned. GetMappedName and GetMappedNames check for null for this reason.
        if (!GameEngine.IsHostSession)
        {
            RemotePlugin.Instance.Plugin.GetObjectMaps(out NativeFunctionRegistry.hashMap, out NativeFunctionRegistry.nameToHash);
            NativeFunctionRegistry.isLoaded = true;
            return;
        }
        // The property is read and its value discarded, so any exception from it surfaces before
        // the maps are replaced.
        _ = Game.BuildNumber;
        NativeFunctionRegistry.hashMap = new Dictionary<ulong, ulong>();
        NativeFunctionRegistry.nameToHash = new Dictionary<string, ulong>(NativeFunctionRegistry.GetNameComparer());
        NativeFunctionRegistry.hashToName = new Dictionary<ulong, string>();
        string text = null;
        using (Stream stream = NativeFunctionRegistry.GetResourceStream(NativeFunctionRegistry.GetExecutingAssembly(), Module.ly<string>(3234083864u)))
        {
            // The buffer is sized to the whole resource and filled with a single Read call.
            byte[] array = new byte[NativeFunctionRegistry.GetStreamLength(stream)];
            NativeFunctionRegistry.ReadStream(stream, array, 0, array.Length);
            for (int i = 0; i < array.Length; i++)
            {
                // Each byte is XORed with 0x52 in place. The same modified array feeds both the
                // plain-text and the Deflate branch below.
                array[i] ^= 0x52;
            }
            // Only the leading bytes are decoded, as many as the length of the first string. If
            // that text starts with the second string, the data is used as text; otherwise it is
            // inflated.
            if (NativeFunctionRegistry.HasPrefix(NativeFunctionRegistry.GetStringFromBytes(NativeFunctionRegistry.GetUtf8Encoding(), array, 0, NativeFunctionRegistry.GetTextLength(Module.lw<string>(2465328700u))), Module.lz<string>(1175238413u)))
            {
                text = NativeFunctionRegistry.DecodeBytes(NativeFunctionRegistry.GetUtf8Encoding(), array);
            }
            else
            {
                NativeFunctionRegistry.SeekStream(stream, 0L);
                using (MemoryStream input = NativeFunctionRegistry.CreateMemoryStream(array))
                using (DeflateStream deflateStream = NativeFunctionRegistry.CreateDeflateReader(input, CompressionMode.Decompress))
                using (MemoryStream output = NativeFunctionRegistry.CreateOutputBuffer())
                {
                    // The data is inflated in 64 KiB chunks until Read returns 0, then the output
                    // stream's whole content is decoded as UTF-8.
                    byte[] buffer = new byte[65536];
                    int read;
                    while ((read = NativeFunctionRegistry.ReadStream(deflateStream, buffer, 0, buffer.Length)) > 0)
                    {
                        NativeFunctionRegistry.WriteStream(output, buffer, 0, read);
                    }
                    array = NativeFunctionRegistry.ToByteArray(output);
                    text = NativeFunctionRegistry.DecodeBytes(NativeFunctionRegistry.GetUtf8Encoding(), array);
                }
            }
        }
        XmlDocument xmlDocument = NativeFunctionRegistry.CreateXmlDocument();
        NativeFunctionRegistry.LoadXmlText(xmlDocument, text);
        // The root element's name must match exactly (case-sensitive), otherwise loading stops
        // with an exception.
        if (NativeFunctionRegistry.IsDifferent(NativeFunctionRegistry.GetNodeName(NativeFunctionRegistry.GetRootElement(xmlDocument)), Module.lx<string>(3581297067u)))
        {
            throw NativeFunctionRegistry.CreateException(Module.lx<string>(3862746053u));
        }
        XmlElement xmlElement = null;
        // GetElementsByTagName searches all descendants. Every match overwrites xmlElement, so
        // when several carry the wanted attribute value, the last one in document order is used.
        IEnumerator enumerator = NativeFunctionRegistry.GetNodeEnumerator(NativeFunctionRegistry.GetElementsByTag(NativeFunctionRegistry.GetRootElement(xmlDocument), Module.ma<string>(2371924624u)));
        try
        {
            while (NativeFunctionRegistry.MoveNext(enumerator))
            {
                XmlElement candidate = (XmlElement)NativeFunctionRegistry.GetCurrent(enumerator);
                if (NativeFunctionRegistry.IsEqual(NativeFunctionRegistry.GetAttributeValue(candidate, Module.lw<string>(2751054183u)), Module.lx<string>(4184402037u)))
                {
                    xmlElement = candidate;
                }
            }
        }
        finally
        {
            IDisposable disposable = enumerator as IDisposable;
            if (disposable != null)
            {
                NativeFunctionRegistry.DisposeObject(disposable);
            }
        }
        if (xmlElement == null)
        {
            throw NativeFunctionRegistry.CreateException(Module.ly<string>(2393218221u));
        }
        // The first pass covers direct children only, and it must finish before the alias pass,
        // which reads hashMap.
        enumerator = NativeFunctionRegistry.GetNodeEnumerator(NativeFunctionRegistry.GetChildNodes(xmlElement));
        try
        {
            while (NativeFunctionRegistry.MoveNext(enumerator))
            {
                XmlElement node = (XmlElement)NativeFunctionRegistry.GetCurrent(enumerator);
                if (!NativeFunctionRegistry.IsEqual(NativeFunctionRegistry.GetNodeName(node), Module.lx<string>(2978192097u)))
                {
                    continue;
                }
                string name = NativeFunctionRegistry.GetAttributeValue(node, Module.ly<string>(596423217u));
                // A blank name, or one with the given prefix, still gets its hash mapped below,
                // but it gets no name entries.
                if (NativeFunctionRegistry.IsBlank(name) || NativeFunctionRegistry.HasPrefix(name, Module.lx<string>(3508064561u)))
                {
                    name = null;
                }
                // The attribute value is passed through DecodeName, its first two characters are
                // dropped, and the rest is parsed as hex. For example, a decoded "0x00FF" yields
                // 255. Fewer than two characters makes Substring throw.
                ulong hash = ulong.Parse(NativeFunctionRegistry.SkipChars(NativeFunctionRegistry.DecodeName(NativeFunctionRegistry.GetAttributeValue(node, Module.ly<string>(2733662303u))), 2), NumberStyles.HexNumber);
                // If the node has no matching child element for the running build or an earlier
                // one, the hash maps to itself.
                ulong mappedHash = hash;
                int bestBuild = int.MinValue;
                IEnumerator childEnumerator = NativeFunctionRegistry.GetNodeEnumerator(NativeFunctionRegistry.GetChildNodes(node));
                try
                {
                    while (NativeFunctionRegistry.MoveNext(childEnumerator))
                    {
                        XmlElement child = (XmlElement)NativeFunctionRegistry.GetCurrent(childEnumerator);
                        if (!NativeFunctionRegistry.IsEqual(NativeFunctionRegistry.GetNodeName(child), Module.lz<string>(715109964u)))
                        {
                            continue;
                        }
                        // The parsed build number, or the current build when it is missing, is
                        // compared with the running build. Children for newer builds are skipped,
                        // and the highest remaining build wins; on a tie the later child wins.
                        int build;
                        if (!int.TryParse(NativeFunctionRegistry.GetAttributeValue(child, Module.ly<string>(895889051u)), out build))
                        {
                            build = Game.BuildNumber;
                        }
                        // Example with running build 2000 and children for builds 1500, 2100 and
                        // 1800: 2100 is skipped as newer, 1500 is taken first, and 1800 then
                        // replaces it because it is not lower.
                        if (build > Game.BuildNumber || build < bestBuild)
                        {
                            continue;
                        }
                        bestBuild = build;
                        mappedHash = ulong.Parse(NativeFunctionRegistry.SkipChars(NativeFunctionRegistry.DecodeName(NativeFunctionRegistry.GetAttributeValue(child, Module.ly<string>(2114241511u))), 2), NumberStyles.HexNumber);
                    }
                }
                finally
                {
                    IDisposable disposable = childEnumerator as IDisposable;
                    if (disposable != null)
                    {
                        NativeFunctionRegistry.DisposeObject(disposable);
                    }
                }
                // Add throws on a hash listed twice, which aborts Initialize. The same is true of
                // nameToHash for two names equal when case is ignored.
                NativeFunctionRegistry.hashMap.Add(hash, mappedHash);
                if (name != null)
                {
                    NativeFunctionRegistry.nameToHash.Add(name, mappedHash);
                    NativeFunctionRegistry.hashToName[mappedHash] = name;
                }
            }
        }
        finally
        {
            IDisposable disposable = enumerator as IDisposable;
            if (disposable != null)
            {
                NativeFunctionRegistry.DisposeObject(disposable);
            }
        }
        // The second pass uses other direct children as aliases. Each one points its target hash
        // at whatever its own hash was mapped to in the first pass.
        enumerator = NativeFunctionRegistry.GetNodeEnumerator(NativeFunctionRegistry.GetChildNodes(xmlElement));
        try
        {
            while (NativeFunctionRegistry.MoveNext(enumerator))
            {
                XmlElement node = (XmlElement)NativeFunctionRegistry.GetCurrent(enumerator);
                if (!NativeFunctionRegistry.IsEqual(NativeFunctionRegistry.GetNodeName(node), Module.ly<string>(1515309843u)))
                {
                    continue;
                }
                ulong hash = ulong.Parse(NativeFunctionRegistry.SkipChars(NativeFunctionRegistry.DecodeName(NativeFunctionRegistry.GetAttributeValue(node, Module.lw<string>(3655682649u))), 2), NumberStyles.HexNumber);
                ulong mappedHash;
                // If the source hash was never mapped, TryGetValue leaves mappedHash at 0, so the
                // target is mapped to 0.
                NativeFunctionRegistry.hashMap.TryGetValue(hash, out mappedHash);
                XmlNodeList xmlNodeList = NativeFunctionRegistry.GetElementsByTag(node, Module.lx<string>(3179227087u));
                XmlElement target = (xmlNodeList == null) ? null : xmlNodeList.Cast<XmlElement>().FirstOrDefault();
                if (target == null)
                {
                    continue;
                }
                ulong targetHash = ulong.Parse(NativeFunctionRegistry.SkipChars(NativeFunctionRegistry.DecodeName(NativeFunctionRegistry.GetAttributeValue(target, Module.lz<string>(2469293542u))), 2), NumberStyles.HexNumber);
                // A self-alias is skipped, as is a target already in the map, so aliases never
                // overwrite entries from the first pass.
                if (targetHash == hash)
                {
                    continue;
                }
                if (!NativeFunctionRegistry.hashMap.ContainsKey(targetHash))
                {
                    NativeFunctionRegistry.hashMap.Add(targetHash, mappedHash);
                }
            }
        }
        finally
        {
            IDisposable disposable = enumerator as IDisposable;
            if (disposable != null)
            {
                NativeFunctionRegistry.DisposeObject(disposable);
            }
        }
        NativeFunctionRegistry.isLoaded = true;
    }

    /// <summary>
    /// Calls to this method are compiled only where DEBUG is defined. It runs once per build number
    /// and writes nothing if the output file already exists.
    /// </summary>
    [Conditional("DEBUG")]
    internal unsafe static void WriteSymbolMap()
    {
        // The build number is taken from the Build component of the host process's product
        // version, after two string replacements make it parseable by Version.
        int build = new Version(FileVersionInfo.GetVersionInfo(Process.GetCurrentProcess().MainModule.FileName).ProductVersion.Replace(Module.lz<string>(3221296918u), Module.ly<string>(504972577u)).Replace(Module.ly<string>(1128328882u), string.Empty)).Build;
        string text = Path.Combine(Environment.CurrentDirectory, Module.lz<string>(400469908u) + build.ToString() + Module.lx<string>(3319951580u));
        if (File.Exists(text))
        {
            return;
        }
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendLine(Module.lz<string>(3739685401u));
        string text2 = null;
        using (Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(Module.lw<string>(3608230632u)))
        {
            using StreamReader streamReader = new StreamReader(stream);
            text2 = streamReader.ReadToEnd();
        }
        IntPtr moduleBase = GameEngine.State.ModuleBase;
        XElement[] array = XDocument.Parse(text2).Descendants().ToArray();
        foreach (XElement xElement in array)
        {
            if (xElement.Name.LocalName != Module.lx<string>(2860546505u))
            {
                continue;
            }
            // The fallback is used when the attribute is absent. int.Parse throws if the value is
            // not numeric.
            string text4 = xElement.Attribute(Module.ma<string>(2570717512u))?.Value ?? Module.ma<string>(3588276943u);
            if (int.Parse(text4) != build)
            {
                continue;
            }
            string value = xElement.Parent?.Attribute(Module.ma<string>(2597365489u))?.Value;
            string text5 = xElement.Attribute(Module.ma<string>(1540189739u))?.Value ?? Module.lx<string>(1754854060u);
            // The attribute value is parsed as hex after dropping as many characters as the length
            // of the given string.
            IntPtr intPtr = NativeFunctionRegistry.GetAddressByHash(ulong.Parse(text5.Substring(Module.ly<string>(1456154866u).Length), NumberStyles.HexNumber));
            if (intPtr == IntPtr.Zero)
            {
                continue;
            }
            // When the first byte is 233, the next four bytes are read as a signed offset from the
            // end of that five-byte sequence. For example, at 0x1000 with offset 0x20 the address
            // becomes 0x1025.
            if (*(byte*)intPtr.ToPointer() == 233)
            {
                int num = *(int*)(void*)(intPtr + 1);
                intPtr = (IntPtr)(intPtr.ToInt64() + 5 + num);
            }
            // The address is stored as an offset from the module base, narrowed to int.
            int value2 = (int)(intPtr.ToInt64() - moduleBase.ToInt64());
            string value3 = value;
            // Each matched entry writes three lines, all using the parent's attribute value as its
            // label.
            stringBuilder.AppendLine(Module.lz<string>(181704457u) + value2.ToString(Module.lz<string>(130138585u)) + Module.lz<string>(980136232u) + value3 + Module.lx<string>(1614129567u));
            stringBuilder.AppendLine(Module.ly<string>(361181863u));
            stringBuilder.AppendLine(Module.lz<string>(268034675u) + value3 + Module.lz<string>(3776401831u));
        }
        stringBuilder.AppendLine(Module.lx<string>(1547985091u));
        // Trim removes leading and trailing whitespace from the whole text before it is written.
        string contents = stringBuilder.ToString().Trim();
        File.WriteAllText(text, contents, Encoding.UTF8);
    }

    internal static object InvokeByName(string name, Type returnType, params NativeArgument[] arguments)
    {
        // The name goes through nameToHash only. The resulting hash is used as-is, without
        // hashMap.
        IntPtr intPtr = NativeFunctionRegistry.GetAddressByHash(NativeFunctionRegistry.GetHashByName(name));
        if (intPtr == IntPtr.Zero)
        {
            // A zero handler address is rejected before anything is invoked, and the exception
            // message includes the name.
            throw new ArgumentException(Module.lx<string>(25953146u) + name + Module.ma<string>(2996477758u), Module.lx<string>(1038169396u));
        }
        return NativeFunctionRegistry.InvokeByAddress(intPtr, returnType, arguments);
    }

    internal static object InvokeByHash(ulong hash, Type returnType, params NativeArgument[] arguments)
    {
        // Unlike InvokeByName, the hash is first translated through hashMap for the running build.
        IntPtr intPtr = NativeFunctionRegistry.GetMappedAddress(hash);
        if (intPtr == IntPtr.Zero)
        {
            throw new ArgumentException(Module.ly<string>(2596931056u) + hash.ToString(Module.ly<string>(1769739634u)) + Module.lz<string>(2506009972u), Module.ma<string>(882126258u));
        }
        return NativeFunctionRegistry.InvokeByAddress(intPtr, returnType, arguments);
    }

    internal static void CleanUpArguments()
    {
        for (int i = 0; i < NativeFunctionRegistry.pendingArguments.Count; i++)
        {
            // The list is cleared even for null entries, so each call starts the next batch from
            // empty.
            NativeFunctionRegistry.pendingArguments[i]?.CleanUp();
        }
        NativeFunctionRegistry.pendingArguments.Clear();
    }

    /// <summary>
    /// Calls through the pointer directly, which also reaches a handler made in another AppDomain. The
    /// pointer must reference a function with the NativeCall signature.
    /// </summary>
    internal unsafe static ulong InvokeFunctionPointer(IntPtr address, NativeCallContext* context)
    {
        // The calling convention is fixed to Cdecl by the pointer type, and the address is not
        // checked before the call.
        return ((delegate* unmanaged[Cdecl]<NativeCallContext*, ulong>)address)(context);
    }

    internal static ulong ReadThreadValue()
    {
        // Uses the same offset 88 as SetThreadValue.
        return TlsHelper.ReadGsQword(88u);
    }

    internal static void ResetThreadValue()
    {
        // Writes GameEngine.ScriptThreadTls through SetThreadValue. The cast goes through long, so
        // the bit pattern is kept.
        NativeFunctionRegistry.SetThreadValue((ulong)(long)GameEngine.ScriptThreadTls);
    }

    internal static void SetThreadValue(ulong value)
    {
        TlsHelper.WriteGsQword(88u, value);
    }

    /// <summary>
    /// Hands out the live dictionaries, so changes made by the caller show up in every later
    /// lookup.
    /// </summary>
    internal static void GetMaps(out Dictionary<ulong, ulong> e, out Dictionary<string, ulong> f)
    {
        if (!NativeFunctionRegistry.IsLoaded)
        {
            NativeFunctionRegistry.Initialize();
        }
        e = NativeFunctionRegistry.hashMap;
        f = NativeFunctionRegistry.nameToHash;
    }

    internal static string DecodeName(string name)
    {
        return NameDecoder.Decode(name);
    }

    /// <summary>
    /// Applied to nameToHash in host sessions, which makes name lookups ignore case.
    /// </summary>
    internal static StringComparer GetNameComparer()
    {
        return StringComparer.InvariantCultureIgnoreCase;
    }

    internal static System.Reflection.Assembly GetExecutingAssembly()
    {
        return System.Reflection.Assembly.GetExecutingAssembly();
    }

    internal static Stream GetResourceStream(System.Reflection.Assembly assembly, string name)
    {
        return assembly.GetManifestResourceStream(name);
    }

    internal static long GetStreamLength(Stream stream)
    {
        return stream.Length;
    }

    /// <summary>
    /// Read can return fewer bytes than requested, and returns 0 at the end of the stream, which
    /// ends the copy loop in Initialize.
    /// </summary>
    internal static int ReadStream(Stream stream, byte[] buffer, int offset, int count)
    {
        return stream.Read(buffer, offset, count);
    }

    internal static Encoding GetUtf8Encoding()
    {
        return Encoding.UTF8;
    }

    internal static int GetTextLength(string text)
    {
        return text.Length;
    }

    internal static string GetStringFromBytes(Encoding encoding, byte[] bytes, int index, int count)
    {
        return encoding.GetString(bytes, index, count);
    }

    /// <summary>
    /// string.StartsWith(string) compares using the current culture.
    /// </summary>
    internal static bool HasPrefix(string text, string prefix)
    {
        return text.StartsWith(prefix);
    }

    internal static string DecodeBytes(Encoding encoding, byte[] bytes)
    {
        return encoding.GetString(bytes);
    }

    /// <summary>
    /// Sets Position directly, so the stream must support seeking.
    /// </summary>
    internal static void SeekStream(Stream stream, long offset)
    {
        stream.Position = offset;
    }

    internal static MemoryStream CreateMemoryStream(byte[] e)
    {
        return new MemoryStream(e);
    }

    internal static DeflateStream CreateDeflateReader(Stream stream, CompressionMode mode)
    {
        return new DeflateStream(stream, mode);
    }

    internal static MemoryStream CreateOutputBuffer()
    {
        return new MemoryStream();
    }

    internal static void WriteStream(Stream stream, byte[] buffer, int offset, int count)
    {
        stream.Write(buffer, offset, count);
    }

    internal static byte[] ToByteArray(MemoryStream stream)
    {
        return stream.ToArray();
    }

    internal static void DisposeObject(IDisposable disposable)
    {
        disposable.Dispose();
    }

    internal static XmlDocument CreateXmlDocument()
    {
        return new XmlDocument();
    }

    internal static void LoadXmlText(XmlDocument document, string xml)
    {
        document.LoadXml(xml);
    }

    internal static XmlElement GetRootElement(XmlDocument document)
    {
        return document.DocumentElement;
    }

    internal static string GetNodeName(XmlNode node)
    {
        return node.Name;
    }

    /// <summary>
    /// Uses string inequality, which is ordinal and case-sensitive.
    /// </summary>
    internal static bool IsDifferent(string first, string second)
    {
        return first != second;
    }

    internal static Exception CreateException(string message)
    {
        return new Exception(message);
    }

    /// <summary>
    /// Matches descendants at any depth, not just direct children. This is why the alias lookup in
    /// Initialize can find a target nested anywhere under its node.
    /// </summary>
    internal static XmlNodeList GetElementsByTag(XmlElement element, string tagName)
    {
        return element.GetElementsByTagName(tagName);
    }

    internal static IEnumerator GetNodeEnumerator(XmlNodeList nodes)
    {
        return nodes.GetEnumerator();
    }

    internal static object GetCurrent(IEnumerator enumerator)
    {
        return enumerator.Current;
    }

    /// <summary>
    /// XmlElement.GetAttribute returns an empty string for a missing attribute. That empty value
    /// reaches IsBlank and the TryParse fallback to the current build.
    /// </summary>
    internal static string GetAttributeValue(XmlElement element, string name)
    {
        return element.GetAttribute(name);
    }

    internal static bool IsEqual(string first, string second)
    {
        return first == second;
    }

    internal static bool MoveNext(IEnumerator enumerator)
    {
        return enumerator.MoveNext();
    }

    /// <summary>
    /// Returns the node's child list, which includes non-element nodes.
    /// </summary>
    internal static XmlNodeList GetChildNodes(XmlNode node)
    {
        return node.ChildNodes;
    }

    internal static bool IsBlank(string text)
    {
        return string.IsNullOrWhiteSpace(text);
    }

    /// <summary>
    /// Throws ArgumentOutOfRangeException when count exceeds the string's length.
    /// </summary>
    internal static string SkipChars(string text, int count)
    {
        return text.Substring(count);
    }
}
