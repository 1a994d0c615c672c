/*
 * Adds IikoSink to a Serilog sink configuration. With the Verbose restriction, the sink receives
 * every event that the logger's own minimum level lets through.
 */
using Plugin.LogEventSinks;
using Serilog;
using Serilog.Configuration;
using System;

namespace Plugin.Extensions
{
    public static class LoggerSinkConfigurationExtensions
    {
        public static LoggerConfiguration IikoSink(
            this LoggerSinkConfiguration loggerConfiguration,
            IFormatProvider formatProvider = null)
        {
            return loggerConfiguration.Sink(new IikoSink(formatProvider), Serilog.Events.LogEventLevel.Verbose, null);
        }
    }
}
