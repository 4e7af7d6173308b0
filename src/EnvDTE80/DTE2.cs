/*
 * Extends IDte with two read-only entry points: MainWindow returns the main EnvDTE Window, and
 * ItemOperations returns the object whose OpenFile opens a file and returns its Window.
 */
namespace EnvDTE80 {
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("2EE1E9FA-0AFE-4348-A89F-ED9CB45C99CF")]
    [System.Reflection.DefaultMember("Name")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface DTE2 : EnvDTE.IDte {
        /// <summary>
        /// Name is declared again here with the same DispId 0, because a COM-imported interface
        /// gets slots only for the members it declares itself; through a DTE2 reference this member
        /// hides IDte.Name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        string Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        [System.Runtime.InteropServices.DispId(204)]
        EnvDTE.Window MainWindow {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(204)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// The result is marshaled as an interface pointer, so callers receive a runtime-callable
        /// wrapper typed as ItemOperations.
        /// </summary>
        [System.Runtime.InteropServices.DispId(233)]
        EnvDTE.ItemOperations ItemOperations {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(233)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

    }
}
