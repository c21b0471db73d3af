/*
 * Mirrors a 12-byte native vector that holds three floats of 4 bytes each.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace glm
{
    using msclr.interop;
    using std;

    [StructLayout(LayoutKind.Sequential, Size=12), MiscellaneousBits(65), DebugInfoInPDB, NativeCppClass]
    internal unsafe struct NativeVector3
    {
        /// <summary>
        /// Copies the three floats one by one through float pointers, from _right into _this.
        /// </summary>
        [SpecialName]
        public static void CopyFrom(NativeVector3* _this, NativeVector3* _right)
        {
            ((float*)_this)[0] = ((float*)_right)[0];
            ((float*)_this)[1] = ((float*)_right)[1];
            ((float*)_this)[2] = ((float*)_right)[2];
        }
    }
}
