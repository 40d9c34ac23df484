/*
 * Adds managed entry points to native logging. Five one-letter methods forward a tag and message
 * to LogMessage, each with its own LogLevel member. Start and SetLoggingLevel translate a LogLevel
 * into the native _SQLogLevel before handing it over. The two Enable methods switch on native
 * output targets without recording anything on the managed side.
 */
namespace Zaltefen
{
    public partial class CLRLogger
    {
        public static void D(string tag, string message)
        {
            LogMessage(LogLevel.D, tag, message);
        }

        public static void E(string tag, string message)
        {
            LogMessage(LogLevel.E, tag, message);
        }

        public static void I(string tag, string message)
        {
            LogMessage(LogLevel.I, tag, message);
        }

        public static void V(string tag, string message)
        {
            LogMessage(LogLevel.V, tag, message);
        }

        public static void W(string tag, string message)
        {
            LogMessage(LogLevel.W, tag, message);
        }

        public static void EnableConsoleOutput()
        {
            NativeMethods.SQLogEnableConsoleOutput();
        }

        public static void EnableSystemOutput()
        {
            NativeMethods.SQLogEnableSystemOutput();
        }

        public static void SetLoggingLevel(LogLevel level)
        {
            // The switch starts from verbose, so a LogLevel value that matches no case still
            // reaches the native side as verbose. An example is a value cast from an out-of-range
            // int.
            _SQLogLevel _level = _SQLogLevel.level_verbose;

            // The mapping is one-to-one, so LogLevel.W, for example, becomes level_warning.
            switch (level)
            {
                case LogLevel.E:
                    _level = _SQLogLevel.level_error;
                    break;
                case LogLevel.W:
                    _level = _SQLogLevel.level_warning;
                    break;
                case LogLevel.I:
                    _level = _SQLogLevel.level_info;
                    break;
                case LogLevel.D:
                    _level = _SQLogLevel.level_debug;
                    break;
                case LogLevel.V:
                    _level = _SQLogLevel.level_verbose;
                    break;
            }

            NativeMethods.SQLogUpdateLevel(_level);
        }

        public static void Start(LogLevel level)
        {
            // This is the same translation as in SetLoggingLevel, so both switches must change
            // together when a level is added or renamed.
            _SQLogLevel _level = _SQLogLevel.level_verbose;

            switch (level)
            {
                case LogLevel.E:
                    _level = _SQLogLevel.level_error;
                    break;
                case LogLevel.W:
                    _level = _SQLogLevel.level_warning;
                    break;
                case LogLevel.I:
                    _level = _SQLogLevel.level_info;
                    break;
                case LogLevel.D:
                    _level = _SQLogLevel.level_debug;
                    break;
                case LogLevel.V:
                    _level = _SQLogLevel.level_verbose;
                    break;
            }

            // Unlike SetLoggingLevel, the translated level goes to SQLogStart rather than
            // SQLogUpdateLevel.
            NativeMethods.SQLogStart(_level);
        }
    }
}
