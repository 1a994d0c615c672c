// Stand-in for the terminal's plugin API: the module licence is the terminal's to check.
using System;

namespace Resto.Front.Api.Attributes
{
    /// <summary>
    /// Names the licence module of the plugin; it only keeps the id.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginLicenseModuleIdAttribute : Attribute
    {
        public PluginLicenseModuleIdAttribute(int moduleId)
        {
            ModuleId = moduleId;
        }

        public int ModuleId { get; }
    }
}
