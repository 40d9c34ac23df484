/*
 * Wraps native display and monitor functions in a static class that keeps no state. Each method
 * passes its arguments straight to a NativeMethods entry and, where there is one, returns its
 * result unchanged. Members that take or return handles or pointers are unsafe, so callers need an
 * unsafe context and must supply valid native handles and out-pointers.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Threading;

namespace Zaltefen
{
    public static class APDisplayItems
    {
        /// <summary>
        /// The U1 attribute marks the flag as a one-byte boolean.
        /// </summary>
        public static void SetExtendedDisplayRunning([MarshalAs(UnmanagedType.U1)] bool running)
        {
            NativeMethods.APDISetExtendedDisplayRunning(running);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool IsExtendedDisplayRunning()
        {
            return NativeMethods.APDIIsExtendedDisplayRunning();
        }

        public static void UpdateDisplays()
        {
            NativeMethods.APDIUpdateDisplays();
        }

        public static int GlobalMonitorCount()
        {
            return NativeMethods.APDIGlobalMonitorCount();
        }

        unsafe public static int MonitorForHWND(HWND__* hwnd)
        {
            return NativeMethods.APDIMonitorForHWND(hwnd);
        }

        public static int MonitorForRect(tagRECT rect)
        {
            return NativeMethods.APDIMonitorForRect(rect);
        }

        unsafe public static HMONITOR__* HandleForMonitorAtIndex(int idx)
        {
            return NativeMethods.APDIHandleForMonitorAtIndex(idx);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public static bool HasClippedContentForWindow(HWND__* window)
        {
            return NativeMethods.APDIHasClippedContentForWindow(window);
        }

        public static tagRECT RectForMonitorAtIndex(int idx)
        {
            return NativeMethods.APDIRectForMonitorAtIndex(idx);
        }

        /// <summary>
        /// Results come back through the two out-pointers rather than a return value, so both must
        /// point at writable ints.
        /// </summary>
        unsafe public static void ResolutionForMonitorAtIndex(int idx, int* width, int* height)
        {
            NativeMethods.APDIResolutionForMonitorAtIndex(idx, width, height);
        }

        /// <summary>
        /// hideHostProcess arrives as an int and Convert.ToBoolean turns it into a bool, so any
        /// nonzero value, such as 2 or -1, means true and only 0 means false.
        /// </summary>
        unsafe public static void GetExcludeList(int* winCount, void** winList, HWND__* selectedApp, int hideHostProcess)
        {
            NativeMethods.APDIGetExcludeList(winCount, winList, selectedApp, Convert.ToBoolean(hideHostProcess));
        }
    }

}
