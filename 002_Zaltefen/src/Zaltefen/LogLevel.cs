namespace Zaltefen
{
    /// <summary>
    /// Most severe first, in the order of the native _SQLogLevel.
    /// </summary>
    public enum LogLevel
    {
        E,
        W,
        I,
        D,
        V
    }

    public partial class CLRLogger
    {
        private static void LogMessage(LogLevel level, string tag, string message)
        {
            NativeMethods.SQLogMessage((_SQLogLevel)level, tag, message);
        }
    }
}
