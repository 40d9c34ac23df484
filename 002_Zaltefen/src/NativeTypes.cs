/*
 * Declares the native structs, handle types and enums that the rest of NativeMethods passes by
 * pointer or by value. Most structs are opaque, with a fixed Size and no fields, so managed code
 * can hold a pointer to one but never looks inside. Where a single value is read, one private
 * field gives it a type and an offset, as with the Int64 slots of the 8-byte structs,
 * _SQJPEGEncoder's Single and _SQMDNSEnumerate's Byte. tagRECT is the only struct with public
 * named fields, and SQLogMessage relies on the order of _SQLogLevel's members.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// The native types that the native module names, declared as the C++/CLI compiler emits them:
// opaque, with a pointer-sized first field only where the module reads one.
#pragma warning disable 169

namespace std
{
    /// <summary>
    /// An 8-byte struct with one Int64 gives a single 64-bit slot at offset 0, and the other 8-byte
    /// structs declared this way work the same.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct ll { private Int64 buffer; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct lm { private Int64 buffer; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct ln { private Int64 buffer; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct lo { private Int64 buffer; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct lr { private Int64 buffer; }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct ls { private Int64 buffer; }
    /// <summary>
    /// Size = 1 with no field leaves nothing to read, so a pointer to the struct is all that code
    /// can handle.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct lt { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct lu { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct lv { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct lw { }
    /// <summary>
    /// These sixteen bytes have no field, so managed code never reads them; __ExceptionPtrDestroy
    /// and __ExceptionPtrCopy take the struct by pointer and leave it as it is.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] struct exception_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct _Iterator_base12 { private Int64 buffer; }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _Container_base0 { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _Fake_allocator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _Fake_proxy_ptr_impl { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _Equal_allocators { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct ou { }
    /// <summary>
    /// StringClear and StringAssignContents receive pointers to this struct and change nothing.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct basic_string { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _Compressed_pair { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct allocator { }
    /// <summary>
    /// _Bxty is a nested type, not a field, so the outer struct's 8 bytes stay unreadable and only
    /// _Bxty carries an Int64 slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct _String_val
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] internal struct _Bxty { private Int64 buffer; }
    }
}

namespace msclr.interop.details
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct char_buffer { private Int64 buffer; }
}

namespace google.protobuf
{
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct Arena { }
}

namespace google.protobuf.@internal
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct ArenaStringPtr { private Int64 buffer; }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct pu { }
}

namespace Gdiplus
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct GraphicsPath { private Int64 buffer; }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct GpPath { }
}

namespace Zaltefen.Native
{
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct APApplication { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct APDisplay { }
}

namespace al { [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct __clr_placement_new_t { } }
namespace p { [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct __clr_placement_new_t { } }
namespace aa { [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct __clr_placement_new_t { } }
namespace ak { [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct __clr_placement_new_t { } }
namespace ad { [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct __clr_placement_new_t { } }
namespace ac { [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct __clr_placement_new_t { } }
namespace w { [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct __clr_placement_new_t { } }
namespace ab { [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct __clr_placement_new_t { } }
namespace j { [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct __clr_placement_new_t { } }
namespace ah { [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct __clr_placement_new_t { } }
namespace ap { [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct __clr_placement_new_t { } }
namespace af { [StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct __clr_placement_new_t { } }

/// <summary>
/// Sixteen bytes is the size of a GUID, and IsEqualGUID reads the struct as two longs, so a smaller
/// Size would make that read run past the struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] [NativeCppClass] struct _GUID { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct IUnknown { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct IAudioEndpointVolumeCallback { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _APAudioCaptureMethod { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct _APHLSAVIOBuffer { private Int64 buffer; }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _APHLSServer { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _SQSocketSet { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _APMediaCapture { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct _APWindowsInputCapture { private Int64 buffer; }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _APInputCapture { }
/// <summary>
/// Size = 4 is exactly one Single, so imageCompression sits at offset 0 and the struct has no
/// padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] struct _SQJPEGEncoder { private Single imageCompression; }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _SQTimer { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct CastChannelContext { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _SQData { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct _APOAirPlayMediaConnection { private Int64 buffer; }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct sockaddr { }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct _APOCastMediaConnection { private Int64 buffer; }
[StructLayout(LayoutKind.Sequential, Size = 8)] [NativeCppClass] struct _APOCastMirroringConnection { private Int64 buffer; }
/// <summary>
/// Size = 1 is the single Byte running; SQMDNSEnumerateStopInternal and SQMDNSEnumerateBrowseReply
/// take the struct by pointer and do not touch it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _SQMDNSEnumerate { private Byte running; }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct __APDevice { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _DNSServiceRef_t { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _SQString { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct _SQHTTPRequestManager { }
[StructLayout(LayoutKind.Sequential, Size = 1)] [NativeCppClass] struct __APConnectionController { }

// Win32 handle and rectangle structs, public as APDisplayItems exposes them.
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] public struct HWND__ { }
/// <summary>
/// APDIHandleForMonitorAtIndex casts a Screen's hash code to a pointer of this type, so the pointer
/// carries a handle value rather than the address of a struct to read.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)] [NativeCppClass] public struct HMONITOR__ { }
/// <summary>
/// The struct holds edges, not a size: width is right minus left and height is bottom minus top, so
/// 1920,0 to 3840,1080 gives 1920 by 1080. The default value, with all edges 0, is what an index
/// outside the monitor list yields.
/// </summary>
public struct tagRECT
{
    public Int32 left;
    public Int32 top;
    /// <summary>
    /// right and bottom come from Rectangle.Right and Rectangle.Bottom, which are X plus Width and
    /// Y plus Height, so they lie one past the last pixel.
    /// </summary>
    public Int32 right;
    public Int32 bottom;
}

/// <summary>
/// Without explicit values the members are numbered from 0 upward in the order written, so
/// inserting or reordering one changes the values of those after it.
/// </summary>
enum _audio_state { kAPNCAudioStateInited, kAPNCAudioStateStarted, kAPNCAudioStateStopped, kAPNCAudioStateError }
enum APNCCastMirroringState { kAPNCCastMirroringStateInited, kAPNCCastMirroringStateAudio, kAPNCCastMirroringStateAudioPaused, kAPNCCastMirroringStateAudioPausing, kAPNCCastMirroringStateAudioWarming, kAPNCCastMirroringStateStopped }
/// <summary>
/// The enum has a single member, 0, which SQObjectGetType returns for any object.
/// </summary>
enum _SQObjectType { kSQObjectTypeString }
/// <summary>Most severe first: a message is written when its level is at or below the set one.</summary>
enum _SQLogLevel { level_error, level_warning, level_info, level_debug, level_verbose }
