/*
 * Static helpers that sit between managed code and a native, C-style layer of structs, pointers
 * and callbacks. Many members read or write the first pointer-sized field of a native struct,
 * return their argument unchanged, or do nothing. The placement `@new` overloads return the
 * address they are given, so construction happens in memory the caller already owns. The
 * allocation and string helpers follow the size rules and self-assignment guards of the C++
 * standard library. The native callbacks near the end turn a context pointer back into a
 * `GCHandle`, so the handle must still be allocated when the native side calls back.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class NativeMethods
{
  /// <summary>
  /// Placement form: nothing is allocated and the size argument is ignored, so the caller must
  /// supply storage of at least that size at `_Where`.
  /// </summary>
  internal static unsafe void* @new(ulong __unnamed000, void* _Where, al.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool GUIDEquals(_GUID* guidOne, _GUID* guidOther)
  {
    // `IsEqualGUID` returns a native integer; any nonzero value becomes `true`.
    return IsEqualGUID(guidOne, guidOther) != 0;
  }

  internal static unsafe void ExceptionPtrDestroy(std.exception_ptr* a)
  {
    __ExceptionPtrDestroy(a);
  }

  [SpecialName]
  internal static unsafe std.exception_ptr* ExceptionPtrAssign(std.exception_ptr* a, std.exception_ptr* _Rhs)
  {
    // `__ExceptionPtrCopy` does the copy; returning `a` lets assignments be chained, as with a C++
    // assignment operator.
    __ExceptionPtrCopy(a, _Rhs);
    return a;
  }

  internal static unsafe std._Iterator_base12* IteratorBaseAssign(std._Iterator_base12* a, std._Iterator_base12* _Right)
  {
    *(long*)a = *(long*)_Right;
    return a;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsWindows7OrGreater()
  {
    // Asks for major 6, minor 1, service pack 0, which is the version number of Windows 7; later
    // versions also pass because the check is "or greater".
    return IsWindowsVersionOrGreater(6, 1, 0);
  }

  internal static unsafe IAudioEndpointVolumeCallback* dyf(IAudioEndpointVolumeCallback* a)
  {
    return a;
  }

  internal static unsafe IUnknown* dyg(IUnknown* a)
  {
    return a;
  }

  internal static unsafe void dyi()
  {
    // Registers `dyj` with `_atexit_m` so that it runs at exit instead of being called here; `dyk`
    // does the same for `dyl`.
    _atexit_m(&dyj);
  }

  internal static unsafe void dyk()
  {
    _atexit_m(&dyl);
  }

  internal static unsafe void dyn(_APAudioCaptureMethod* self)
  {
  }

  internal static unsafe sbyte* dze(sbyte* _Ptr)
  {
    return _Ptr;
  }

  internal static unsafe sbyte* strstr(sbyte* _String, sbyte* _SubString)
  {
    return fty(_String, _SubString);
  }

  internal static unsafe void av_hls_log_callback(void* d, int l, sbyte* c, sbyte* va)
  {
  }

  internal static unsafe void APHLSAVIOBufferDestroy(_APHLSAVIOBuffer* buffer, byte preserveBuffer)
  {
    // The first pointer-sized field of the buffer struct holds the data pointer.
    ulong data = (ulong)(*(long*)buffer);
    // When `preserveBuffer` is nonzero the data block is left for its other owner; the struct
    // itself is freed in both cases, so `buffer` must not be used after this call.
    if (data != 0uL && preserveBuffer == 0)
    {
      free(data);
    }
    free(buffer);
  }

  internal static unsafe void APHLSServerGetScaledSize(_APHLSServer* self, int scrWidth, int scrHeight, int maxWidth, int maxHeight, int* scaledWidth, int* scaledHeight)
  {
    float scale;
    float widthRatio;
    float width;
    float heightRatio;
    float height = (float)scrHeight;
    // The smaller of the two ratios is used, so the result fits inside both limits and the aspect
    // ratio is kept. Example: source 1000x500 with limit 750x750 gives widthRatio 0.75 and
    // heightRatio 1.5, so the scale is 0.75.
    heightRatio = maxHeight / height;
    width = (float)scrWidth;
    widthRatio = maxWidth / width;
    // When the two ratios are equal, `widthRatio` is taken; a zero source height makes
    // `heightRatio` infinite, so for a positive limit the width ratio wins.
    if (heightRatio < widthRatio)
    {
      scale = heightRatio;
    }
    else
    {
      scale = widthRatio;
    }
    *scaledWidth = (int)(width * scale) & -4;
    *scaledHeight = (int)(height * scale) & 268435452;
  }

  internal static unsafe void dzn(_SQSocketSet* socketSet, int tag, void* context)
  {
  }

  internal static unsafe void dzr(_SQSocketSet* socketSet, int tag, sbyte* passwordBuffer, int bufferLength, [MarshalAs(UnmanagedType.U1)] bool retrying, void* context)
  {
  }

  internal static unsafe void dzv(_SQSocketSet* socketSet, int tag, int sendTag, ulong bytesSent, void* context)
  {
  }

  internal static unsafe long dzw(long* _Time)
  {
    // Passes the pointer straight to `_time64`, which returns the current time and also stores it
    // through `_Time` when that pointer is non-null.
    return _time64(_Time);
  }

  internal static unsafe byte APMediaCaptureIsOK(_APMediaCapture* self)
  {
    // Reports success unconditionally; the capture object is never inspected.
    return 1;
  }

  internal static unsafe void* @new(ulong __unnamed000, void* _Where, p.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe void eaj(std._Container_base0* a)
  {
  }

  internal static unsafe std.ll* eaw(std.lm* a)
  {
    // Reads the first 8 bytes of the container as a pointer; `ebb` and `fua` do the same for
    // `std.lo`.
    return (std.ll*)(*(long*)a);
  }

  internal static unsafe void eax(std.lm* a)
  {
    ebk(a);
  }

  internal static unsafe std.ln* ebb(std.lo* a)
  {
    return (std.ln*)(*(long*)a);
  }

  internal static unsafe std.ln* fua(std.lo* a)
  {
    return (std.ln*)(*(long*)a);
  }

  internal static unsafe void ebc(std.lo* a)
  {
    ebm(a);
  }

  internal static unsafe sbyte* CharBufferRelease(msclr.interop.details.char_buffer* a)
  {
    // Release hands ownership to the caller: the stored pointer is cleared, so a later
    // `CharBufferDestroy` deletes a null pointer instead of the returned buffer.
    long pointer = *(long*)a;
    *(long*)a = 0L;
    return (sbyte*)pointer;
  }

  internal static unsafe sbyte* CharBufferGet(msclr.interop.details.char_buffer* a)
  {
    // Unlike `CharBufferRelease`, this keeps ownership in the buffer, so the returned pointer is
    // valid only until `CharBufferDestroy`.
    return (sbyte*)(*(long*)a);
  }

  internal static unsafe void CharBufferDestroy(msclr.interop.details.char_buffer* a)
  {
    DeleteArray(*(long*)a);
  }

  internal static unsafe msclr.interop.details.char_buffer* CharBufferCreate(msclr.interop.details.char_buffer* a, ulong _size)
  {
    *(long*)a = NewArray(_size);
    return a;
  }

  internal static unsafe std.lt* ebn(std.lm* a)
  {
    // Reinterprets the same address as another type; none of these casts move or copy data.
    return (std.lt*)a;
  }

  internal static unsafe std.lu* ebq(std.lo* a)
  {
    return (std.lu*)a;
  }

  internal static unsafe std.lt* ebt(std.lv* a)
  {
    return (std.lt*)a;
  }

  internal static unsafe std.lu* ebu(std.lw* a)
  {
    return (std.lu*)a;
  }

  internal static unsafe Zaltefen.Native.APApplication* ebv(std.ln* a)
  {
    // The first field holds the element pointer, so dereferencing the node gives the application
    // or display it carries; `ebw`, `ecd` and `ecf` work the same way.
    return (Zaltefen.Native.APApplication*)(*(long*)a);
  }

  internal static unsafe Zaltefen.Native.APDisplay* ebw(std.ll* a)
  {
    return (Zaltefen.Native.APDisplay*)(*(long*)a);
  }

  internal static unsafe Zaltefen.Native.APDisplay* ecd(std.lr* a)
  {
    return (Zaltefen.Native.APDisplay*)(*(long*)a);
  }

  internal static unsafe Zaltefen.Native.APApplication* ecf(std.ls* a)
  {
    return (Zaltefen.Native.APApplication*)(*(long*)a);
  }

  internal static unsafe std.ll* ecg(std.ll* _Ptr)
  {
    return _Ptr;
  }

  internal static unsafe std.ln* eci(std.ln* _Ptr)
  {
    return _Ptr;
  }

  internal static unsafe void APWindowsInputCaptureDestroy(_APWindowsInputCapture* self)
  {
    // A null pointer is a no-op, so destroying an object that was never created is allowed.
    if (self != null)
    {
      free(self);
    }
  }

  internal static unsafe _APInputCapture* APWindowsInputCaptureGetCapture(_APWindowsInputCapture* self)
  {
    // The wrapped generic capture object is stored as the struct's first field.
    return (_APInputCapture*)(*(long*)self);
  }

  internal static int Is64BitOS()
  {
    // A constant; no runtime check is made. `Is64BitApp` is also constant.
    return 1;
  }

  internal static int Is64BitApp()
  {
    return 1;
  }

  internal static unsafe void* @new(ulong __unnamed000, void* _Where, aa.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe void SQJPEGEncoderSetImageCompression(_SQJPEGEncoder* self, float imageCompression)
  {
    *(float*)self = imageCompression;
  }

  internal static unsafe void* @new(ulong __unnamed000, void* _Where, ak.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe void* @new(ulong _Size, void* _Where)
  {
    return _Where;
  }

  internal static long ect()
  {
    // A constant upper bound; callers that compare against it can never exceed it with a 64-bit
    // signed value.
    return long.MaxValue;
  }

  internal static unsafe void* DefaultAllocate(ulong _Bytes)
  {
    // Calls the size-only `@new` overload, which allocates; the overloads that take `_Where` only
    // return their address.
    return @new(_Bytes);
  }

  internal static ulong ecw(ulong _Len)
  {
    return _Len;
  }

  internal static unsafe void ecx(std._Container_base0* a, std._Container_base0* A_0)
  {
  }

  internal static unsafe void ecy(std._Container_base0* a, std._Fake_allocator* A_0)
  {
  }

  internal static unsafe std._Fake_proxy_ptr_impl* ecz(std._Fake_proxy_ptr_impl* a, std._Fake_allocator* A_0, std._Container_base0* A_1)
  {
    // Returns `a` unchanged; the allocator and container arguments are not used.
    return a;
  }

  internal static unsafe void eda(std._Fake_proxy_ptr_impl* a)
  {
  }

  [SpecialName]
  internal static unsafe std.ou* eds(std.ou* a, std.ou* A_0)
  {
    return a;
  }

  internal static unsafe std.basic_string* ArenaStringPtrGet(google.protobuf.@internal.ArenaStringPtr* a)
  {
    // An arena string pointer holds the `basic_string` address in its first field.
    return (std.basic_string*)(*(long*)a);
  }

  internal static unsafe extensions.core_api.cast_channel.CastMessage* CastMessageCopyAssign(extensions.core_api.cast_channel.CastMessage* a, extensions.core_api.cast_channel.CastMessage* from)
  {
    // The self-assignment check stops `CastMessageCopyFrom` from copying a message onto itself.
    if (a != from)
    {
      CastMessageCopyFrom(a, from);
    }
    return a;
  }

  internal static unsafe google.protobuf.Arena* CastMessageGetArena(extensions.core_api.cast_channel.CastMessage* a)
  {
    // Always reports no arena, which tells callers the message is heap-owned rather than
    // arena-owned.
    return null;
  }

  internal static unsafe void _CastChannelContextCloseSocketSetTimer(_SQTimer* timer, void* context)
  {
    // The context is the socket set to close. When it is null, only the timer is destroyed, and
    // the timer is destroyed in both cases, so it must not be used after this callback.
    if (context != null)
    {
      SocketSetClose((_SQSocketSet*)context);
    }
    SQTimerDestroy(timer);
  }

  internal static unsafe void CastProcessMessage(CastChannelContext* castChannelContext, _SQData* message)
  {
    // Feeds a message that did not arrive on a socket through the normal receive path, passing a
    // null socket set and tag -1 so the receiver can tell it apart from socket data.
    CastSocketReceiveCallback(0L, -1, SQDataGetBytes(message), SQDataGetLength(message), castChannelContext);
  }

  internal static unsafe void _CastSocketSendCallback(_SQSocketSet* socketSet, int tag, int sendTag, ulong bytesSent, void* context)
  {
  }

  internal static unsafe void _CastChannelContextTimerDestructionCallback(_SQTimer* timer, void* context)
  {
    if (context != null)
    {
      // Releases the reference held by the timer's context when the timer is torn down; a null
      // context is skipped.
      SQObjectRelease(context);
    }
  }

  internal static int CastGetVersionNumber()
  {
    // Returns a fixed build constant and does no lookup.
    return 3004000;
  }

  internal static unsafe std.basic_string* eex(google.protobuf.@internal.pu* a)
  {
    return (std.basic_string*)a;
  }

  internal static unsafe std.basic_string* StringAssign(std.basic_string* a, std.basic_string* _Right)
  {
    // Without the self-assignment check, `StringClear` would wipe the source before
    // `StringAssignContents` copied it.
    if (a != _Right)
    {
      StringClear(a);
      StringAssignContents(a, _Right);
    }
    return a;
  }

  internal static unsafe void CompressedPairDestroy(std._Compressed_pair* a)
  {
  }

  internal static unsafe void StringValDestroy(std._String_val* a)
  {
  }

  internal static unsafe std.allocator* efm(std.basic_string* a)
  {
    return (std.allocator*)a;
  }

  internal static unsafe std.allocator* fuf(std.basic_string* a)
  {
    return (std.allocator*)a;
  }

  internal static unsafe void StringAssignEqualAllocators(std.basic_string* a, std.basic_string* _Right, std._Equal_allocators __unnamed001)
  {
    // No self-assignment check here, so `a` and `_Right` must differ; clearing first would
    // otherwise erase the source.
    StringClear(a);
    StringAssignContents(a, _Right);
  }

  internal static unsafe void BxtyDestroy(std._String_val._Bxty* a)
  {
  }

  internal static unsafe std.allocator* AllocatorCopy(std.allocator* a, std.allocator* _Al)
  {
    return a;
  }

  internal static unsafe void CharTraitsAssign(sbyte* _Left, sbyte* _Right)
  {
    *_Left = *_Right;
  }

  internal static unsafe sbyte* CharTraitsMove(sbyte* _First1, sbyte* _First2, ulong _Count)
  {
    // `memmove` is used instead of a plain copy because the source and destination ranges may
    // overlap.
    memmove(_First1, _First2, _Count);
    return _First1;
  }

  internal static unsafe ulong* Max(ulong* _Left, ulong* _Right)
  {
    ulong* larger;
    // On a tie the left pointer is returned; for example, values 5 and 5 return `_Left`, and 3 and
    // 7 return `_Right`. A pointer is returned, not a copy of the value.
    if (*_Left >= *_Right)
    {
      larger = _Left;
    }
    else
    {
      larger = _Right;
    }
    return larger;
  }

  internal static unsafe std.allocator* egd(std._Compressed_pair* a)
  {
    return (std.allocator*)a;
  }

  internal static unsafe std.allocator* fug(std._Compressed_pair* a)
  {
    return (std.allocator*)a;
  }

  internal static unsafe void ege(std.basic_string* a, std.basic_string* _Right)
  {
  }

  internal static unsafe ulong StringMaxSize(std.basic_string* a)
  {
    return long.MaxValue;
  }

  internal static unsafe sbyte* AllocatorAllocate(std.allocator* a, ulong _Count)
  {
    void* buffer;
    // Requests of 4096 bytes or more go to `AllocateLarge`, smaller nonzero ones go to `@new`, and
    // zero yields null. For example, 4096 goes to `AllocateLarge`, 100 to `@new` and 0 to null.
    if (_Count >= 4096uL)
    {
      buffer = AllocateLarge(_Count);
    }
    else if (_Count != 0uL)
    {
      buffer = @new(_Count);
    }
    else
    {
      buffer = null;
    }
    return (sbyte*)buffer;
  }

  internal static unsafe ulong AllocatorMaxSize(std.allocator* A_0)
  {
    return ulong.MaxValue;
  }

  internal static unsafe std.basic_string* egl(std.basic_string* _Arg)
  {
    return _Arg;
  }

  internal static unsafe extensions.core_api.cast_channel.CastMessage* egm(extensions.core_api.cast_channel.CastMessage* _Arg)
  {
    return _Arg;
  }

  internal static unsafe ulong* Min(ulong* _Left, ulong* _Right)
  {
    ulong* smaller;
    // On a tie the left pointer is returned: values 4 and 4 return `_Left`, and 9 and 2 return
    // `_Right`.
    if (*_Right >= *_Left)
    {
      smaller = _Left;
    }
    else
    {
      smaller = _Right;
    }
    return smaller;
  }

  internal static unsafe std.basic_string* egq(std.basic_string* _Val)
  {
    return _Val;
  }

  internal static unsafe std.basic_string* egs(std.basic_string* _Val)
  {
    return _Val;
  }

  internal static unsafe std.allocator* egt(std.allocator* _Arg)
  {
    return _Arg;
  }

  internal static unsafe void egw(sbyte** _Obj)
  {
  }

  internal static unsafe std._String_val* egx(std._String_val* _Val)
  {
    return _Val;
  }

  internal static unsafe void egz(std.allocator* _Left, std.allocator* _Right)
  {
  }

  internal static unsafe void eha(sbyte** _Obj, sbyte** a)
  {
    *(long*)_Obj = *(long*)a;
  }

  internal static unsafe void ehb(sbyte** _Obj, sbyte** a)
  {
    *(long*)_Obj = *(long*)a;
  }

  internal static unsafe void ehc(std.allocator* _Left, std.allocator* _Right)
  {
  }

  internal static unsafe std._String_val* ehd(std._String_val* _Val)
  {
    return _Val;
  }

  internal static ulong ehe(ulong _Count)
  {
    return _Count;
  }

  internal static unsafe void* Allocate(ulong _Bytes)
  {
    // Same three-way rule as `AllocatorAllocate`: the large path from 4096 bytes, `@new` for other
    // nonzero sizes, and null for zero.
    if (_Bytes >= 4096uL)
    {
      return AllocateLarge(_Bytes);
    }
    if (_Bytes != 0uL)
    {
      return @new(_Bytes);
    }
    return null;
  }

  internal static unsafe std.allocator* ehi(std.allocator* a)
  {
    return a;
  }

  internal static unsafe std._String_val._Bxty* BxtyCreate(std._String_val._Bxty* a)
  {
    *(long*)a = 0L;
    return a;
  }

  internal static unsafe std.allocator* ehm(std.allocator* _Arg)
  {
    return _Arg;
  }

  internal static unsafe sbyte** ehn(sbyte** _Val)
  {
    return _Val;
  }

  internal static unsafe void* eho(sbyte** _It)
  {
    return _It;
  }

  internal static unsafe sbyte** ehp(sbyte** _Arg)
  {
    return _Arg;
  }

  internal static unsafe sbyte** ehq(sbyte** _Arg)
  {
    return _Arg;
  }

  internal static unsafe long ehs(long* _Time)
  {
    return _time64(_Time);
  }

  internal static unsafe _SQString* APOAirPlayMediaConnectionGetServerAddress(_APOAirPlayMediaConnection* self)
  {
    // The server address string is the connection's first field; the cast and mirroring getters
    // below read the same position.
    return (_SQString*)(*(long*)self);
  }

  internal static unsafe void eii(_SQSocketSet* socketSet, int parentTag, int newFd, sockaddr* remoteaddr, void* context)
  {
  }

  internal static unsafe void eio(_SQSocketSet* socketSet, int tag, int sendTag, ulong bytesSent, void* context)
  {
  }

  internal static unsafe void* @new(ulong __unnamed000, void* _Where, ad.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe void _APOCastMediaApplicationError(CastChannelContext* castChannelContext, void* context)
  {
    // The context passed with the cast channel error must be the media connection, which is marked
    // as failed.
    APOCastMediaConnectionSetError((_APOCastMediaConnection*)context);
  }

  internal static unsafe void APOCastMediaConnectionSetSavedPassword(_APOCastMediaConnection* self, _SQString* password)
  {
  }

  internal static unsafe _SQString* APOCastMediaConnectionGetServerAddress(_APOCastMediaConnection* self)
  {
    return (_SQString*)(*(long*)self);
  }

  internal static unsafe void* @new(ulong __unnamed000, void* _Where, ac.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe void APOCastMirroringConnectionSetSavedPassword(_APOCastMirroringConnection* self, _SQString* password)
  {
  }

  internal static unsafe _SQString* APOCastMirroringConnectionGetServerAddress(_APOCastMirroringConnection* self)
  {
    return (_SQString*)(*(long*)self);
  }

  internal static unsafe void APOCastMirroringConnectionSendKeepAlive(_APOCastMirroringConnection* self)
  {
  }

  internal static _audio_state APNCCastMirroringState2APNCAudioState(APNCCastMirroringState mirroringState)
  {
    // Paused, pausing and warming all count as started, and any state not listed here maps to the
    // error state.
    switch (mirroringState)
    {
      case APNCCastMirroringState.kAPNCCastMirroringStateInited:
        return _audio_state.kAPNCAudioStateInited;
      case APNCCastMirroringState.kAPNCCastMirroringStateAudio:
        return _audio_state.kAPNCAudioStateStarted;
      case APNCCastMirroringState.kAPNCCastMirroringStateAudioPaused:
      case APNCCastMirroringState.kAPNCCastMirroringStateAudioPausing:
      case APNCCastMirroringState.kAPNCCastMirroringStateAudioWarming:
        return _audio_state.kAPNCAudioStateStarted;
      case APNCCastMirroringState.kAPNCCastMirroringStateStopped:
        return _audio_state.kAPNCAudioStateStopped;
    }
    return _audio_state.kAPNCAudioStateError;
  }

  internal static unsafe void* @new(ulong __unnamed000, void* _Where, w.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe void SQMDNSEnumerateDestroy(_SQMDNSEnumerate* self)
  {
    if (self != null)
    {
      free(self);
    }
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool SQMDNSEnumerateIsRunning(_SQMDNSEnumerate* self)
  {
    // The running flag is the first byte of the enumerator.
    return *(byte*)self != 0;
  }

  internal static unsafe void SQMDNSEnumerateStop(_SQMDNSEnumerate* self)
  {
    // The internal stop routine is called with 1; the same routine takes other values elsewhere.
    SQMDNSEnumerateStopInternal(self, 1);
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal static unsafe bool SQMDNSParseMirroringMDNSRecordData(__APDevice* device, _SQData* txt)
  {
    bool parsed;
    // Both the device and the TXT data are required; if either is null, nothing is parsed and
    // false is returned.
    if (txt != null && device != null)
    {
      parsed = _SQMDNSParseMirroringMDNSRecord(device, SQDataGetBytes(txt), SQDataGetLength(txt));
    }
    else
    {
      parsed = false;
    }
    return parsed;
  }

  internal static unsafe void _SQMDNSEnumerateBrowseCallback(_DNSServiceRef_t* inServiceRef, uint inFlags, uint inIFI, int inError, sbyte* inName, sbyte* inType, sbyte* inDomain, void* inContext)
  {
    // The browse context is the enumerator that started the browse, and the extra trailing
    // argument is passed as 0.
    SQMDNSEnumerateBrowseReply(inServiceRef, inFlags, inIFI, inError, inName, inType, inDomain, (_SQMDNSEnumerate*)inContext, 0L);
  }

  internal static unsafe void SQMDNSEnumerateCheckoutSuspectedLostDevice(_SQMDNSEnumerate* self, __APDevice* device)
  {
  }

  internal static unsafe void* @new(ulong __unnamed000, void* _Where, ab.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe void* @new(ulong __unnamed000, void* _Where, j.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe void* @new(ulong __unnamed000, void* _Where, ah.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe string ManagedStringFromCharArray(sbyte* charArray)
  {
    // A null native pointer becomes a null managed string; otherwise the bytes up to the
    // terminating zero are copied.
    return charArray == null ? null : new string(charArray);
  }

  internal static unsafe string ManagedStringFromSQString(_SQString* sqString)
  {
    string result = null;
    // Null, zero-length and non-string objects all give null, so an empty native string also comes
    // back as null, not as an empty string.
    if (sqString != null && SQStringGetLength(sqString) > 0u && SQObjectGetType((void*)sqString) == _SQObjectType.kSQObjectTypeString)
    {
      result = new string(SQStringCString(sqString));
    }
    return result;
  }

  internal static unsafe _SQHTTPRequestManager* GetRequestManager()
  {
    // The manager is created on the first call and the same shared instance is returned
    // afterwards; it is never released here.
    if (_requestManager == null)
    {
      _requestManager = SQHTTPRequestManagerCreate();
    }
    return _requestManager;
  }

  internal static void APRFSetUseQAEndpoints([MarshalAs(UnmanagedType.U1)] bool useQAEndpoints)
  {
    // Stores the flag in shared static state; it affects only code that reads `_useQAEndpoints`
    // after this call.
    _useQAEndpoints = useQAEndpoints;
  }

  internal static unsafe void* @new(ulong __unnamed000, void* _Where, ap.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe void ejv(void* callbackContext)
  {
    System.IntPtr intPtr = new System.IntPtr(callbackContext);
    // The context must be the `IntPtr` form of a live `GCHandle` to an `SQLicenseValidation`; a
    // freed handle or another target type makes `FromIntPtr` or the cast fail.
    System.Runtime.InteropServices.GCHandle gcHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
    Zaltefen.SQLicenseValidation sQLicenseValidation = (Zaltefen.SQLicenseValidation)gcHandle.Target;
    sQLicenseValidation.GetNativeCallback().SQLicensePhoneHomeDidSucceedCallback();
  }

  internal static unsafe void ejw(int errorCode, void* callbackContext)
  {
    System.IntPtr intPtr = new System.IntPtr(callbackContext);
    System.Runtime.InteropServices.GCHandle gcHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
    Zaltefen.SQLicenseValidation sQLicenseValidation = (Zaltefen.SQLicenseValidation)gcHandle.Target;
    // The native error code is not forwarded; the managed callback only learns that the request
    // failed.
    sQLicenseValidation.GetNativeCallback().SQLicensePhoneHomeDidFailCallback();
  }

  internal static unsafe void ejx(_SQString* key, int isBlackListed, void* callbackContext)
  {
    bool blackListed;
    string keyString;
    System.IntPtr intPtr = new System.IntPtr(callbackContext);
    System.Runtime.InteropServices.GCHandle gcHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
    Zaltefen.ISQLicenseValidationCallback sQLicenseValidationCallback = ((Zaltefen.SQLicenseValidation)gcHandle.Target).GetNativeCallback();
    // Copies the key into a managed string before calling back, so the managed side does not keep
    // a native pointer.
    keyString = new string(SQStringCString(key));
    int blackListedFlag;
    // Any nonzero native flag means blacklisted; for example, 2 becomes true and 0 becomes false.
    if (isBlackListed == 0)
    {
      blackListedFlag = 0;
    }
    else
    {
      blackListedFlag = 1;
    }
    blackListed = blackListedFlag != 0;
    sQLicenseValidationCallback.SQLicenseValidateDidSucceedCallback(keyString, blackListed);
  }

  internal static unsafe void ejy(void* callbackContext)
  {
    System.IntPtr intPtr = new System.IntPtr(callbackContext);
    System.Runtime.InteropServices.GCHandle gcHandle = System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
    Zaltefen.SQLicenseValidation sQLicenseValidation = (Zaltefen.SQLicenseValidation)gcHandle.Target;
    sQLicenseValidation.GetNativeCallback().SQLicenseValidateDidFailCallback();
  }

  internal static unsafe void* @new(ulong __unnamed000, void* _Where, af.__clr_placement_new_t __unnamed002)
  {
    return _Where;
  }

  internal static unsafe long ejz(long* _Time)
  {
    return _time64(_Time);
  }

  internal static unsafe void GraphicsPathSetNativePath(Gdiplus.GraphicsPath* a, Gdiplus.GpPath* nativePath)
  {
    *(long*)a = (long)nativePath;
  }

  internal static unsafe void _APConnectionControllerDidUpdateAvailableDeviceListCallback(__APConnectionController* controller, void* context)
  {
    // The context is the handle of the managed native wrapper; its callback object is told that
    // the device list has changed.
    GCHandle gcHandle = GCHandle.FromIntPtr((IntPtr)context);
    ((AirParrotNative.AirParrotNative)gcHandle.Target).GetNativeCallback().APNativeDidUpdateAvailableDeviceListCallback();
  }
}
