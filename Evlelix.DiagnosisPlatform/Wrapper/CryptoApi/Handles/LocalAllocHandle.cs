using System.Runtime.InteropServices;

using Microsoft.Win32.SafeHandles;

namespace Evlelix.DiagnosisPlatform.Wrapper.CryptoApi.Handles
{
    /// <summary>
    /// The LocalAllocHandle is required for handling the memory allocation
    /// performed internally by the <see cref="Native.Crypt32Methods"/>.
    /// </summary>
    internal sealed class LocalAllocHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalAllocHandle"/> class.
        /// The constructor is private so the class can only be instanciated via the static
        /// Alloc method.
        /// </summary>
        private LocalAllocHandle()
            : base(true)
        {
        }

        /// <summary>
        /// Alocates memory and creates a LocalAllocHandle.
        /// </summary>
        /// <param name="bufferSize">The expected alocated buffer size.</param>
        /// <returns>The new allocated memory.</returns>
        public static LocalAllocHandle Alloc(int bufferSize)
        {
            // Create new instance.
            var buffer = new LocalAllocHandle();

            // Allocate the memory.
            var hAlloc = Marshal.AllocHGlobal(bufferSize);

            // Save set the returned handle.
            buffer.SetHandle(hAlloc);

            return buffer;
        }

        /// <inheritdoc />
        protected override bool ReleaseHandle()
        {
            // Free the memory.
            Marshal.FreeHGlobal(this.handle);

            return true;
        }
    }
}
