// Stand-in for the Unity engine: Debug, one line on standard output per message.
using System;
using System.Globalization;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(Text(message));
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + Text(message));
        public static void LogError(object message) => Console.WriteLine("Error: " + Text(message));

        /// <summary>
        /// Only the exception's type, its message and the first line of its stack trace are
        /// printed, whereas Unity logs the whole stack trace.
        /// </summary>
        public static void LogException(Exception exception)
        {
            string where = exception.StackTrace?.Split('\n')[0].Trim();
            Console.WriteLine("Exception: " + exception.GetType().FullName + ": " + exception.Message
                + (string.IsNullOrEmpty(where) ? "" : " (" + where + ")"));
        }

        static string Text(object message) =>
            message is null ? "Null" : message is IFormattable f ? f.ToString(null, CultureInfo.InvariantCulture) : message.ToString();
    }
}
