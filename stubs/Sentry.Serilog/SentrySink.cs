// Stand-in for Sentry.Serilog, which no registry serves here.
using System;
using Serilog.Core;
using Serilog.Events;

namespace Sentry.Serilog
{
    /// <summary>
    /// Captures events and breadcrumbs through the Sentry SDK; disposing it closes the SDK.
    /// </summary>
    public sealed class SentrySink : ILogEventSink, IDisposable
    {
        private readonly SentrySerilogOptions _options;
        private readonly IDisposable _sdk;

        public SentrySink(SentrySerilogOptions options, IDisposable sdk)
        {
            _options = options;
            _sdk = sdk;
        }

        public void Emit(LogEvent logEvent)
        {
            // Events below both minimum levels are neither rendered nor mapped.
            if (logEvent.Level < _options.MinimumEventLevel && logEvent.Level < _options.MinimumBreadcrumbLevel)
                return;

            var message = logEvent.RenderMessage();
            var level = ToSentryLevel(logEvent.Level);

            // Only the rendered message, the level and the exception reach the event in this stub,
            // whereas the real Sentry.Serilog sink also copies the log event's properties onto the
            // event as extras.
            if (logEvent.Level >= _options.MinimumEventLevel)
                SentrySdk.CaptureEvent(new SentryEvent(logEvent.Exception) { Message = message, Level = level });

            if (logEvent.Level >= _options.MinimumBreadcrumbLevel)
                SentrySdk.AddBreadcrumb(message, level: (BreadcrumbLevel) Enum.Parse(typeof(BreadcrumbLevel), level.ToString()));
        }

        private static SentryLevel ToSentryLevel(LogEventLevel level)
        {
            switch (level)
            {
                case LogEventLevel.Fatal:
                    return SentryLevel.Fatal;
                case LogEventLevel.Error:
                    return SentryLevel.Error;
                case LogEventLevel.Warning:
                    return SentryLevel.Warning;
                case LogEventLevel.Information:
                    return SentryLevel.Info;
                default:
                    return SentryLevel.Debug;
            }
        }

        public void Dispose()
        {
            _sdk.Dispose();
        }
    }
}
