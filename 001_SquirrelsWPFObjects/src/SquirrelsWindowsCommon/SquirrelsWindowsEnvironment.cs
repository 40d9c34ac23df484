/*
 * Reports whether the operating system is 64-bit, as the runtime sees it.
 */
using System;

namespace SquirrelsWindowsCommon
{
    public static class SquirrelsWindowsEnvironment
    {
        public static Boolean Is64BitOs
        {
            get { return Environment.Is64BitOperatingSystem; }
        }
    }
}
