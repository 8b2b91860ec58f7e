using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using PR_Function;

namespace PluginHost
{
    /// <summary>
    /// An example host: it does the part of the program that loads the plug-in panels.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Settings settings = new Settings(Application.StartupPath);
            if (settings.Language != "")
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(settings.Language);
            Application.EnableVisualStyles();
            HostForm host = new HostForm(settings, Application.StartupPath,
                new Plugin_SwitchingRegulator.Plugin_SwitchingRegulator(),
                new Plugin_VoltageDivider.Plugin_VoltageDivider(),
                new Plugin_VoltageDividerBackwards.Plugin_VoltageDividerBackwards());
            // The updater restarts the program with -update to carry on with the update.
            if (Array.IndexOf(args, "-update") >= 0)
                host.Shown += (sender, e) => host.RunRequestedUpdate();
            Application.Run(host);
        }
    }
}
