/*
 * Declares an opaque 80-byte value type laid out like a native class. Its static Finalize passes a
 * pointer to the value to native cleanup.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace extensions.core_api.cast_channel
{
    [StructLayout(LayoutKind.Sequential, Size = 80)]
    [NativeCppClass]
    [UnsafeValueType]
    unsafe struct CastMessage
    {
        private Int64 buffer;

        [SpecialName]
        public static void Finalize(CastMessage* __unmanaged)
        {
            NativeMethods._Finalize(__unmanaged);
        }
    }
}
