// Stand-in for Sentry.Serilog, which no registry serves here; the Sentry SDK does the tracker's work.
using System;
using Sentry;
using Sentry.Serilog;
using Serilog.Configuration;

namespace Serilog
{
    public static class SentrySinkExtensions
    {
        /// <summary>
        /// Starts the Sentry SDK with the options given and writes events to it.
        /// </summary>
        public static LoggerConfiguration Sentry(
            this LoggerSinkConfiguration loggerConfiguration,
            Action<SentrySerilogOptions> configureOptions)
        {
            var options = new SentrySerilogOptions();
            configureOptions(options);
            return loggerConfiguration.Sink(new SentrySink(options, SentrySdk.Init(options)));
        }
    }
}
