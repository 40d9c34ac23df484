// Plain stand-in for the native mirroring engine that the native module calls into: static
// destructors, the C++ runtime's exception and string helpers, sockets, timers, data and string
// objects, Cast and mDNS internals, the HTTP request manager and the connection controller. Each
// does the least that lets the module's own code run; nothing here finds or mirrors to a receiver.
internal partial class NativeMethods
{
  internal static unsafe _SQHTTPRequestManager* _requestManager;

  internal static void dyj() { }
  internal static void dyl() { }
  internal static unsafe void __ExceptionPtrDestroy(std.exception_ptr* a) { }
  internal static unsafe void __ExceptionPtrCopy(std.exception_ptr* a, std.exception_ptr* _Rhs) { }
  internal static unsafe void ebk(std.lm* a) { }
  internal static unsafe void ebm(std.lo* a) { }
  internal static unsafe void StringClear(std.basic_string* a) { }
  internal static unsafe void StringAssignContents(std.basic_string* a, std.basic_string* _Right) { }
  internal static unsafe void CastMessageCopyFrom(extensions.core_api.cast_channel.CastMessage* a, extensions.core_api.cast_channel.CastMessage* from) { }
  internal static unsafe void _Finalize(extensions.core_api.cast_channel.CastMessage* a) { }
  internal static unsafe void SocketSetClose(_SQSocketSet* socketSet) { }
  internal static unsafe void SQTimerDestroy(_SQTimer* timer) { }
  internal static unsafe void CastSocketReceiveCallback(long socketSet, int tag, byte* bytes, ulong length, void* context) { }
  internal static unsafe byte* SQDataGetBytes(_SQData* data) { return null; }
  internal static unsafe ulong SQDataGetLength(_SQData* data) { return 0; }
  internal static unsafe void SQObjectRelease(void* obj) { }
  internal static unsafe _SQObjectType SQObjectGetType(void* obj) { return _SQObjectType.kSQObjectTypeString; }
  internal static unsafe uint SQStringGetLength(_SQString* sqString) { return 0; }
  internal static unsafe sbyte* SQStringCString(_SQString* sqString) { return null; }
  internal static unsafe void APOCastMediaConnectionSetError(_APOCastMediaConnection* self) { }
  internal static unsafe void SQMDNSEnumerateStopInternal(_SQMDNSEnumerate* self, int notify) { }
  internal static unsafe bool _SQMDNSParseMirroringMDNSRecord(__APDevice* device, byte* bytes, ulong length) { return false; }
  internal static unsafe void SQMDNSEnumerateBrowseReply(_DNSServiceRef_t* inServiceRef, uint inFlags, uint inIFI, int inError, sbyte* inName, sbyte* inType, sbyte* inDomain, _SQMDNSEnumerate* self, long unused) { }

  internal static unsafe _SQHTTPRequestManager* SQHTTPRequestManagerCreate()
  {
    return (_SQHTTPRequestManager*)@new((ulong)sizeof(_SQHTTPRequestManager));
  }

  /// <summary>
  /// Creates the controller and, as the engine does once it is created, reports its device list
  /// through the callback; nothing is found here.
  /// </summary>
  internal static unsafe __APConnectionController* APConnectionControllerCreate(delegate*<__APConnectionController*, void*, void> deviceListCallback, void* context)
  {
    __APConnectionController* controller = (__APConnectionController*)@new((ulong)sizeof(__APConnectionController));
    deviceListCallback(controller, context);
    return controller;
  }
}
