/*
 * Plugin entry point loaded by the front API. The constructor sets up Serilog to send events over
 * HTTP, to Sentry and into the host log, then starts TestPlugin, which pushes its subscriptions
 * onto a shared stack. Dispose undoes this: it stops TestPlugin, disposes the subscriptions newest
 * first and flushes Serilog. Errors in either phase go to the host log and are not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Plugin.Extensions;
using Resto.Front.Api;
using Resto.Front.Api.Attributes;
using Serilog;
using static Plugin.Consts;

namespace Plugin
{
    [PluginLicenseModuleId(PluginLicenseModuleId)]
    public sealed class EntryPoint : IFrontPlugin
    {
        /// <summary>
        /// TestPlugin.Plugin.Run fills this stack, so popping it disposes subscriptions in the
        /// reverse order they were registered.
        /// </summary>
        private readonly Stack<IDisposable> subscriptions;

        /// <summary>
        /// Constructor.
        /// </summary>
        public EntryPoint()
        {
            subscriptions = new Stack<IDisposable>();

            // A failure here is written to the host log and swallowed, so construction still
            // completes.
            try
            {
                InitializeComponents();

                // define plugin behaviours
                TestPlugin.Plugin.Run(subscriptions, ReleaseVersion);
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }
        }

        /// <summary>
        /// Serilog is configured before TestPlugin's context is initialized, so Log.Logger is
        /// already set when that code runs.
        /// </summary>
        private void InitializeComponents()
        {
            InitializeLogger();
            // init plugin context on plugin instance if you need
            TestPlugin.PluginContext.Initialize();
        }

        private static void InitializeLogger()
        {
            Log.Logger = new LoggerConfiguration()
                .Enrich.WithProperty("ProjectName", ProjectName)
                .Enrich.WithProperty("SourceName", SourceName)
                .Enrich.WithProperty("ReleaseVersion", ReleaseVersion)
                .Enrich.WithProperty("ReleaseType", ReleaseType)
                .WriteTo.Http(ElkUrl, queueLimitBytes: null, batchFormatter: null)
                .WriteTo.Sentry(o =>
                {
                    o.Dsn = SentryDsn;
                    o.SendDefaultPii = true;
                    o.StackTraceMode = Sentry.StackTraceMode.Enhanced;
                    o.Environment = ReleaseType;
                    o.Release = ReleaseVersion;
                    // Only Warning and higher reach Sentry, both as breadcrumbs and as events.
                    o.MinimumBreadcrumbLevel = Serilog.Events.LogEventLevel.Warning;
                    o.MinimumEventLevel = Serilog.Events.LogEventLevel.Warning;

                    o.DefaultTags.Add("ProjectName", ProjectName);
                    o.DefaultTags.Add("SourceName", SourceName);
                    o.DefaultTags.Add("ReleaseVersion", ReleaseVersion);
                    o.DefaultTags.Add("ReleaseType", ReleaseType);
                })
                .WriteTo.IikoSink()
                .CreateLogger();
        }

        public void Dispose()
        {
            try
            {
                TestPlugin.Plugin.Stop();
            }
            catch (Exception e)
            {
                PluginContext.Log.Error(e.Message, e);
            }

            // When a Dispose call fails, the error is logged and the loop continues, so one
            // failing subscription does not stop the rest from being disposed.
            while (subscriptions.Any())
            {
                try
                {
                    subscriptions.Pop().Dispose();
                }
                catch (Exception e)
                {
                    PluginContext.Log.Error(e.Message, e);
                }
            }

            // This flushes any queued HTTP and Sentry events. The final message is written
            // directly to the host log because the Serilog logger is now closed.
            Log.CloseAndFlush();
            PluginContext.Log.Info("Plugin stopped.");
        }
    }
}
