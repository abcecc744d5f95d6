// Stand-in for the framework's Tizen.Log (the TV's system log). Each call writes one line to
// stderr, such as "I/TAG: message".
using System;

namespace Tizen
{
    public static class Log
    {
        public static void Debug(string tag, string message) => Write('D', tag, message);
        public static void Info(string tag, string message) => Write('I', tag, message);
        public static void Warn(string tag, string message) => Write('W', tag, message);
        public static void Error(string tag, string message) => Write('E', tag, message);

        private static void Write(char level, string tag, string message)
        {
            Console.Error.WriteLine(level + "/" + tag + ": " + message);
        }
    }
}
