// Stand-in of the Unity engine: Debug writes to the console and raises Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        static readonly object s_Lock = new object();

        internal static void Write(LogType type, string message, string stackTrace)
        {
            lock (s_Lock)
            {
                var line = type == LogType.Log ? message : type + ": " + message;
                if (type == LogType.Exception && !string.IsNullOrEmpty(stackTrace)) line += Environment.NewLine + stackTrace;
                if (type == LogType.Log) Console.Out.WriteLine(line);
                else Console.Error.WriteLine(line);
            }
            // Log, warning and error entries reach the log events with an empty stack trace, where
            // Unity supplies one as its stack trace settings ask; only LogException passes a trace
            // here.
            Application.RaiseLog(message, stackTrace ?? "", type);
        }

        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { Write(LogType.Log, Text(message), null); }
        public static void Log(object message, Object context) { Write(LogType.Log, Text(message), null); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
        public static void LogFormat(Object context, string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
        public static void LogWarning(object message) { Write(LogType.Warning, Text(message), null); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, Text(message), null); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), null); }
        public static void LogError(object message) { Write(LogType.Error, Text(message), null); }
        public static void LogError(object message, Object context) { Write(LogType.Error, Text(message), null); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args), null); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace); }
        public static void LogException(Exception exception, Object context) { LogException(exception); }

        /// <summary>
        /// Unity compiles Debug.Assert calls away in builds without UNITY_ASSERTIONS; here they
        /// always run.
        /// </summary>
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", null); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, Text(message), null); }
        public static void Assert(bool condition, string message) { if (!condition) Write(LogType.Assert, message, null); }

    }
}
