/*
 * Mirrors native container and placeholder types. The 16-byte container delegates copying and
 * destruction to native functions, while the two field-less structs make copying a no-op.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace std
{
    using glm;
    using msclr.interop;
    using cysatix;

    [MiscellaneousBits(64), DebugInfoInPDB, NativeCppClass, StructLayout(LayoutKind.Sequential, Size=16)]
    internal unsafe struct NativeContainer
    {
        [SpecialName]
        public static void CopyFrom(NativeContainer* _this, NativeContainer* _right)
        {
            Module1.CopyNativeContainer(_this, _right);
        }

        /// <summary>
        /// All teardown happens in the native function.
        /// </summary>
        [SpecialName]
        public static void Destroy(NativeContainer* _this)
        {
            Module1.DestroyNativeContainer(_this);
        }
    }

    [DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
    internal unsafe struct NativeEmptyValue
    {
        /// <summary>
        /// The struct declares no fields, so there is nothing to copy.
        /// </summary>
        [SpecialName]
        public static void CopyFrom(NativeEmptyValue* _this, NativeEmptyValue* _right)
        {

        }
    }

    [DebugInfoInPDB, MiscellaneousBits(64), NativeCppClass]
    internal unsafe struct NativeEmptyMarker
    {
        [SpecialName]
        public static void CopyFrom(NativeEmptyMarker* _this, NativeEmptyMarker* _right)
        {
        }
    }
}
