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
    /// This class represents a marshalling context node for cleaning up a 'char*'
    /// string that was allocated via Marshal::StringToHGlobalUni.
    /// </summary>
    internal class UnmanagedString : context_node_base, IDisposable
    {
        /// <summary>
        /// On return, *_to_object points at a copy of the string in UTF-16 that this object owns.
        /// The caller must not free it or use it after Dispose.
        /// </summary>
        public unsafe UnmanagedString(char** _to_object, string _from_object)
        {
            // StringToHGlobalUni returns IntPtr.Zero for a null string, so a null input gives a
            // null char pointer.
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip.ToPointer();
        }

        /// <summary>
        /// The zero check covers a null source string, since nothing was allocated for it, and a
        /// string already freed, since _ip is cleared after freeing.
        /// </summary>
        private void FreeString()
        {
            if (_ip != IntPtr.Zero)
                Marshal.FreeHGlobal(_ip);
            _ip = IntPtr.Zero;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // _ip is cleared after freeing, so a second Dispose frees nothing.
            if (disposing)
            {
                if (_ip != IntPtr.Zero)
                    Marshal.FreeHGlobal(_ip);
                _ip = IntPtr.Zero;
                return;
            }

            this.FreeString();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private IntPtr _ip;
    }
}
