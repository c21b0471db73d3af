/*
 * Mirrors a 28-byte native string and sets up or resets its ints in place.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace std
{
    using glm;
    using msclr.interop;
    using cysatix;

    [StructLayout(LayoutKind.Sequential, Size = 28), UnsafeValueType, MiscellaneousBits(64), NativeCppClass, DebugInfoInPDB]
    internal unsafe struct NativeString
    {
        [SpecialName]
        public static void InitFrom(
            NativeString* _this,
            NativeString* _right)
        {
            ((int*)_this)[5] = 15;
            ((int*)_this)[4] = 0;
            *(sbyte*)_this = 0;
            // Before this call, _this holds the same values Reset leaves. The copy from _right
            // starts at 0 with a count of uint.MaxValue.
            Module1.AssignNativeString(_this, _right, 0u, uint.MaxValue);
        }

        [SpecialName]
        public static void Reset(
            NativeString* _this)
        {
            // The first int is deleted only when the sixth is at least 16: with 15 nothing is
            // freed, with 31 the block is deleted. Resetting restores 15, so a second Reset frees
            // nothing.
            if ((uint)((int*)_this)[5] >= 16)
                Module1.delete((void*)*(int*)_this);

            ((int*)_this)[5] = 15;
            ((int*)_this)[4] = 0;
            *(sbyte*)_this = 0;
        }
    }
}
