/*
 * Collects timestamped lines in one static buffer shared by the whole process. GetLogs returns
 * everything gathered so far, and the lines stay until DeleteLogs empties the buffer.
 */
using System;
using System.Text;

namespace WelreVo.NetStandard20.Utilities
{
    public static class LogUtility
    {
        private static StringBuilder logBuilder = new StringBuilder();
        
        public static void InformationLog(string message) 
        {
            // Uses local time, formatted by the current culture.
            logBuilder.AppendLine($"{DateTime.Now}: {message}");
        }

        public static string GetLogs()
        {
            return logBuilder.ToString();
        }

        public static void DeleteLogs()
        {
            logBuilder.Clear();
        }
    }
}
