/*
 * Wraps a native sensor alignment view with the same allocate, construct-in-place and delete
 * pattern as the other views. Initialize, Render and Resize forward to native functions with _v.
 * Dispose deletes the view and sets _v to null.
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

    public class WSensorAlignmentView : IDisposable
    {
        public unsafe WSensorAlignmentView()
        {
            cysatix.graphics.opengl.SensorAlignmentView* memory = (cysatix.graphics.opengl.SensorAlignmentView*)Module1.@new(312u);
            bool constructed = false;
            cysatix.graphics.opengl.SensorAlignmentView* _this;

            try
            {
                // A throw from the native constructor leaves constructed false, so the finally
                // block frees the raw block.
                _this = memory != null ? Module1.ConstructSensorAlignmentView(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete(memory);
            }

            _v = _this;
        }

        public unsafe void Initialize()
        {
            Module1.SensorAlignmentViewInitialize(_v);
        }

        public unsafe void Render()
        {
            Module1.SensorAlignmentViewRender(_v);
        }

        /// <summary>
        /// The casts are unchecked: a width of -5 arrives as 4294967291. Height goes first.
        /// </summary>
        public unsafe void Resize(int height, int width)
        {
            Module1.SensorAlignmentViewResize(_v, (uint)height, (uint)width);
        }

        /// <summary>
        /// Frees the native view and clears _v, so a second Dispose frees nothing.
        /// </summary>
        protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Module1.delete(_v);
                _v = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private unsafe cysatix.graphics.opengl.SensorAlignmentView* _v;

    }
}
