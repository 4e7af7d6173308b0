/*
 * Exposes a COM window that callers can focus or activate, whose native handle and Document they
 * can read, and whose Caption they can get or set. Document links a window from
 * ItemOperations.OpenFile or DTE2.MainWindow to its Document and Selection.
 */
namespace EnvDTE {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("0BEAB46B-4C07-4F94-A8D7-1626020E4E53")]
    [System.Reflection.DefaultMember("Caption")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface Window {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(111)]
        void SetFocus();
        /// <summary>
        /// WindowHandle is read-only and typed as int, so it reaches managed code as a plain 32-bit
        /// number rather than an IntPtr.
        /// </summary>
        [System.Runtime.InteropServices.DispId(120)]
        int WindowHandle {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(120)]
            get;
        }
        [System.Runtime.InteropServices.DispId(128)]
        Document Document {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(128)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Activate shares DispId 131 with Document.Selection without conflict, because dispatch
        /// IDs only need to be unique within one interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(131)]
        void Activate();
        /// <summary>
        /// Caption is DispId 0 and the DefaultMember, and its setter takes an In BSTR, so assigning
        /// it passes a new string to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        string Caption {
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

    }
}
