/*
 * Appends timestamped, level-tagged lines to a daily log file under a Logs folder next to the
 * executable. The static constructor fixes the folder and file name once, at first use, so a
 * process that runs past midnight keeps writing to its first day's file. Log is the single writer
 * and serialises appends with a lock, and LogError formats an exception and passes it to Log.
 */
namespace CallaBex.S50.MCP;

using System;
using System.IO;

public class FileLogger
{
    private static readonly string LogDirectory;
    private static readonly string LogFile;
    private static readonly object LockObj = new object();

    static FileLogger()
    {
        // Use AppDomain.BaseDirectory since Assembly.Location gives temp path for single-file exes
        LogDirectory = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
        // The date is evaluated only here, when the type is first used, not on every write.
        LogFile = System.IO.Path.Combine(LogDirectory, $"erp-server-{DateTime.Now:yyyy-MM-dd}.log");
        
        if (!Directory.Exists(LogDirectory))
        {
            Directory.CreateDirectory(LogDirectory);
        }
    }

    public static void Log(string message, string level = "INFO")
    {
        var formattedMessage = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message}{Environment.NewLine}";
        // The lock only orders writes within this process, so that concurrent callers do not
        // interleave their appends.
        lock (LockObj)
        {
            File.AppendAllText(LogFile, formattedMessage, System.Text.Encoding.UTF8);
        }
    }

    public static void LogError(Exception ex, string context)
    {
        var errorDetail = new System.Text.StringBuilder();
        errorDetail.AppendLine($"Context: {context}");
        errorDetail.AppendLine($"Message: {ex.Message}");
        errorDetail.AppendLine($"StackTrace: {ex.StackTrace}");
        // Only one level of inner exception is written; deeper nested exceptions are dropped.
        if (ex.InnerException != null)
        {
            errorDetail.AppendLine($"Inner Exception:");
            errorDetail.AppendLine($"Message: {ex.InnerException.Message}");
            errorDetail.AppendLine($"StackTrace: {ex.InnerException.StackTrace}");
        }
        Log(errorDetail.ToString(), "ERROR");
    }
}
