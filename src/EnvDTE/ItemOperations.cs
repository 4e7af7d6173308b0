/*
 * Opens files through a COM item operations object: OpenFile returns the Window that shows the
 * file, and both of its strings cross as BSTRs.
 */
namespace EnvDTE {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("D5DBE57B-C074-4E95-B015-ABEEAA391693")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface ItemOperations {
        /// <summary>
        /// The ViewKind default is compiled into each caller, so changing it here does not affect
        /// callers until they are rebuilt.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Window OpenFile([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ViewKind = "{00000000-0000-0000-0000-000000000000}");
    }
}
