using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace msclr.interop
{
    using std;
    using glm;
    using cysatix;

    /// <summary>
    /// This class represents a marshalling context node for a native buffer.
    /// </summary>
    internal class NativeMemoryHandle : context_node_base, IDisposable
    {
        /// <summary>
        /// Frees through the same Module1.delete as the disposing path, so both branches of Dispose
        /// release the buffer the same way, and clears _ptr.
        /// </summary>
        private unsafe void FreeMemory()
        {
            Module1.delete(_ptr);
            _ptr = null;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Whichever branch runs, _ptr is reset, so a second Dispose passes null to delete.
            if (disposing)
            {
                Module1.delete(_ptr);
                _ptr = null;
                return;
            }

            this.FreeMemory();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe sbyte* _ptr;
    }
}
