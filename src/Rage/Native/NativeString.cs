namespace Rage.Native {
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// A specialized string for native functions. Used to guarantee proper
    /// management of native string memory lifecycles - the memory is freed 
    /// when this object is disposed or finalized.    
    /// </summary>
    public class NativeString : IDisposable {
        private unsafe byte* _handle;   // String memory

        // byte length of the string
        private int cur;

        /// <summary>
        /// Initializes a new instance of the <see cref="NativeString"/> class.
        /// </summary>
        /// <param name="value">The string value.</param>
        public unsafe NativeString(string value)
        {
            // A null string gives a null Value and a zero length, and disposing it frees nothing.
            if (value == null) {
                this._handle = null;
                this.cur = 0;
                return;
            }
            

            // Byte count and not character count, because UTF-8 characters can take several bytes;
            // "é" counts as 2.
            cur = Encoding.UTF8.GetByteCount(value);
            var bytes = Encoding.UTF8.GetBytes(value);
            // One byte more than the encoded length, so the string can be handed to native code as
            // a null-terminated buffer.
            this._handle = (byte*)Marshal.AllocHGlobal(bytes.Length + 1).ToPointer();
            int x = 0;
            for (; x < bytes.Length; x++)
            {
                this._handle[x] = bytes[x];
            }

            // After the loop x equals bytes.Length, so this writes the terminator into the extra
            // byte.
            this._handle[x] = 0;
        }

        /// <summary>
        /// Gets the first address of the unmanaged string value.
        /// </summary>
        public unsafe byte* Value => this._handle;

        

        /// <summary>
        /// Performs an implicit cast from System.String to Rage.Native.NativeString
        /// </summary>
        /// <param name="value">A string value</param>
        /// <returns>The result of the conversion.</returns>
        public static implicit operator NativeString(string value)
        {
            return new NativeString(value);
        }

        /// <summary>
        /// Converts this instance to a .NET string.
        /// </summary>
        /// <returns>A .NET string value.</returns>
        public unsafe override string ToString()
        {
            // Reads exactly cur bytes, so the terminator is not part of the result.
            return Encoding.UTF8.GetString(this._handle, cur);
        }

        /// <summary>
        /// Disposes the instance and frees all native memory allocated to it.
        /// </summary>
        public void Dispose()
        {
            Clean();
            // Memory is already freed, so the finalizer would only repeat a call that does
            // nothing.
            GC.SuppressFinalize(this);
        }

      
        ///<summary>Frees the memory used for this NativeString by calling FreeHGlobal.</summary>
        private unsafe void Clean()
        {
            // Nulling the pointer after the free makes a second Dispose, or the finalizer after
            // Dispose, return here and not free twice.
            if ((IntPtr)_handle == IntPtr.Zero)
                return;

            Marshal.FreeHGlobal(new IntPtr(_handle));
            _handle = null;
        }

        /// <summary>
        /// Finalizes this instance.
        /// </summary>
        ~NativeString()
        {
            Clean();
        }
    }
}
