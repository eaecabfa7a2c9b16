using System;
using System.Windows;
using MultiDiePlugin.DALVOVIA;

namespace MultiDiePlugin.Example
{
    /// <summary>
    /// Starts the plug-in's Window1 in a WPF application, as a host would.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            new Application().Run(new Window1());
        }
    }
}
