/*
 * Builds a window of tabs, one for each panel in the order given, and gives every panel the same
 * handler for its requests to the host. Before any tab is made, resistor values read line by line
 * from a text file in the given folder are added to a single resistor set, which GetObject hands
 * to any panel that asks. Each PluginPage connects its panel's list and status events to its own
 * controls. Update checks use a new Update object each time. On closing, the loaded panels are
 * closed before the settings are saved.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BelvaTra.Updater.Class;
using PointlessResistanceInterface;
using PR_Function;
using PR_Resistor;
using WeifenLuo.WinFormsUI.Docking;

namespace PluginHost
{
    /// <summary>
    /// Shows each panel in a tab of its own and answers what the panels ask for.
    /// </summary>
    public class HostForm : Form
    {
        public const string CustomResistorsFile = "CustomResistors.txt";

        private readonly Settings settings;
        private readonly Resistors resistors;
        public readonly TabControl Tabs = new TabControl();

        public HostForm(Settings settings, string folder, params IPlugin[] plugins)
        {
            this.settings = settings;
            // The same instance is returned for every ResistorListComplete request, so all panels
            // share this set, including the custom entries added below.
            resistors = new Resistors(settings.DecimalSeperator);
            string customFile = Path.Combine(folder, CustomResistorsFile);
            if (File.Exists(customFile))
            {
                // Each line is trimmed before it is converted, and lines that are empty or hold
                // only whitespace are skipped.
                foreach (string line in File.ReadAllLines(customFile))
                {
                    if (line.Trim() == "")
                        continue;
                    Resistor resistor = new Resistor(StaticF.ResistorConvert(line.Trim()), 1, -1, settings.DecimalSeperator);
                    resistor.Description = CustomResistorsFile;
                    resistors.CustomResitors.Add(resistor);
                }
            }

            Text = "PluginHost";
            Width = 800;
            Height = 760;
            Tabs.Dock = DockStyle.Fill;
            Controls.Add(Tabs);
            MenuStrip menu = new MenuStrip();
            menu.Items.Add("Check for updates", null, (sender, e) => CheckForUpdates());
            Controls.Add(menu);
            foreach (IPlugin plugin in plugins)
                Tabs.TabPages.Add(new PluginPage(plugin, GetObject));
        }

        /// <summary>
        /// Values come back boxed as object. Any ObjectEnum value without a case here gives null,
        /// so a panel has to handle null.
        /// </summary>
        private object GetObject(ObjectEnum objectType)
        {
            switch (objectType)
            {
                case ObjectEnum.NumberFormat: return settings.DecimalSeperator;
                case ObjectEnum.LogLimit: return settings.ShowCount;
                case ObjectEnum.ResistorListComplete: return resistors;
            }
            return null;
        }

        /// <summary>
        /// Asks the update server named in App.config for a newer version and offers it.
        /// </summary>
        public void CheckForUpdates()
        {
            Update update = NewUpdate();
            // Only ServerNotAvailable gets its own message. Every other outcome, whether the check
            // fails or finds nothing newer, shows "There is no update."
            if (update.Check() && update.IsAvailable)
                update.ShowUpdateForm();
            else if (update.LastError == UpdateErrorStatus.ServerNotAvailable)
                MessageBox.Show("The update server cannot be reached.", "Update");
            else
                MessageBox.Show("There is no update.", "Update");
        }

        /// <summary>
        /// Runs the update that a restart with -update asks for: DoUpdate shows the history itself.
        /// </summary>
        public void RunRequestedUpdate()
        {
            Update update = NewUpdate();
            // Here a failed check, or one that finds nothing newer, shows no message at all.
            if (update.Check() && update.IsAvailable)
                update.DoUpdate(false);
        }

        private static Update NewUpdate()
        {
            // A missing UpdateServer key makes AppSettings return null, which is then passed to
            // the constructor as the server.
            return new Update(Assembly.GetExecutingAssembly(), ConfigurationManager.AppSettings["UpdateServer"]);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // An embedded panel gets no FormClosing of its own: closing it saves its settings. A panel
            // whose tab was never shown was never loaded, and has nothing to save.
            foreach (PluginPage page in Tabs.TabPages)
                if (page.Panel.IsHandleCreated)
                    page.Panel.Close();
            settings.Save();
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// One tab: the panel and, when it uses one, the result list with status, Copy and Print.
    /// </summary>
    public class PluginPage : TabPage
    {
        public readonly IPlugin Plugin;
        public readonly DockContent Panel;
        public readonly ListView Results = new ListView();
        public readonly Label Status = new Label();
        public readonly Button Copy = new Button();
        public readonly Button Print = new Button();

        public PluginPage(IPlugin plugin, GetObjectHandler getObject)
        {
            Plugin = plugin;
            // The cast requires every plugin to also be a DockContent. Any other plugin throws
            // InvalidCastException here, before the tab is added.
            Panel = (DockContent)plugin;
            Text = plugin.Name;
            plugin.GetObject += getObject;
            // Both events rebuild the columns and the items together, so either one refreshes the
            // whole list.
            plugin.UpdateListViewColumns += ShowResults;
            plugin.UpdateListViewElements += ShowResults;
            // The label is put on the page only when UseResultList is true. Otherwise the text is
            // set but not shown.
            plugin.UpdateStatus += status => Status.Text = status;

            // A Form can become a child control only when TopLevel is false; adding a top-level
            // form to Controls throws ArgumentException.
            Panel.TopLevel = false;
            Panel.FormBorderStyle = FormBorderStyle.None;
            Panel.Dock = DockStyle.Fill;
            if (plugin.UseResultList)
            {
                Results.View = View.Details;
                Results.FullRowSelect = true;
                Results.Dock = DockStyle.Bottom;
                Results.Height = 200;
                // Only the first selected row is passed on, even when several are selected.
                Results.DoubleClick += (sender, e) =>
                {
                    if (Results.SelectedItems.Count > 0)
                        Plugin.SetSelectedItem(Results.SelectedItems[0]);
                };
                Copy.Text = "Copy";
                // The rows are collected when the button is clicked, so the list may be empty.
                Copy.Click += (sender, e) => Plugin.SetSelectedItemsToClipboard(SelectedRows());
                Print.Text = "Print";
                Print.Click += (sender, e) =>
                {
                    // No printer here: the lines go to standard output.
                    foreach (string line in Plugin.GetItemsPrintFormated(SelectedRows()))
                        Console.WriteLine(line);
                };
                Status.AutoSize = true;
                FlowLayoutPanel bar = new FlowLayoutPanel();
                bar.Dock = DockStyle.Bottom;
                bar.Height = 32;
                bar.Controls.AddRange(new Control[] { Copy, Print, Status });
                // The list goes in before the panel: Mono crashes when a list view joins a page
                // after the panel.
                Controls.Add(Results);
                Controls.Add(bar);
            }
            Controls.Add(Panel);
            Panel.Show();
        }

        private List<ListViewItem> SelectedRows()
        {
            // The rows are copied into a new List because the plugin methods take
            // List<ListViewItem>, not the list view's own collection.
            List<ListViewItem> rows = new List<ListViewItem>();
            foreach (ListViewItem item in Results.SelectedItems)
                rows.Add(item);
            return rows;
        }

        private void ShowResults()
        {
            // Redrawing is held back while the list is emptied and refilled, and EndUpdate draws
            // it once at the end.
            Results.BeginUpdate();
            Results.Columns.Clear();
            Results.Items.Clear();
            ColumnHeader[] columns = Plugin.GetListViewColumns();
            // A null array from the plugin leaves the list empty, with no columns or no rows.
            if (columns != null)
                Results.Columns.AddRange(columns);
            ListViewItem[] items = Plugin.GetListViewItems();
            if (items != null)
                Results.Items.AddRange(items);
            Results.EndUpdate();
        }
    }
}
