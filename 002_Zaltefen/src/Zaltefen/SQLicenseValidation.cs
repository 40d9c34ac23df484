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

        /// <summary>
        /// The native licence client answers through ejx or ejy, with selfContext as their context.
        /// </summary>
        unsafe public void Validate(String key)
        {
            NativeMethods.SQLicenseValidate(key, &NativeMethods.ejx, &NativeMethods.ejy, selfContext);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The native licence client answers through ejv or ejw, with selfContext as their context.
        /// </summary>
        unsafe public void PhoneHome(String key)
        {
            NativeMethods.SQLicensePhoneHome(key, &NativeMethods.ejv, &NativeMethods.ejw, selfContext);
            GC.KeepAlive(this);
        }

        public ISQLicenseValidationCallback GetNativeCallback()
        {
            return this.callback;
        }
    }
}
