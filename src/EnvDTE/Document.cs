/*
 * Gives managed code typed access to a COM document object: its Name comes back as a BSTR string,
 * and its Selection as a late-bound IDispatch object.
 */
namespace EnvDTE {
    [System.Runtime.InteropServices.ComImport]
    [System.Reflection.DefaultMember("Name")]
    [System.Runtime.InteropServices.Guid("63EB5C39-CA8F-498E-9A66-6DD4A27AC95B")]
    [System.Runtime.InteropServices.TypeIdentifier]
    public interface Document {
        [System.Runtime.InteropServices.DispId(0)]
        string Name {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }
        /// <summary>
        /// Selection arrives as a plain object; using it through a typed interface such as
        /// TextSelection needs a cast, which fails if the object lacks that interface.
        /// </summary>
        [System.Runtime.InteropServices.DispId(131)]
        object Selection {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(131)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            get;
        }

    }
}
