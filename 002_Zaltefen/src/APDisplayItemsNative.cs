using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// The native display items, over Windows Forms' Screen. Monitors are addressed by their index in
/// the list that APDIUpdateDisplays takes, or that the first use takes; an index outside it gives a
/// null handle, an empty rectangle and 0 by 0.
/// </summary>
internal partial class NativeMethods
{
  private static bool _extendedDisplayRunning;
  private static Screen[] _monitors;

  private static Screen[] Monitors
  {
    get
    {
      if (_monitors == null)
      {
        APDIUpdateDisplays();
      }
      return _monitors;
    }
  }

  internal static void APDISetExtendedDisplayRunning([MarshalAs(UnmanagedType.U1)] bool running)
  {
    _extendedDisplayRunning = running;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool APDIIsExtendedDisplayRunning()
  {
    return _extendedDisplayRunning;
  }

  internal static void APDIUpdateDisplays()
  {
    _monitors = Screen.AllScreens;
  }

  internal static int APDIGlobalMonitorCount()
  {
    return Monitors.Length;
  }

  internal static unsafe int APDIMonitorForHWND(HWND__* hwnd)
  {
    return Array.IndexOf(Monitors, Screen.FromHandle((IntPtr)hwnd));
  }

  internal static int APDIMonitorForRect(tagRECT rect)
  {
    return Array.IndexOf(Monitors, Screen.FromRectangle(Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom)));
  }

  internal static unsafe HMONITOR__* APDIHandleForMonitorAtIndex(int idx)
  {
    // On Windows a Screen's hash code is its monitor handle; elsewhere it still names that monitor.
    return idx >= 0 && idx < Monitors.Length ? (HMONITOR__*)Monitors[idx].GetHashCode() : null;
  }

  internal static tagRECT APDIRectForMonitorAtIndex(int idx)
  {
    tagRECT rect = new tagRECT();
    if (idx >= 0 && idx < Monitors.Length)
    {
      Rectangle bounds = Monitors[idx].Bounds;
      rect.left = bounds.Left;
      rect.top = bounds.Top;
      rect.right = bounds.Right;
      rect.bottom = bounds.Bottom;
    }
    return rect;
  }

  internal static unsafe void APDIResolutionForMonitorAtIndex(int idx, int* width, int* height)
  {
    tagRECT rect = APDIRectForMonitorAtIndex(idx);
    *width = rect.right - rect.left;
    *height = rect.bottom - rect.top;
  }

  /// <summary>
  /// Only the windows of this process are known here; any other window has no clipped content.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool APDIHasClippedContentForWindow(HWND__* window)
  {
    Control control = Control.FromHandle((IntPtr)window);
    return control != null && !Screen.FromHandle((IntPtr)window).Bounds.Contains(control.Bounds);
  }

  /// <summary>
  /// winList is the caller's array of *winCount entries; on return *winCount is the number filled
  /// with this process's open windows other than selectedApp, or 0 when the host is not hidden.
  /// </summary>
  internal static unsafe void APDIGetExcludeList(int* winCount, void** winList, HWND__* selectedApp, [MarshalAs(UnmanagedType.U1)] bool hideHostProcess)
  {
    int filled = 0;
    if (hideHostProcess)
    {
      foreach (Form form in Application.OpenForms)
      {
        if (filled < *winCount && form.Handle != (IntPtr)selectedApp)
        {
          winList[filled++] = form.Handle.ToPointer();
        }
      }
    }
    *winCount = filled;
  }
}
