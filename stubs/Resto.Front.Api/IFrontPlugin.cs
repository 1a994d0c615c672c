// Stand-in for the terminal's plugin API: no registry serves it, and the terminal is not rebuilt.
using System;

namespace Resto.Front.Api
{
    /// <summary>
    /// The plugin that the terminal creates and disposes when it stops.
    /// </summary>
    public interface IFrontPlugin : IDisposable
    {
    }
}
