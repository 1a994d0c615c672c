/*
 * Serilog sink that renders each event with the given format provider and passes the text to the
 * host's PluginContext.Log, choosing Error, Info or Warn by the event's level.
 */
using System;
using Resto.Front.Api;
using Serilog.Core;
using Serilog.Events;

namespace Plugin.LogEventSinks
{
    public class IikoSink : ILogEventSink
    {
        private readonly IFormatProvider _formatProvider;

        public IikoSink(IFormatProvider formatProvider)
        {
            _formatProvider = formatProvider;
        }

        public void Emit(LogEvent logEvent)
        {
            var message = logEvent.RenderMessage(_formatProvider);

            switch (logEvent.Level)
            {
                // Only Error events pass their exception to the host log. All other levels pass
                // just the rendered message.
                case LogEventLevel.Error:
                    if (logEvent.Exception != null)
                        PluginContext.Log.Error(message, logEvent.Exception);
                    else
                        PluginContext.Log.Error(message);
                    break;
                case LogEventLevel.Information:
                    PluginContext.Log.Info(message);
                    break;
                // Every level other than Error and Information, Fatal included, is written as a
                // warning.
                case LogEventLevel.Warning:
                case LogEventLevel.Verbose:
                case LogEventLevel.Debug:
                case LogEventLevel.Fatal:
                    PluginContext.Log.Warn(message);
                    break;
            }
        }
    }
}
