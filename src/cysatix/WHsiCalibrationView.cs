/*
 * Wraps a native HSI calibration view. The constructor allocates and constructs it in place, and
 * Initialize, Render, Resize, SetRotation and SetNumberOfDivisions each forward to one native
 * function with _v. The wrapper enforces no order among these calls; any order the native view
 * needs is left to the caller. Dispose deletes the view and sets _v to null.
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

    public class WHsiCalibrationView : IDisposable
    {
        public unsafe WHsiCalibrationView()
        {
            cysatix.graphics.opengl.HsiCalibrationView* memory = (cysatix.graphics.opengl.HsiCalibrationView*)Module1.@new(344u);
            bool constructed = false;
            cysatix.graphics.opengl.HsiCalibrationView* _this;
            try
            {
                // A throw from the native constructor leaves constructed false, so the finally
                // block frees the raw block.
                _this = memory != null ? Module1.ConstructHsiCalibrationView(memory) : null;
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
            Module1.HsiCalibrationViewInitialize(_v);
        }

        public unsafe void Render()
        {
            Module1.HsiCalibrationViewRender(_v);
        }

        /// <summary>
        /// Both ints are cast to uint unchecked, so a negative value wraps: a height of -1 arrives
        /// as 4294967295. Height is passed before width, in the order taken.
        /// </summary>
        public unsafe void Resize(int height, int width)
        {
            Module1.HsiCalibrationViewResize(_v, (uint)height, (uint)width);
        }

        public unsafe void SetRotation(float yaw, float pitch, float roll)
        {
            Module1.HsiCalibrationViewSetRotation(_v, yaw, pitch, roll);
        }

        /// <summary>
        /// Passed through unchanged, including zero.
        /// </summary>
        public unsafe void SetNumberOfDivisions(uint numOfDivisions)
        {
            Module1.HsiCalibrationViewSetNumberOfDivisions(_v, numOfDivisions);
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

        private unsafe cysatix.graphics.opengl.HsiCalibrationView* _v;

    }
}
