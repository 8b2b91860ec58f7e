using System;

namespace BelvaTra.Logger
{
    /// <summary>
    /// Writes one line a call (time, level, logger name, message) to the console's error stream.
    /// </summary>
    public class SmallLogger
    {
        private readonly string m_Name;

        private SmallLogger(string name)
        {
            m_Name = name;
        }

        public static SmallLogger GetLogger(string name)
        {
            return new SmallLogger(name);
        }

        public void Debug(string format, params object[] args) { Write("DEBUG", format, args); }
        public void Verbose(string format, params object[] args) { Write("VERBOSE", format, args); }
        public void Info(string format, params object[] args) { Write("INFO", format, args); }
        public void Error(string format, params object[] args) { Write("ERROR", format, args); }
        public void Fatal(string format, params object[] args) { Write("FATAL", format, args); }

        private void Write(string level, string format, object[] args)
        {
            // Without arguments the text is written as it is, so a message holding braces stays intact.
            string message = args.Length == 0 ? format : string.Format(format, args);
            Console.Error.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} {1} {2}: {3}", DateTime.Now, level, m_Name, message);
        }
    }
}
