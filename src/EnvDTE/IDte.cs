/*
 * A minimal COM automation interface that exposes only the Name string; DTE2 builds on it.
 */
namespace EnvDTE {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("04A72314-32E9-48E2-9B87-A63603454F3E")]
    [System.Reflection.DefaultMember("Name")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface IDte {
        /// <summary>
        /// DispId 0 is the dispatch default value and matches the DefaultMember attribute, so
        /// late-bound reads of the object's default return Name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        string Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

    }
}
