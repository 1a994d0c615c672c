// Stand-in for the terminal's plugin API: the terminal log writes to standard output.
using System;

namespace Resto.Front.Api
{
    public static class PluginContext
    {
        /// <summary>
        /// The terminal log.
        /// </summary>
        public static TerminalLog Log { get; } = new TerminalLog();
    }

    public sealed class TerminalLog
    {
        public void Info(string message)
        {
            Console.WriteLine("INFO " + message);
        }

        public void Warn(string message)
        {
            Console.WriteLine("WARN " + message);
        }

        public void Error(string message)
        {
            Console.WriteLine("ERROR " + message);
        }

        public void Error(string message, Exception exception)
        {
            Error(message + Environment.NewLine + exception);
        }
    }
}
