// Stand-in for UnityEngine's Debug (each log is one line on standard output; Unity is not here).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static void Write(string tag, object message)
        {
            var s = message == null ? "Null" : message.ToString();
            // Line breaks are escaped so each entry stays on one line, while Unity keeps them and
            // appends a stack trace.
            s = s.Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
            Console.Out.WriteLine(tag == null ? s : tag + " " + s);
            Console.Out.Flush();
        }

        public static void Log(object message) => Write(null, message);
        /// <summary>
        /// The context is dropped here, while Unity keeps it with the log entry.
        /// </summary>
        public static void Log(object message, Object context) => Write(null, message);
        public static void LogWarning(object message) => Write("[Warning]", message);
        public static void LogWarning(object message, Object context) => Write("[Warning]", message);
        public static void LogError(object message) => Write("[Error]", message);
        public static void LogError(object message, Object context) => Write("[Error]", message);
        public static void LogException(Exception exception) => LogException(exception, null);
        public static void LogException(Exception exception, Object context)
        {
            var st = new System.Diagnostics.StackTrace(exception, false);
            var f = st.FrameCount > 0 ? st.GetFrame(0)?.GetMethod() : null;
            var at = f != null ? " (at " + f.DeclaringType?.FullName + "." + f.Name + ")" : "";
            Write("[Exception]", exception.GetType().Name + ": " + exception.Message + at);
        }
        public static void Assert(bool condition) { if (!condition) Write("[Assert]", "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write("[Assert]", message); }
        public static void Assert(bool condition, string message) { if (!condition) Write("[Assert]", message); }
    }
}
