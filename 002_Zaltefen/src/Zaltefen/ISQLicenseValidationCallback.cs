using System;

namespace Zaltefen
{
    /// <summary>
    /// Implemented by the caller of SQLicenseValidation to hear how validation and phone home ended.
    /// </summary>
    public interface ISQLicenseValidationCallback
    {
        void SQLicensePhoneHomeDidSucceedCallback();
        void SQLicensePhoneHomeDidFailCallback();
        void SQLicenseValidateDidSucceedCallback(String key, Boolean blackListed);
        void SQLicenseValidateDidFailCallback();
    }
}
