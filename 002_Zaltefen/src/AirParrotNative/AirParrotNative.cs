using System;
using System.Runtime.InteropServices;

namespace AirParrotNative
{
    /// <summary>
    /// Managed side of the native connection controller, which reports to the caller's callback
    /// through _APConnectionControllerDidUpdateAvailableDeviceListCallback.
    /// </summary>
    public class AirParrotNative
    {
        private IAirParrotNativeCallback callback;
        private GCHandle voidContextHandle;
        private unsafe void* selfContext;

        public unsafe AirParrotNative(IAirParrotNativeCallback callback)
        {
            this.callback = callback;
            // As in SQLicenseValidation, the GCHandle is the native context and is never freed.
            voidContextHandle = GCHandle.Alloc(this);
            selfContext = ((IntPtr)voidContextHandle).ToPointer();
            NativeMethods.APConnectionControllerCreate(&NativeMethods._APConnectionControllerDidUpdateAvailableDeviceListCallback, selfContext);
        }

        public IAirParrotNativeCallback GetNativeCallback()
        {
            return this.callback;
        }
    }
}
