/*
 * Wraps a native basic sensor view: the constructor allocates and constructs it in place, and the
 * instance methods forward yaw, pitch, roll and a sensor type integer to it through _v.
 * IsOnlyOpenGlV11 is static and needs no view. Dispose deletes the native object and sets _v to
 * null.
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

    public class WBasicSensorView : IDisposable
    {
        public unsafe WBasicSensorView()
        {
            cysatix.graphics.opengl.BasicSensorView* memory = (cysatix.graphics.opengl.BasicSensorView*)Module1.@new(444u);
            bool constructed = false;
            cysatix.graphics.opengl.BasicSensorView* _this;

            try
            {
                // A throw from the native constructor leaves constructed false, so the finally
                // block deletes the raw block. A null allocation leaves _v null.
                _this = memory != null ? Module1.ConstructBasicSensorView(memory) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete(memory);
            }

            _v = _this;
        }

        public unsafe void SetRotation(float yaw, float pitch, float roll)
        {
            Module1.BasicSensorViewSetRotation(_v, yaw, pitch, roll);
        }

        /// <summary>
        /// The int is passed through without range checks.
        /// </summary>
        public unsafe void SensorTypeDetermined(int type)
        {
            Module1.BasicSensorViewSetSensorType(_v, type);
        }

        /// <summary>
        /// The bool crosses the native boundary as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsOnlyOpenGlV11()
        {
            return Module1.CheckOnlyOpenGlV11();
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

        private unsafe cysatix.graphics.opengl.BasicSensorView* _v;
    }
}
