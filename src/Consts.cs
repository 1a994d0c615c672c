/*
 * Compile-time values shared across the plugin: the license module id used by the entry-point
 * attribute, the logging endpoints, and the release tags added to every log event.
 */
namespace Plugin
{
    public static class Consts
    {
        public const int PluginLicenseModuleId = 21016318;
        public const string SentryDsn = "https://public_key_placeholder@sentry.example/1";
        public const string ElkUrl = "https://logging.example";
        public const string ReleaseVersion = "0.1.63.2";
        public const string ReleaseType = "dev";
        public const string ProjectName = "iiko-sdk-v7";
        public const string SourceName = "plugin";
        public const string PluginName = "TestPlugin";
    }
}
