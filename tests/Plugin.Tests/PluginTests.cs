/*
 * Checks the plugin's logging as the terminal would see it, by capturing standard output, where
 * the terminal-log stub writes its lines, and asserting on those lines. The helper swaps the
 * console writer for a buffer around each action. The tests swap the console and create plugins
 * that log through the global logger, so they must run one at a time.
 */
using System;
using System.Globalization;
using System.IO;
using Plugin.Extensions;
using Sentry;
using Serilog;
using Serilog.Events;
using Xunit;

// The tests share the console and the global logger.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plugin.Tests
{
    public class PluginTests
    {
        /// <summary>
        /// The original writer is restored in finally, so a throwing action cannot leave later
        /// tests writing into this buffer. Empty lines are dropped, so a trailing newline adds no
        /// entry.
        /// </summary>
        private static string[] TerminalLog(Action action)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void IikoSinkWritesEachLevelToItsTerminalLogMethod()
        {
            var logger = new LoggerConfiguration()
                .MinimumLevel.Verbose()
                .WriteTo.IikoSink(new CultureInfo("de-DE"))
                .CreateLogger();

            var lines = TerminalLog(() =>
            {
                logger.Information("info {Value}", 1.5);
                logger.Warning("warning");
                logger.Fatal("fatal");
                logger.Debug("debug");
                logger.Verbose("verbose");
                logger.Error(new InvalidOperationException("boom"), "error with exception");
                logger.Error("error");
            });

            // The German culture renders 1.5 as "1,5", which shows the sink formats property
            // values with the culture it was given.
            Assert.Equal("INFO info 1,5", lines[0]);
            // Fatal, debug and verbose events all come out through Warn, in the order they were
            // logged.
            Assert.Equal(new[] { "WARN warning", "WARN fatal", "WARN debug", "WARN verbose" }, lines[1..5]);
            Assert.Equal("ERROR error with exception", lines[5]);
            // The exception is appended on its own line after the message. It was never thrown, so
            // it has no stack trace and its text is only its type and message.
            Assert.Equal("System.InvalidOperationException: boom", lines[6]);
            Assert.Equal(new[] { "ERROR error" }, lines[7..]);
        }

        [Fact]
        public void PluginStartsAndStopsAsTheTerminalRunsIt()
        {
            EntryPoint plugin = null;

            // The plugin is created inside the capture so that its start-up line is recorded, and
            // it is disposed in a second capture so the stop lines are kept apart.
            var started = TerminalLog(() => plugin = new EntryPoint());
            var stopped = TerminalLog(() => plugin.Dispose());

            Assert.Equal(new[] { "INFO Plugin TestPlugin 0.1.63.2 started." }, started);
            Assert.Equal(new[] { "INFO Plugin TestPlugin is stopping.", "INFO Plugin stopped." }, stopped);
        }

        [Fact]
        public void OnlyWarningsAndAboveReachTheErrorTracker()
        {
            // The captured lines are discarded. Capturing only keeps the plugin's output off the
            // test console.
            TerminalLog(() =>
            {
                using (new EntryPoint())
                {
                    // The last event id serves as a probe: it changes only when an event is
                    // actually sent to the Sentry SDK.
                    var lastEventId = SentrySdk.LastEventId;

                    Log.Information("information");
                    Assert.Equal(lastEventId, SentrySdk.LastEventId);

                    Log.Warning("warning");
                    Assert.NotEqual(lastEventId, SentrySdk.LastEventId);
                }
            });
        }
    }
}
