using System;

namespace SquirrelsWindowsCommon
{
    /// <summary>
    /// Writes each line to standard output. No threshold is set, so every level is written.
    /// </summary>
    public static class SquirrelsCommonLogger
    {
        public enum SquirrelsCommonLoggingLevel
        {
            Production,
            Verbose
        }

        public static void WriteLine( String message )
        {
            WriteLine( message, SquirrelsCommonLoggingLevel.Production );
        }

        public static void WriteLine( String message, SquirrelsCommonLoggingLevel level )
        {
            Console.WriteLine( message );
        }
    }
}
