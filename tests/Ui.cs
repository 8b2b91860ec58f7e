/*
 * Build a host window holding one panel, drive its message loop, and close message boxes on their
 * own while keeping their text. A test creates a HostedPanel, clicks buttons through Search, reads
 * the panel's private fields through Field, and disposes it to close the window and remove its
 * folder. Tests run one at a time, since they all go through the same Application message loop and
 * open forms.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PluginHost;
using PointlessResistanceInterface;
using PR_Function;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PointlessResistance.Tests
{
    /// <summary>
    /// A host window with one panel, as the example host joins it, in a temporary folder.
    /// </summary>
    internal sealed class HostedPanel : IDisposable
    {
        /// <summary>
        /// A new folder for each instance, so no custom resistor file is there and the settings
        /// start from an empty folder.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        public readonly HostForm Host;
        public readonly PluginPage Page;
        /// <summary>
        /// This is created before the constructor body runs, so message boxes shown while the host
        /// starts are caught as well.
        /// </summary>
        private readonly MessageBoxCloser closer = new MessageBoxCloser();

        public HostedPanel(IPlugin plugin, int showCount = 500)
        {
            Directory.CreateDirectory(Folder);
            Settings settings = new Settings(Folder);
            settings.ShowCount = showCount;
            Host = new HostForm(settings, Folder, plugin);
            Page = (PluginPage)Host.Tabs.TabPages[0];
            Host.Show();
            // With a condition that is never true, this simply runs the message loop for 200 ms so
            // the window and panel can finish showing.
            Pump(() => false, 200);
        }

        public T Field<T>(string name)
        {
            // A wrong name gives a null FieldInfo and a NullReferenceException. A wrong T gives an
            // InvalidCastException.
            return (T)Page.Panel.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Page.Panel);
        }

        public List<string> TakeMessages()
        {
            return closer.TakeMessages();
        }

        /// <summary>Runs the message loop until the condition holds or the time is up.</summary>
        public static bool Pump(Func<bool> condition, int milliseconds = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (condition())
                    return true;
                Thread.Sleep(10);
            }
            // A final check after the deadline, so a condition that became true during the last
            // sleep still counts.
            return condition();
        }

        /// <summary>Clicks the button and waits until the search that it starts has ended.</summary>
        public void Search(Button start, string runningField)
        {
            start.PerformClick();
            // The search counts as done only when the running flag is false and the button is
            // enabled again. The extra 50 ms lets events still queued be handled.
            Assert.True(Pump(() => !Field<bool>(runningField) && start.Enabled));
            Pump(() => false, 50);
        }

        public void Dispose()
        {
            // A second call returns here.
            if (Host.IsDisposed)
                return;
            closer.Dispose();
            Host.Close();
            Host.Dispose();
            // The folder is deleted after the host has closed, so whatever the settings saved
            // there is removed too.
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Closes every message box as soon as it shows, and keeps its text.
    /// </summary>
    internal sealed class MessageBoxCloser : IDisposable
    {
        private readonly List<string> messages = new List<string>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        public MessageBoxCloser()
        {
            // A Forms timer ticks on the UI thread while messages are pumped, including inside the
            // loop of a modal message box.
            timer.Interval = 50;
            timer.Tick += CloseMessageBoxes;
            timer.Start();
        }

        /// <summary>The text of each message box shown since the last call.</summary>
        public List<string> TakeMessages()
        {
            // The messages are copied before the clear, so the caller gets only what was gathered
            // up to now.
            List<string> taken = new List<string>(messages);
            messages.Clear();
            return taken;
        }

        private void CloseMessageBoxes(object sender, EventArgs e)
        {
            // A snapshot of the open forms, because closing a form changes Application.OpenForms.
            foreach (Form form in Application.OpenForms.OfType<Form>().ToList())
            {
                // Only forms with a non-public instance field named "msgbox_text" are treated as
                // message boxes; all other forms are left open.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text == null)
                    continue;
                messages.Add((string)text.GetValue(form));
                form.Close();
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
