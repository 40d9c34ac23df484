// Stands in for the C runtime and the Windows calls that the native module links against, done
// for real through .NET: allocation, copying, time, strstr, GUID comparison, the Windows version
// check and exit-time functions.
using System;
using System.Runtime.InteropServices;

internal partial class NativeMethods
{
  internal static unsafe void* @new(ulong _Size)
  {
    return Marshal.AllocHGlobal((IntPtr)(long)_Size).ToPointer();
  }

  internal static unsafe void free(void* _Block)
  {
    Marshal.FreeHGlobal((IntPtr)_Block);
  }

  internal static unsafe void free(ulong _Block)
  {
    free((void*)_Block);
  }

  // The large-block allocator; its blocks are freed like any other.
  internal static unsafe void* AllocateLarge(ulong _Bytes)
  {
    return @new(_Bytes);
  }

  // new[] and delete[] of the marshal buffer, which the module holds as a 64-bit value.
  internal static unsafe long NewArray(ulong _Size)
  {
    return (long)@new(_Size);
  }

  internal static unsafe void DeleteArray(long _Block)
  {
    free((void*)_Block);
  }

  internal static unsafe void* memmove(void* _Dst, void* _Src, ulong _Size)
  {
    Buffer.MemoryCopy(_Src, _Dst, _Size, _Size);
    return _Dst;
  }

  internal static unsafe long _time64(long* _Time)
  {
    long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    if (_Time != null)
    {
      *_Time = now;
    }
    return now;
  }

  // strstr: the first place _SubString stands in _String, or null.
  internal static unsafe sbyte* fty(sbyte* _String, sbyte* _SubString)
  {
    for (sbyte* start = _String; ; start++)
    {
      int i = 0;
      while (_SubString[i] != 0 && start[i] == _SubString[i])
      {
        i++;
      }
      if (_SubString[i] == 0)
      {
        return start;
      }
      if (*start == 0)
      {
        return null;
      }
    }
  }

  internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
  {
    return ((long*)rguid1)[0] == ((long*)rguid2)[0] && ((long*)rguid1)[1] == ((long*)rguid2)[1] ? 1 : 0;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsWindowsVersionOrGreater(ushort wMajorVersion, ushort wMinorVersion, ushort wServicePackMajor)
  {
    OperatingSystem os = Environment.OSVersion;
    string servicePack = os.ServicePack.Replace("Service Pack", "").Trim();
    return new Version(os.Version.Major, os.Version.Minor, servicePack.Length == 0 ? 0 : int.Parse(servicePack))
      >= new Version(wMajorVersion, wMinorVersion, wServicePackMajor);
  }

  internal static unsafe int _atexit_m(delegate*<void> _Function)
  {
    IntPtr function = (IntPtr)_Function;
    AppDomain.CurrentDomain.ProcessExit += (sender, e) => ((delegate*<void>)function)();
    return 0;
  }
}
