using System;
using System.Diagnostics;

/// <summary>
/// The native log: nothing is written before SQLogStart. After it, a message as severe as the set
/// level or more goes to each output enabled, one line a message.
/// </summary>
internal partial class NativeMethods
{
  private static bool _logStarted;
  private static _SQLogLevel _logLevel = _SQLogLevel.level_verbose;
  private static bool _logToConsole;
  private static bool _logToSystem;

  internal static void SQLogStart(_SQLogLevel level)
  {
    _logLevel = level;
    _logStarted = true;
  }

  internal static void SQLogUpdateLevel(_SQLogLevel level)
  {
    _logLevel = level;
  }

  internal static void SQLogEnableConsoleOutput()
  {
    _logToConsole = true;
  }

  internal static void SQLogEnableSystemOutput()
  {
    _logToSystem = true;
  }

  internal static void SQLogMessage(_SQLogLevel level, string tag, string message)
  {
    if (!_logStarted || level > _logLevel)
    {
      return;
    }
    string line = "EWIDV"[(int)level] + "/" + tag + ": " + message;
    if (_logToConsole)
    {
      Console.WriteLine(line);
    }
    if (_logToSystem)
    {
      Trace.WriteLine(line);
    }
  }
}
