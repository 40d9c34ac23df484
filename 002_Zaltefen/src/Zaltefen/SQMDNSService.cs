namespace Zaltefen
{
    /// <summary>
    /// Parameter types of IAirParrotNativeCallback.
    /// </summary>
    public class SQMDNSService
    {
    }

    public enum APNativeControllerErrorType
    {
    }

    public enum APMediaPlayState
    {
    }
}
