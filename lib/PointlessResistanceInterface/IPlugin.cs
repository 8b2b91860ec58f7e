using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PointlessResistanceInterface
{
    /// <summary>
    /// What a panel asks its host for through GetObject.
    /// </summary>
    public enum ObjectEnum
    {
        /// <summary>The decimal separator (string) that numbers and resistor values are shown with.</summary>
        NumberFormat,
        /// <summary>The most results (int) that a search lists.</summary>
        LogLimit,
        /// <summary>The host's resistor set (PR_Resistor.Resistors).</summary>
        ResistorListComplete
    }

    public delegate object GetObjectHandler(ObjectEnum objectType);

    public delegate void UpdateHandler();

    public delegate void StatusHandler(string status);

    /// <summary>
    /// A calculator panel that docks into the host.
    /// </summary>
    public interface IPlugin
    {
        string Name { get; }
        Version Version { get; }
        string Description { get; }
        /// <summary>Whether the host shows the panel's results in its list view.</summary>
        bool UseResultList { get; }

        event GetObjectHandler GetObject;
        event UpdateHandler UpdateListViewColumns;
        event UpdateHandler UpdateListViewElements;
        event StatusHandler UpdateStatus;

        ColumnHeader[] GetListViewColumns();
        ListViewItem[] GetListViewItems();
        void SetSelectedItemsToClipboard(List<ListViewItem> list);
        void SetSelectedItem(ListViewItem item);
        List<string> GetItemsPrintFormated(List<ListViewItem> list);
    }
}
