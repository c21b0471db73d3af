/*
 * Holds marshalling nodes whose resources must be released together. Nodes are appended to
 * _clean_up_list, and Dispose(true) disposes each of them through CleanUp.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace msclr.interop
{
    using std;
    using glm;
    using cysatix;

    internal class marshal_context : IDisposable
    {
        /// <summary>
        /// Enumerated from first to last, so nodes are disposed in the order they were added.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        public marshal_context()
        {
        }

        private void CleanUp()
        {
            // Nodes that are not IDisposable are skipped. The list is cleared afterwards, so a
            // second Dispose disposes nothing.
            foreach (object node in _clean_up_list)
            {
                IDisposable disposable = node as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
            _clean_up_list.Clear();
        }

        /// <summary>
        /// With disposing false nothing is cleaned up.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.CleanUp();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
