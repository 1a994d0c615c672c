// Stands in for the terminal: it creates the plugin, waits for Enter or the end of standard input,
// then disposes it as the terminal does when it stops.
using (new Plugin.EntryPoint())
{
    System.Console.ReadLine();
}
