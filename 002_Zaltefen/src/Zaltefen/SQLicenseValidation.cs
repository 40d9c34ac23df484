using System;
using Zaltefen;
using System.Runtime.InteropServices;

namespace Zaltefen
{
    public class SQLicenseValidation
    {
        private ISQLicenseValidationCallback callback;
        private GCHandle voidContextHandle;
        private unsafe void* selfContext;



        public unsafe SQLicenseValidation(ISQLicenseValidationCallback callback)
        {
            this.callback = callback;
            // The GCHandle keeps this instance alive and reachable through selfContext. It is
            // never freed here, so the object is not collected.
            voidContextHandle = GCHandle.Alloc(this);
            selfContext = ((IntPtr)voidContextHandle).ToPointer();
        }

        unsafe public void SetUseQAEndpoints([MarshalAs(UnmanagedType.U1)] bool useQAEndpoints)
        {
            NativeMethods.APRFSetUseQAEndpoints(useQAEndpoints);
            // Keeps this instance reachable until the native call returns.
            GC.KeepAlive(this);
        }

        public ISQLicenseValidationCallback GetNativeCallback()
        {
            return this.callback;
        }
    }
}
