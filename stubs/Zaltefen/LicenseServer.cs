// Stand-in for the native licence client and the licence server behind it, which can't be had
// here. It always refuses, QA endpoints or not: no key, setting or date lets anything pass.
internal partial class NativeMethods
{
  // The licence server could not be reached.
  private const int SQLicenseErrorServerUnavailable = -1;

  // Which licence endpoints the client talks to; the stand-in refuses on both.
  internal static bool _useQAEndpoints;

  internal static unsafe void SQLicenseValidate(string key, delegate*<_SQString*, int, void*, void> didSucceed, delegate*<void*, void> didFail, void* context)
  {
    didFail(context);
  }

  internal static unsafe void SQLicensePhoneHome(string key, delegate*<void*, void> didSucceed, delegate*<int, void*, void> didFail, void* context)
  {
    didFail(SQLicenseErrorServerUnavailable, context);
  }
}
