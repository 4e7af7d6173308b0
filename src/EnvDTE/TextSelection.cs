/*
 * Wraps a COM text selection: its Text can be read and replaced as a BSTR string, and GotoLine
 * moves the selection to a given line.
 */
namespace EnvDTE {
    [System.Runtime.InteropServices.ComImport]
    [System.Reflection.DefaultMember("Text")]
    [System.Runtime.InteropServices.Guid("1FA0E135-399A-4D2C-A4FE-D21E2480F921")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface TextSelection {
        /// <summary>
        /// Text uses DispId 0 for both its getter and its setter and is the DefaultMember, so a
        /// late-bound default read or write reaches it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        string Text {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Select defaults to false; like the other optional COM parameters here, the default is
        /// written into each call site at compile time.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(32)]
        void GotoLine([System.Runtime.InteropServices.In] int Line, [System.Runtime.InteropServices.In] bool Select = false);
    }
}
