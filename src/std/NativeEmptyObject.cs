/*
 * Field-less native placeholder. NativeBuffer.Release reinterprets its pointer as this type to
 * destroy the elements.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std
{
    using msclr.interop;
    using cysatix;
    using glm;

    [MiscellaneousBits(64), NativeCppClass, DebugInfoInPDB]
    internal unsafe struct NativeEmptyObject
    {
        [SpecialName]
        public static void CopyFrom(NativeEmptyObject* _this, NativeEmptyObject* _right)
        {
        }
    }
}
