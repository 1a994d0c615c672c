using ILogger = Serilog.ILogger;

namespace Plugin.TestPlugin
{
    public static class PluginContext
    {
        /// <summary>
        /// The plugin's logger: the global logger with the plugin's name.
        /// </summary>
        public static ILogger Log { get; private set; }

        public static void Initialize()
        {
            Log = Serilog.Log.ForContext("PluginName", Consts.PluginName);
        }
    }
}
