using System;
using System.Runtime.InteropServices;

namespace Rage.Native
{
    /// <summary>
    /// Points to any kind of native heap data.
    /// </summary>
    public sealed unsafe class NativePointer : IDisposable
    {
        /// <summary>
        /// The default is 128 bytes, which matches the parameterless constructor. The length is not
        /// validated.
        /// </summary>
        private int size = 128;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="NativePointer"/> class.
        /// </summary>
        public NativePointer()
        {
            Pointer = (byte*)Marshal.AllocHGlobal(128);
            NativeWindow.SetMemory(Pointer, 0, 128);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NativePointer"/> class.
        /// </summary>
        /// <param name="length">The length.</param>
        public NativePointer(int length)
        {
            size = length;
            Pointer = (byte*)Marshal.AllocHGlobal(length);
            NativeWindow.SetMemory(Pointer, 0, length);
        }

        /// <summary>
        /// Finalizes an instance of the <see cref="NativePointer"/> class.
        /// </summary>
        ~NativePointer()
        {
            Free();
        }
        
        internal byte* Pointer
        {
            get;
            private set;
        }

        internal IntPtr Address
        {
            get => (IntPtr)Pointer;
            private set => Pointer = (byte*)(void*)value;
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing,
        /// releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Free();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets the value at the memory location.
        /// </summary>
        /// <typeparam name="ReturnType">The type of the return type.</typeparam>
        /// <returns>ReturnType.</returns>
        public ReturnType GetValue<ReturnType>() where ReturnType : struct
        {
            return (ReturnType)Convert.ChangeType(
                Marshal.PtrToStructure(
                    (IntPtr)Pointer,
                    typeof(ReturnType)
                ),
                typeof(ReturnType)
            );
        }

        /// <summary>
        /// Sets the value at the memory location.
        /// </summary>
        /// <typeparam name="ReturnType">The type of the return type.</typeparam>
        public void SetValue<ReturnType>(ReturnType value) where ReturnType : struct
        {
            // fDeleteOld is true, so any structure already in the buffer is freed first. The value
            // must fit in the allocated size.
            Marshal.StructureToPtr(value, (IntPtr)Pointer, true);
        }

        private void Free()
        {
            // Free sets Pointer to null, so calling Dispose more than once, or the finalizer
            // running afterwards, does not free the block twice.
            if (Pointer != null)
            {
                Marshal.FreeHGlobal((IntPtr)Pointer);
                Pointer = (byte*)IntPtr.Zero;
            }
        }
    }
}
