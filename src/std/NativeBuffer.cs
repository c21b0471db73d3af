/*
 * Mirrors a 16-byte native buffer. Copying is delegated to native code, and Release frees its
 * storage.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace std
{
    using msclr.interop;
    using glm;
    using cysatix;

    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size = 16), MiscellaneousBits(64), DebugInfoInPDB]
    internal unsafe struct NativeBuffer
    {
        [SpecialName]
        public static void CopyFrom(NativeBuffer* _this, NativeBuffer* _right)
        {
            Module1.CopyNativeBuffer(_this, _right);
        }

        [SpecialName]
        public static void Release(NativeBuffer* _this)
        {
            // The first int is read as the storage pointer. When it is non-zero, the elements are
            // destroyed and the block deleted. The first three ints are then zeroed, so a second
            // Release frees nothing.
            if (*(int*)_this != 0)
            {
                Module1.DestroyBufferElements((NativeEmptyObject*)_this);
                Module1.delete((void*)*(int*)_this);
            }

            ((int*)_this)[0] = 0;
            ((int*)_this)[1] = 0;
            ((int*)_this)[2] = 0;
        }
    }
}
