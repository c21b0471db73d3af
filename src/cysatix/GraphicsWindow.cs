/*
 * Wraps a native OpenGL graphics window for managed callers. Each constructor allocates a raw
 * block with Module1.@new, constructs the window in place and keeps the pointer in _gw.
 * MakeCurrent and SwapBuffers pass _gw straight to native functions, and Dispose deletes it and
 * sets _gw to null. After Dispose, the forwarding methods pass that null on.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace cysatix
{
    using std;
    using glm;
    using msclr.interop;

    public class GraphicsWindow : IDisposable
    {
        public enum AntiAliasing : int
        {
            None = 0
        }

        public unsafe GraphicsWindow(AntiAliasing antiAliasingType)
        {
            // Any value other than None, such as (AntiAliasing)4, throws before anything is
            // allocated, so nothing needs freeing on this path.
            if (antiAliasingType != AntiAliasing.None) { throw new Exception(); }
            cysatix.graphics.opengl.GraphicsWindow* memory = (cysatix.graphics.opengl.GraphicsWindow*)Module1.@new(88u);
            bool constructed = false;
            cysatix.graphics.opengl.GraphicsWindow* _this;

            try
            {
                // If the native constructor throws, constructed stays false and the finally block
                // deletes the raw block, so it does not leak. If @new returns null, construction
                // is skipped and _gw ends up null.
                _this = memory != null
                    ? Module1.ConstructGraphicsWindow(memory, cysatix.graphics.opengl.GraphicsWindow.AntiAliasing.None)
                    : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete(memory);
            }

            _gw = _this;
        }

        /// <summary>
        /// Uses the native constructor overload that takes no anti-aliasing argument, with the same
        /// allocate-then-construct guard.
        /// </summary>
        public unsafe GraphicsWindow()
        {
            cysatix.graphics.opengl.GraphicsWindow* memory = (cysatix.graphics.opengl.GraphicsWindow*)Module1.@new(88u);
            bool constructed = false;
            cysatix.graphics.opengl.GraphicsWindow* _this;

            try
            {
                _this = memory != null ? Module1.ConstructGraphicsWindow(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete(memory);
            }

            _gw = _this;
        }

        public unsafe void MakeCurrent()
        {
            Module1.GraphicsWindowMakeCurrent(_gw);
        }

        public unsafe void SwapBuffers()
        {
            Module1.GraphicsWindowSwapBuffers(_gw);
        }

        /// <summary>
        /// Frees the native window allocated in either constructor and clears _gw, so a second
        /// Dispose frees nothing.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false nothing is released, so only the public Dispose frees the
            // window.
            if (disposing)
            {
                Module1.delete(_gw);
                _gw = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe cysatix.graphics.opengl.GraphicsWindow* _gw;
    }
}
