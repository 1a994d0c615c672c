using System;
using System.Collections.Generic;

namespace Plugin.TestPlugin
{
    public static class Plugin
    {
        /// <summary>
        /// Starts the plugin's behaviours; their subscriptions are pushed on the stack.
        /// </summary>
        public static void Run(Stack<IDisposable> subscriptions, string releaseVersion)
        {
            PluginContext.Log.Information("Plugin {PluginName:l} {ReleaseVersion:l} started.", Consts.PluginName, releaseVersion);
        }

        public static void Stop()
        {
            PluginContext.Log.Information("Plugin {PluginName:l} is stopping.", Consts.PluginName);
        }
    }
}
