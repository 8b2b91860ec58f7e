/*
 * Provides a docked panel that searches standard and custom resistor values for a regulator
 * feedback divider, where R1 is in parallel with R2 and R3 is in parallel with R4. On Load the
 * host supplies the number format, the result limit and the resistor set through GetObject.
 * check_valid_values then checks and rewrites the inputs. The compute button starts doCompute on a
 * worker thread, which fills resultList and polls threadRunning so the same button can cancel it.
 * CalculationFinished moves to the UI thread, turns each hit into an 11-field row and raises
 * UpdateListViewElements; the host then reads the rows and asks for clipboard, print or apply
 * actions. Inputs are saved when the panel closes.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.ComponentModel;
using System.Diagnostics;

using PointlessResistanceInterface;
using WeifenLuo.WinFormsUI.Docking;
using BelvaTra.UserControls.TextBox;
using BelvaTra.Logger;
using PR_Resistor;
using PR_Function;

namespace Plugin_SwitchingRegulator
{
    /// <summary>
    /// The host talks to this panel only through the IPlugin members and the four events below. The
    /// panel asks the host for data through GetObject and announces new rows and status text
    /// through the other events.
    /// </summary>
    public class Plugin_SwitchingRegulator : DockContent, IPlugin
    {

        /// <summary>
        /// Passed to every StaticF parse and format call as the number format. It keeps this
        /// initial text until _LoadHandler receives a string from the host.
        /// </summary>
        private string numberFormat = "Ohm";
        /// <summary>
        /// Limit on stored hits. doCompute stops once it passes this count, and CalculationFinished
        /// switches to the "more than" status when the result count reaches it.
        /// </summary>
        private int EntriesMax = 100;

        /// <summary>
        /// The host's resistor set, assigned only in _LoadHandler. doCompute copies the series
        /// chosen by the check boxes out of it.
        /// </summary>
        private Resistors rs;

        /// <summary>
        /// Static, so every instance of the panel writes through one logger named after the source
        /// file.
        /// </summary>
        private static readonly SmallLogger log = SmallLogger.GetLogger("Plugin_SwitchingRegulator.cs");

        public Plugin_SwitchingRegulator()
        {
            // Builds the controls only. The host data and the saved settings arrive later, in
            // _LoadHandler.
            InitializeComponent();
        }

        #region Controlcode 

        /*
         * Vout = Vref*(1+(R1/R2))
         */

        volatile bool threadRunning = false;
        /// <summary>
        /// The rows the host receives from GetListViewItems. UpdateListview sets it to null, and
        /// CalculationFinished replaces it with a new array once a search has finished.
        /// </summary>
        ListViewItem[] listViewItems = null;

        /// <summary>
        /// Result of the last search run. doCompute sets Idle at the start and InvalidValue on a
        /// cancel or an exception, and CalculationFinished checks it before building any rows.
        /// </summary>
        enum reportStatus
        {
            Idle,   
            InvalidValue,            
        }

        /// <summary>
        /// Written only by doCompute on the worker thread. It is read only in CalculationFinished,
        /// which the worker's finally block posts after its last write.
        /// </summary>
        List<ResistorSearch> resultList = new List<ResistorSearch>();

        /// <summary>
        /// One search hit with its R12 and R34 parallel values.
        /// </summary>
        internal sealed class ResistorSearch
        {
            /* own class for results */

            public Resistor R1 { get; private set; }
            /// <summary>
            /// R2 may be the 10M unused marker with Reihe -1; CalculationFinished checks Reihe
            /// before using its value.
            /// </summary>
            public Resistor R2 { get; private set; }
            public Resistor R3 { get; private set; }
            public Resistor R4 { get; private set; }
            /// <summary>
            /// Stores the parallel value as computed in the search, which is R1 alone when R2 is
            /// unused, so the rows need not recompute it.
            /// </summary>
            public double valueR12 { get; set; }
            /// <summary>
            /// Same as valueR12 for the R3/R4 leg, which is R3 alone when R4 is unused.
            /// </summary>
            public double valueR34 { get; set; }

            /// <summary>
            /// Each resistor is copied, so clearing the search collections after the run does not
            /// change stored results.
            /// </summary>
            public ResistorSearch(Resistor R1, Resistor R2, Resistor R3, Resistor R4)
            {
                // Uses the Resistor copy constructor for all four parameters.
                this.R1 = new Resistor(R1);
                this.R2 = new Resistor(R2);
                this.R3 = new Resistor(R3);
                this.R4 = new Resistor(R4);
            }
        }

        #endregion

        #region public events

        /// <summary>
        /// Host lookup by ObjectEnum key. It is queried only in _LoadHandler, for the number
        /// format, the entry limit and the resistor set.
        /// </summary>
        public event GetObjectHandler GetObject;
        public event UpdateHandler UpdateListViewColumns;
        /// <summary>
        /// Raised after listViewItems changes, by UpdateListview with null and by
        /// CalculationFinished with the new rows.
        /// </summary>
        public event UpdateHandler UpdateListViewElements;
        /// <summary>
        /// Raised only through OnUpdateStatus, which makes sure it fires on the UI thread.
        /// </summary>
        public event StatusHandler UpdateStatus;

        #endregion

        #region IPlugin public members

        /// <summary>
        /// The setter is empty, so assigning Name has no effect and the localized plugin name is
        /// always returned.
        /// </summary>
        public string Name { get { return Plugin_SwitchingRegulatorControl.PluginName(); } private set { } }

        /// <summary>
        /// The host event may be raised from the search thread, so the call is re-posted to the UI
        /// thread.
        /// </summary>
        private void OnUpdateStatus(string status)
        {
            if (InvokeRequired)
            {
                // BeginInvoke only queues the call and returns at once, so the worker thread is
                // not blocked waiting for the UI.
                BeginInvoke(new StatusHandler(OnUpdateStatus), status);
                return;
            }
            // With no subscriber the status text is dropped and only logged.
            if (UpdateStatus != null) UpdateStatus(status);
            else log.Error("No one handling the UpdateStatus event!");
        }

        /// <summary>
        /// Reads the file version of this assembly. new Version throws if that string is not in
        /// dotted numeric form.
        /// </summary>
        public Version Version 
        { 
            get 
            {
                
                // Takes the file version resource of the assembly's file on disk, not the assembly
                // version attribute.
                string filename = 
                    FileVersionInfo.GetVersionInfo (Assembly.GetExecutingAssembly ().Location).FileVersion; 
                return new Version (filename); 
            } 
        }

        public string Description { get { return Plugin_SwitchingRegulatorControl.PluginDescription(); } }
        
        public bool UseResultList { get { return true; } }
        
        /// <summary>
        /// Returning Name makes list controls and debugger views that call ToString show the plugin
        /// by its display name.
        /// </summary>
        public override string ToString() { return Name; }
        
        /// <summary>
        /// Columns are rebuilt on each call, so their widths follow the R2 and R4 "not used"
        /// buttons as they are at that moment.
        /// </summary>
        public ColumnHeader[] GetListViewColumns() {  return GetListViewColumnHeaders()   ;}
        
        /// <summary>
        /// Returns the stored array itself, which is null between UpdateListview and the end of the
        /// next search.
        /// </summary>
        public ListViewItem[] GetListViewItems() { return  listViewItems; }
        
        /// <summary>
        /// The host passes only the rows it wants copied, such as the selected ones.
        /// </summary>
        public void SetSelectedItemsToClipboard(List<ListViewItem> list) { ListToClipboard(list); }

        /// <summary>
        /// The host hands over one row; its values are copied back into the input fields of the
        /// resistors being searched.
        /// </summary>
        public void SetSelectedItem(ListViewItem item) { ApplySelectedItem(item); }

        /// <summary>
        /// Returns the lines for printing without sending them anywhere.
        /// </summary>
        public List<string> GetItemsPrintFormated(List<ListViewItem> list) { return ListFormated(list); }
		
		#endregion

        #region Listview/Clipboard

        /// <summary>
        /// Column order defines the sub-item indices used elsewhere. Unused R2 and R4 get width 0
        /// rather than being removed, so the indices stay the same.
        /// </summary>
        private ColumnHeader[] GetListViewColumnHeaders()
        {
            // Index 0 of each row: the typical output voltage. The full order is Vout, deviation,
            // theoretical range, then value and series label for R1, R2, R3 and R4 in turn.
            ColumnHeader value = new ColumnHeader();
            value.Text = "Vout typ.";
            value.Width = 80;
            value.TextAlign = HorizontalAlignment.Right;

            ColumnHeader tolerance = new ColumnHeader();
            tolerance.Text = Plugin_SwitchingRegulatorControl.Abweichung() + " %";
            // Wider than the R columns, because the deviation text is formatted with two decimals
            // and a percent sign.
            tolerance.Width = 70 + 40;
            tolerance.TextAlign = HorizontalAlignment.Right;

            ColumnHeader VerstaerkungTheo = new ColumnHeader();
            VerstaerkungTheo.Text = "Vout theo.";
            // Holds two voltages, the lowest and highest output from part tolerances, so it is the
            // widest column.
            VerstaerkungTheo.Width = 70 + 50;
            VerstaerkungTheo.TextAlign = HorizontalAlignment.Right;

            ColumnHeader R1 = new ColumnHeader();
            R1.Text = "R1 ";
            R1.Width = 70;
            R1.TextAlign = HorizontalAlignment.Right;

            // Sub-item 4 shows where R1 came from: "constant", an E-series row, or the description
            // of a custom part.
            ColumnHeader R1_1 = new ColumnHeader();
            R1_1.Text = "R1 " + Plugin_SwitchingRegulatorControl.Reihe();
            R1_1.Width = 80;
            R1_1.TextAlign = HorizontalAlignment.Right;

            ColumnHeader Pulldown2R = new ColumnHeader();
            Pulldown2R.Text = "Pulling-down R2";
            // Width 0 hides the column but keeps it in the list, so R2's sub-items stay at indices
            // 5 and 6.
            if (rbtnR2NotUse.Checked) Pulldown2R.Width = 0; else Pulldown2R.Width = 70;
            Pulldown2R.TextAlign = HorizontalAlignment.Right;

            ColumnHeader R2 = new ColumnHeader();
            R2.Text = "R2" + Plugin_SwitchingRegulatorControl.Reihe();
            // Hidden together with its series column, so an unused R2 leaves no visible trace in
            // the list.
            if (rbtnR2NotUse.Checked) R2.Width = 0; else R2.Width = 80;
            R2.TextAlign = HorizontalAlignment.Right;

            ColumnHeader Pull3R = new ColumnHeader();
            Pull3R.Text = "Pulling-down R3";
            // R3 has no "not used" option, so its columns are always visible.
            Pull3R.Width = 70;
            Pull3R.TextAlign = HorizontalAlignment.Right;

            ColumnHeader R3 = new ColumnHeader();
            R3.Text = "R3 " + Plugin_SwitchingRegulatorControl.Reihe();
            R3.Width = 80;
            R3.TextAlign = HorizontalAlignment.Right;

            ColumnHeader Pulldown4R = new ColumnHeader();
            Pulldown4R.Text = "Pulling-down R4";
            // Same hiding rule for R4, whose sub-items stay at indices 9 and 10.
            if (rbtnR4NotUse.Checked) Pulldown4R.Width = 0; else Pulldown4R.Width = 70;
            Pulldown4R.TextAlign = HorizontalAlignment.Right;

            ColumnHeader R4 = new ColumnHeader();
            R4.Text = "R4 " + Plugin_SwitchingRegulatorControl.Reihe();
            if (rbtnR4NotUse.Checked) R4.Width = 0; else R4.Width = 80;
            R4.TextAlign = HorizontalAlignment.Right;
            

            // This array order is the index contract that CalculationFinished, ListToTable and
            // ApplySelectedItem all rely on.
            return new ColumnHeader[] { value, tolerance, VerstaerkungTheo, R1, R1_1, Pulldown2R, R2, Pull3R, R3, Pulldown4R, R4 };
        }

        /// <summary>
        /// Copy a list as a table to the clipboard
        /// </summary>
        /// <param name="list">List item von listview</param>
        private void ListToClipboard(List<ListViewItem> list)
        {

            // Built line by line and joined only once, at the end.
            List<string> lines = new List<string>();

            // The first clipboard line names the table. The rows follow with the same layout as
            // the printout.
            lines.Add(Plugin_SwitchingRegulatorControl.ToName() + " - " + Plugin_SwitchingRegulatorControl.Linie()); // First line is a listview name
            // The clipboard and the printout share ListToTable, so a change to the table layout
            // shows in both.
            lines.AddRange(ListToTable(list));


            // Joined with CR/LF so the text pastes as separate lines in Windows editors.
            Clipboard.SetText(StaticF.LinesToString(lines, "\r\n"));

        }
        /// <summary>
        /// Copies the value of each searched resistor from the chosen row back into its input
        /// field. Fields 3, 5, 7 and 9 hold R1 to R4.
        /// </summary>
        private void ApplySelectedItem(ListViewItem item)
        {
            // Each resistor is checked on its own. Resistors set to constant or not used keep
            // their text; for example, with only R3 searched, only textBoxR3 changes.
            if (rbtnR1Search.Checked)
            {
                // Takes the formatted value text, so the field gets the same text the list shows.
                textBoxR1.Text = item.SubItems[3].Text;
            }
            if (rbtnR2Search.Checked)
            {
                textBoxR2.Text = item.SubItems[5].Text;
            }

            if (rbtnR3Search.Checked)
            {
                textBoxR3.Text = item.SubItems[7].Text;
            }
            if (rbtnR4Search.Checked)
            {
                textBoxR4.Text = item.SubItems[9].Text;
            }
        }

        /// <summary>
        /// Print layout: a title with the date, an input summary line, a blank line, then the same
        /// table as the clipboard copy.
        /// </summary>
        List<string> ListFormated(List<ListViewItem> list)
        {

            // Unlike the clipboard copy, this adds a time stamp and a summary of the inputs before
            // the table.
            List<string> lines = new List<string>();

            //kleine Beschreibung erstellen
            string title = Plugin_SwitchingRegulatorControl.ToName() + " - " + Plugin_SwitchingRegulatorControl.Linie();
            // Right-aligns the date so the header line is 120 characters wide. The title must stay
            // at most 120 characters, because PadLeft rejects a negative width.
            title = title + DateTime.Now.ToString().PadLeft(120 - title.Length);
            // For example, a 40-character title gets the date right-aligned in the remaining 80
            // characters.
            lines.Add(title); // First line is a listview name with time/date
            // Reads the current text of the fields, which may have changed since the listed search
            // ran.
            lines.Add("Input voltage :" + this.textBoxVout.Text + "V;" 
                +  "Reference voltage:" + this.textBoxVref.Text + "V; " + Plugin_SwitchingRegulatorControl.Toleranz() + ":" + this.textBoxDiff.Text + "%");

            // Blank line between the summary and the table.
            lines.Add(string.Empty);

            lines.AddRange(ListToTable(list));        // Einzelnen Items anhängen
            return lines;
            
        }


        /// <summary>
        /// Builds a box-drawing table. The R2 and R4 columns are left out when those resistors are
        /// unused, matching the zero-width list columns.
        /// </summary>
        private List<string> ListToTable(List<ListViewItem> list)
        {
            List<string> lines = new List<string>();
            // The separator grows by 10 characters for each of R2 and R4 that is in use, to follow
            // the optional columns.
            lines.Add("├───────────────────────" + (!rbtnR2NotUse.Checked ? "──────────" : string.Empty) + (!rbtnR4NotUse.Checked ? "──────────" : string.Empty));
            // The heading labels only the columns in use, in the same order as the data cells
            // below.
            lines.Add("│Vout typ.        │ " + Plugin_SwitchingRegulatorControl.Abweichung()
                + " │ R1            │"
                + (!rbtnR2NotUse.Checked ? " R2            │" : string.Empty)
                + " R3            │"
                + (!rbtnR4NotUse.Checked ? " R4            │" : string.Empty)
                + "│");

            lines.Add("├───────────────────────" + (!rbtnR2NotUse.Checked ? "──────────" : string.Empty) + (!rbtnR4NotUse.Checked ? "──────────" : string.Empty));

            string row;
            

            // Each row uses sub-items 0, 1 and 3 to 10. Sub-item 2, the theoretical range, is left
            // out of the table.
            foreach (ListViewItem item in list)
            {
                row = string.Empty;
                // Pads the typical voltage to 9 characters; longer text is kept whole and pushes
                // the rest of the row right.
                row += "│" + item.SubItems[0].Text.PadLeft(9) + "│";
                // The deviation is padded to 15 characters inside its own pair of bars.
                row += "│" + item.SubItems[1].Text.PadLeft(15) + "│";
                // Value cells are padded to 7 characters, so "4.7k" becomes "   4.7k".
                row += "│" + item.SubItems[3].Text.PadLeft(7) + "│";
                // PadLeft(5) only pads short series labels; longer text is appended unchanged, so
                // row widths can vary.
                row += (" " + item.SubItems[4].Text + "│").PadLeft(5);
                // Same condition as in the heading, so heading and rows always have the same
                // cells.
                if (!rbtnR2NotUse.Checked)
                {
                    
                    row += "│" + item.SubItems[5].Text.PadLeft(7) + "│";
                    row += (" " + item.SubItems[6].Text + "│").PadLeft(5);
                }
                
                // R3 is always written, since it has no "not used" option.
                row += "│" + item.SubItems[7].Text.PadLeft(7) + "│";
                row += (" " + item.SubItems[8].Text + "│").PadLeft(5);

                if (!rbtnR4NotUse.Checked)
                {
                    
                    row += "│" + item.SubItems[9].Text.PadLeft(7) + "│";
                    row += (" " + item.SubItems[10].Text + "│").PadLeft(5);
                }
                // Closing bar of the row.
                row += "│";

                lines.Add(row);
            }

            // The closing separator has the same width as the top one.
            lines.Add("├───────────────────────" + (!rbtnR2NotUse.Checked ? "──────────" : string.Empty) + (!rbtnR4NotUse.Checked ? "──────────" : string.Empty));

            return lines;
        }

        #endregion

        #region Config

        private void LoadConfig()
        {
            // Restores each field from user settings, in the same field order as SaveConfig.
            textBoxVout.Text = Plugin_SwitchingRegulatorSettings.Default.txtbVout;
            textBoxVref.Text = Plugin_SwitchingRegulatorSettings.Default.txtbVref;
            textBoxDiff.Text = Plugin_SwitchingRegulatorSettings.Default.txtbDiff;
            textBoxR1MinimaleGesamtR.Text = Plugin_SwitchingRegulatorSettings.Default.txtbR12gesMin;
            textBoxR1MaximaleGesamtR.Text = Plugin_SwitchingRegulatorSettings.Default.txtbR12gesMax;
            textBoxR3MinimaleGesamtR.Text = Plugin_SwitchingRegulatorSettings.Default.txtbR34gesMin;
            textBoxR3MaximaleGesamtR.Text = Plugin_SwitchingRegulatorSettings.Default.txtbR34gesMax;
            // Restored even when the host has no custom resistors; _LoadHandler has disabled the
            // box before this runs, but the box can still be checked.
            checkBoxExtFile.Checked = Plugin_SwitchingRegulatorSettings.Default.chkbExtFile;
            checkBoxE6Restore.Checked = Plugin_SwitchingRegulatorSettings.Default.chkbE6;
            checkBoxE12Restore.Checked = Plugin_SwitchingRegulatorSettings.Default.chkbE12;
            checkBoxE24Restore.Checked = Plugin_SwitchingRegulatorSettings.Default.chkbE24;
            checkBoxE48Restore.Checked = Plugin_SwitchingRegulatorSettings.Default.chkbE48;
            checkBoxE96Restore.Checked = Plugin_SwitchingRegulatorSettings.Default.chkbE96;
            // Setting Checked on these buttons raises their CheckedChanged handlers, which enable
            // the value fields and call UpdateListview during the load.
            rbtnR1Search.Checked = Plugin_SwitchingRegulatorSettings.Default.rbtnR1Search;
            rbtnR1Constant.Checked = Plugin_SwitchingRegulatorSettings.Default.rbtnR1Constant;
            textBoxR1.Text = Plugin_SwitchingRegulatorSettings.Default.txtbR1Constant;
            rbtnR2Search.Checked = Plugin_SwitchingRegulatorSettings.Default.rbtnR2Search;
            rbtnR2NotUse.Checked = Plugin_SwitchingRegulatorSettings.Default.rbtnR2NotUse;
            rbtnR2Constant.Checked = Plugin_SwitchingRegulatorSettings.Default.rbtnR2Constant;
            textBoxR2.Text = Plugin_SwitchingRegulatorSettings.Default.txtbR2Constant;
            rbtnR3Search.Checked = Plugin_SwitchingRegulatorSettings.Default.rbtnR3Search;
            rbtnR3Constant.Checked = Plugin_SwitchingRegulatorSettings.Default.rbtnR3Constant;
            textBoxR3.Text = Plugin_SwitchingRegulatorSettings.Default.txtbR3Constant;
            rbtnR4Search.Checked = Plugin_SwitchingRegulatorSettings.Default.rbtnR4Search;
            rbtnR4NotUse.Checked = Plugin_SwitchingRegulatorSettings.Default.rbtnR4NotUse;
            rbtnR4Constant.Checked = Plugin_SwitchingRegulatorSettings.Default.rbtnR4Constant;
            textBoxR4.Text = Plugin_SwitchingRegulatorSettings.Default.txtbR4Constant;
            // Normalises the restored text at once. Settings that are not valid bring up the same
            // message boxes as a compute attempt.
            check_valid_values();
        }

        /// <summary>
        /// Mirrors LoadConfig field by field. A setting added to one must be added to the other.
        /// </summary>
        private void SaveConfig()
        {
            // Only text and check states are stored. The FB wiring is kept in a separate setting
            // that the menu handlers save.
            Plugin_SwitchingRegulatorSettings.Default.txtbVout = textBoxVout.Text;
            Plugin_SwitchingRegulatorSettings.Default.txtbVref = textBoxVref.Text;
            Plugin_SwitchingRegulatorSettings.Default.txtbDiff = textBoxDiff.Text;
            Plugin_SwitchingRegulatorSettings.Default.txtbR12gesMin = textBoxR1MinimaleGesamtR.Text;
            Plugin_SwitchingRegulatorSettings.Default.txtbR12gesMax = textBoxR1MaximaleGesamtR.Text;
            Plugin_SwitchingRegulatorSettings.Default.txtbR34gesMin = textBoxR3MinimaleGesamtR.Text;
            Plugin_SwitchingRegulatorSettings.Default.txtbR34gesMax = textBoxR3MaximaleGesamtR.Text;
            Plugin_SwitchingRegulatorSettings.Default.chkbExtFile = checkBoxExtFile.Checked;
            Plugin_SwitchingRegulatorSettings.Default.chkbE6 = checkBoxE6Restore.Checked;
            Plugin_SwitchingRegulatorSettings.Default.chkbE12 = checkBoxE12Restore.Checked;
            Plugin_SwitchingRegulatorSettings.Default.chkbE24 = checkBoxE24Restore.Checked;
            Plugin_SwitchingRegulatorSettings.Default.chkbE48 = checkBoxE48Restore.Checked;
            Plugin_SwitchingRegulatorSettings.Default.chkbE96 = checkBoxE96Restore.Checked;
            Plugin_SwitchingRegulatorSettings.Default.rbtnR1Search = rbtnR1Search.Checked;
            Plugin_SwitchingRegulatorSettings.Default.rbtnR1Constant = rbtnR1Constant.Checked;
            Plugin_SwitchingRegulatorSettings.Default.txtbR1Constant = textBoxR1.Text;
            Plugin_SwitchingRegulatorSettings.Default.rbtnR2Search = rbtnR2Search.Checked;
            Plugin_SwitchingRegulatorSettings.Default.rbtnR2NotUse = rbtnR2NotUse.Checked;
            Plugin_SwitchingRegulatorSettings.Default.rbtnR2Constant = rbtnR2Constant.Checked;
            Plugin_SwitchingRegulatorSettings.Default.txtbR2Constant = textBoxR2.Text;
            Plugin_SwitchingRegulatorSettings.Default.rbtnR3Search = rbtnR3Search.Checked;
            Plugin_SwitchingRegulatorSettings.Default.rbtnR3Constant = rbtnR3Constant.Checked;
            Plugin_SwitchingRegulatorSettings.Default.txtbR3Constant = textBoxR3.Text;
            Plugin_SwitchingRegulatorSettings.Default.rbtnR4Search = rbtnR4Search.Checked;
            Plugin_SwitchingRegulatorSettings.Default.rbtnR4NotUse = rbtnR4NotUse.Checked;
            Plugin_SwitchingRegulatorSettings.Default.rbtnR4Constant = rbtnR4Constant.Checked;
            Plugin_SwitchingRegulatorSettings.Default.txtbR4Constant = textBoxR4.Text;
            // Writes the values to the user settings store; without this call the changes stay in
            // memory only.
            Plugin_SwitchingRegulatorSettings.Default.Save();
        }

        #endregion

        #region Privat Events

        /// <summary>
        /// Refresh anfordern
        /// </summary>
        private void UpdateListview()
        {
            // Setting this to null before the event makes the host fetch no rows, so results from
            // other settings are not shown.
            listViewItems = null;
            //Aktuellen versuchen zyu laden
            if (UpdateListViewElements != null) UpdateListViewElements();
            else
            {
                log.Error("No one handling the UpdateListViewElements event!");
            }

            
            // Clears the status text so the old result count does not stay visible.
            OnUpdateStatus(string.Empty);
        }
  
        /// <summary>
        /// Runs on Load. Before the host answers, numberFormat stays "Ohm" and EntriesMax stays 100.
        /// </summary>
        void _LoadHandler(object sender, EventArgs e)
        {
            // Number format: the decimal separator of numbers and resistor values
            if (GetObject != null)
            {
                // Only a string is accepted; any other object leaves the number format unchanged
                // and is logged.
                object obj = GetObject(ObjectEnum.NumberFormat);
                 if (obj is string) numberFormat = obj as string;
                 else log.Error("GetObject((ObjectEnum)((int)ObjectEnum.Einheit)) doesn't return a valid string!");

                // The value comes back boxed, so it is type-tested before unboxing.
                obj = GetObject(ObjectEnum.LogLimit);
                if (obj is int) EntriesMax = (int)obj;
                else log.Error("GetObject((ObjectEnum)((int)ObjectEnum.eEntriesMax))doesn't return a valid interger number!");

                
                // The complete resistor set, with the E-series lists and the custom list that
                // doCompute draws from.
                obj = GetObject(ObjectEnum.ResistorListComplete);
                if (obj is Resistors) 
                {
                    // Keeps a reference to the host's object; the search reads its lists from the
                    // worker thread.
                    rs = obj as Resistors;                    
                }
                else log.Fatal("GetObject((ObjectEnum)((int)ObjectEnum.eResistors)) doesn't return valid object of reistors!");
            }
            else
            { log.Error("No one handling the GetObject event!"); }

            // rs is dereferenced even when GetObject was missing or returned something else. The
            // panel needs the host's resistor set to load.
            checkBoxExtFile.Enabled = rs.CustomResitors.Count > 0;


            // Loaded after numberFormat is known, because LoadConfig validates and reformats the
            // fields with that separator.
            LoadConfig();
                        
            // Shows the picture for the saved FB wiring before the user first opens the menu.
            UpdatePic();
            
        }

        /// <summary>
        /// Inputs are saved only when the panel closes, except for the FB setting, which is saved
        /// from its menu.
        /// </summary>
        void _FormClosingHandler(object sender, FormClosingEventArgs e)
        {
            // Runs on each close request, because it is wired to FormClosing.
            SaveConfig();            
        }

        /// <summary>
        /// Enter in any input field acts like the compute button, so during a search it cancels.
        /// While a cancelled search ends, the button is disabled and Enter does nothing.
        /// </summary>
        void _KeyUp(object sender, KeyEventArgs e)
        {
            // Keys.Return is the Enter key. It is checked on key release, after the field text has
            // been updated.
            if (e.KeyCode == Keys.Return && cmdCompute.Enabled)
            {
                // The click handler never reads its arguments, so nulls are passed.
                cmdCompute_Click(null, null);
            }
        }

        /// <summary>
        /// One button both starts and cancels. While a search runs, a click only clears the flag
        /// that the worker polls.
        /// </summary>
        void cmdCompute_Click(object sender, EventArgs e)
        {
            // Logs whether this click starts or cancels a search.
            log.Debug("cmdCompute_Click ThreadRunning={0}", threadRunning);
            if (!threadRunning)
            {
                // Validation also rewrites the fields in normalised form, so the worker thread
                // reads formatted text.
                if (check_valid_values())
                {

                    // Empties the old result list before the new search starts.
                    UpdateListview();
                    // The button caption changes to the cancel text, matching what the next click
                    // will do.
                    cmdCompute.Text = Plugin_SwitchingRegulatorControl.Abbrechen();
                    OnUpdateStatus(Plugin_SwitchingRegulatorControl.Rechnen());
                    // Set before the thread starts, so the worker's first cancel check sees a
                    // running search.
                    this.threadRunning = true;
                    // A new Thread runs in the foreground by default, so the process keeps running
                    // until the search returns.
                    Thread thr = new Thread(doCompute);
                    // The method returns at once; the results reach the UI only through
                    // CalculationFinished.
                    thr.Start();
                }
            }
            else
            {
                // The worker sees the cleared flag at its next poll in the R2 or R4 loop, then
                // runs its finally block.
                threadRunning = false;
                // The button stays disabled until CalculationFinished runs, so a new search cannot
                // start while the cancelled thread is still running.
                cmdCompute.Enabled = false;
            }
        }
        
        /// <summary>
        /// Only the FB option that is not currently active can be chosen.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Both items are enabled first, so exactly one stays enabled whatever the previous
            // state was.
            menuItemFBToGND.Enabled = true;
            menuItemFBToVout.Enabled = true;
            if (Plugin_SwitchingRegulatorSettings.Default.FBToGND)
            {
                menuItemFBToGND.Enabled = false;
                // Returns early so the FB-to-Vout item stays enabled.
                return;
            }
            // Reached only when FBToGND is false.
            menuItemFBToVout.Enabled = false;
        }
        
        /// <summary>
        /// The FB wiring is saved at once, not on close, and it also decides the gain formula in
        /// the next search.
        /// </summary>
        private void menuItemFBToGND_Click(object sender, EventArgs e)
        {
            // The worker reads this setting in every loop pass, so a change during a search
            // affects the rest of that search.
            Plugin_SwitchingRegulatorSettings.Default.FBToGND = true;
            Plugin_SwitchingRegulatorSettings.Default.Save();
            // The picture follows the setting at once.
            UpdatePic();
        }

        private void menuItemFBToVout_Click(object sender, EventArgs e)
        {
            // Same save and redraw as the GND item, with the opposite setting.
            Plugin_SwitchingRegulatorSettings.Default.FBToGND = false;
            Plugin_SwitchingRegulatorSettings.Default.Save();
            UpdatePic();
        }

       #endregion

        #region public Control events

        //Refresh 
        private void rbtnR1Constant_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons of the R1 group are wired here, so switching between them calls
            // this handler twice: once for the button unchecked and once for the one checked.
            if (rbtnR1Constant.Checked)
            {
                this.textBoxR1.Enabled = true;
            }
            else
            {
                // A searched R1 ignores the field's value, so the field is disabled.
                this.textBoxR1.Enabled = false;
            }
            // Any change of the R1 mode clears the current results, since they belong to the old
            // setting.
            UpdateListview();


        }
        /// <summary>
        /// Also wired to rbtnR2NotUse and rbtnR2Search; the field is enabled only for Constant.
        /// </summary>
        private void rbtnR2Constant_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnR2Constant.Checked)
            {
                this.textBoxR2.Enabled = true;
            }
            else
            {
                this.textBoxR2.Enabled = false;
            }
            // Changing R2's mode also changes which columns GetListViewColumnHeaders hides the
            // next time the host asks for them.
            UpdateListview();
        }
        /// <summary>
        /// Wired to both R3 buttons.
        /// </summary>
        private void rbtnR3Constant_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnR3Constant.Checked)
            {
                this.textBoxR3.Enabled = true;
            }
            else
            {
                this.textBoxR3.Enabled = false;
            }
            UpdateListview();
        }
        /// <summary>
        /// Wired to all three R4 buttons.
        /// </summary>
        private void rbtnR4Constant_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnR4Constant.Checked)
            {
                this.textBoxR4.Enabled = true;
            }
            else
            {
                this.textBoxR4.Enabled = false;
            }
            // Clears the results, since the R4 mode changes the search and the table layout.
            UpdateListview();
        }

        #endregion

        /// <summary>
        /// Bestimmt, ob der FB an GND bzw. an Vout gelegt wird
        /// </summary>
        private void UpdatePic()
        {

            

            // Four images in total: two wirings, each in a German and a non-German version.
            if (Plugin_SwitchingRegulatorSettings.Default.FBToGND)
            {
                // Compares the UI culture name of the calling thread exactly, so only "de-DE" gets
                // the German picture; "de-AT" or "de" gets the English one.
                if (Thread.CurrentThread.CurrentUICulture.Name.ToString() == "de-DE")
                {
                    this.pictureBox1.BackgroundImage = global::Plugin_SwitchingRegulator.Properties.Resources.Schaltregler_Baustein_FB_GND;
                }
                else
                {
                    this.pictureBox1.BackgroundImage = global::Plugin_SwitchingRegulator.Properties.Resources.Regulator_BaseShape_FB_GND;
                }
                
            }
            else
            {

                if (Thread.CurrentThread.CurrentUICulture.Name.ToString() == "de-DE")
                {
                    this.pictureBox1.BackgroundImage = global::Plugin_SwitchingRegulator.Properties.Resources.Schaltregler_Baustein_FB_Vout;
                }
                else
                {
                    this.pictureBox1.BackgroundImage = global::Plugin_SwitchingRegulator.Properties.Resources.Regulator_BaseShape_FB_Vout;
                }
                
            }

            // Forces a repaint, so the new background image shows at once.
            this.pictureBox1.Invalidate();
        }
        
        /// <summary>
        /// Convert Input to real float values 
        /// </summary>
        private bool check_valid_values()
        {
           
            // Each value is parsed into a local; on failure it gets a fallback, and the fallback
            // is written back into the field at the end.
            double Vref;
            double Vout;
            double Abweichung;
            double r1value;          
            double r2value;
            double r3value;
            double r4value;
            double r12gesMax;
            double r12gesMin;
            double r34gesMax;
            double r34gesMin;
            bool allValid;

            // Each failed check sets this to false, and no check stops the others, so several
            // message boxes can appear in one call.
            allValid = true;

            // Check valid values
            // Create real numbers from  Vref, Vout, Abweichung
            try
            {
                Vref = StaticF.ToDouble(textBoxVref.Text);
            }
            catch
            {
                // The fallback replaces the bad text in the field; for example, "abc" in Vref
                // becomes 3.3 formatted with numberFormat.
                Vref = 3.3;
                MessageBox.Show(Plugin_SwitchingRegulatorControl.UngueltigeEingangwertVref_(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                allValid = false;
            }
            try
            {
                Vout = StaticF.ToDouble(textBoxVout.Text);
            }
            catch
            {
                // Fallback of 12 for the output voltage field.
                Vout = 12;

                MessageBox.Show(Plugin_SwitchingRegulatorControl.UngueltigeEingangwertVin_(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                allValid = false;
            }
            try
            {
                Abweichung = StaticF.ToDouble(textBoxDiff.Text);
            }
            catch
            {
                // Fallback of 0.01 for the tolerance field.
                Abweichung = 0.01;
                MessageBox.Show(Plugin_SwitchingRegulatorControl.UngueltigeEingangwertAbweichung_(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                allValid = false;
            }
            try
            {
                // R1 text that cannot be parsed is an error only when R1 is constant; when R1 is
                // searched it is silently replaced by 1000.
                r1value = StaticF.ResistorConvert(textBoxR1.Text);
            }
            catch
            {
                r1value = 1000;
                // Only a constant R1 makes a bad field an error, because a searched R1 never reads
                // its text.
                if(rbtnR1Constant.Checked)
                {                 
                    MessageBox.Show(Plugin_SwitchingRegulatorControl.UngueltigeEingangwertR1_(),Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    allValid = false;
                }
            }
            try
            {
                // Same rule for R2: bad text is an error only in Constant mode.
                r2value = StaticF.ResistorConvert(textBoxR2.Text);
            }
            catch
            {
                r2value = 1000;
                if(rbtnR2Constant.Checked)
                {
                    MessageBox.Show(Plugin_SwitchingRegulatorControl.UngueltigeEingangwertR2_(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    allValid = false;
                }
            }
            try
            {
                // Same rule for R3.
                r3value = StaticF.ResistorConvert(textBoxR3.Text);
            }
            catch
            {
                r3value = 1000;
                if(rbtnR3Constant.Checked)
                {
                    MessageBox.Show(Plugin_SwitchingRegulatorControl.UngueltigeEingangwertR3_(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    allValid = false;
                }
            }
            try
            {
                // Same rule for R4.
                r4value = StaticF.ResistorConvert(textBoxR4.Text);
            }
            catch
            {
                r4value = 1000;
                if(rbtnR4Constant.Checked)
                {
                    MessageBox.Show(Plugin_SwitchingRegulatorControl.UngueltigeEingangwertR4_(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    allValid = false;
                }
            }
            try
            {
                // The range limits are always errors when they cannot be parsed, because every
                // search uses them.
                r12gesMax = StaticF.ResistorConvert(textBoxR1MaximaleGesamtR.Text);
            }
            catch
            {
                // A failed maximum falls back to one megohm.
                r12gesMax = 1000000; // 1M
                MessageBox.Show(Plugin_SwitchingRegulatorControl.UngueltigerR12Max_(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                allValid = false;
            }
            try
            {
                r12gesMin = StaticF.ResistorConvert(textBoxR1MinimaleGesamtR.Text);
            }
            catch
            {
                // A failed minimum falls back to 1000 ohms.
                r12gesMin = 1000;
                MessageBox.Show(Plugin_SwitchingRegulatorControl.UngueltigerR12Max_(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                allValid = false;
            }
            try
            {
                r34gesMax = StaticF.ResistorConvert(textBoxR3MaximaleGesamtR.Text);
            }
            catch
            {
                // The same one-megohm fallback for the R34 maximum.
                r34gesMax = 1000000.0; // 1M
                MessageBox.Show(Plugin_SwitchingRegulatorControl.KeinLoesungR3R4Max_(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                allValid = false;
            }
            try
            {
                r34gesMin = StaticF.ResistorConvert(textBoxR3MinimaleGesamtR.Text);
            }
            catch
            {
                // The same 1000-ohm fallback for the R34 minimum.
                r34gesMin = 1000;
                MessageBox.Show(Plugin_SwitchingRegulatorControl.KeinLoesungR3R4Max_(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                allValid = false;
            }

            // Check for other restrictions
            if (Vref > Vout) { MessageBox.Show(Plugin_SwitchingRegulatorControl.VoutgroesserVrefHinweis(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error); allValid = false; }
            // Vref must be positive, because doCompute divides by it when it builds the gain
            // window.
            if (Vref <= 0) { MessageBox.Show(Plugin_SwitchingRegulatorControl.Vrefgroessezero(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error); allValid = false; }

            // Vout must be positive as well; Vref above Vout has already been reported just
            // before.
            if (Vout <= 0) { MessageBox.Show(Plugin_SwitchingRegulatorControl.VoutgroesserZero(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error); allValid = false; }
            // Tolerance must lie in (0, 100]. The upper bound keeps 1 - Toleranz/100 from going
            // negative in doCompute.
            if (Abweichung > 100 || Abweichung <= 0) { MessageBox.Show(Plugin_SwitchingRegulatorControl.ToleranceRange0100Hinweis(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error); allValid = false; }
            // Equal limits are allowed, so a single exact R12 value can be required.
            if (r12gesMin > r12gesMax) { MessageBox.Show(Plugin_SwitchingRegulatorControl.R12MaxgroesserMin(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error); allValid = false; }
            // The same ordering rule for the R3/R4 range.
            if (r34gesMin > r34gesMax) { MessageBox.Show(Plugin_SwitchingRegulatorControl.R34MaxgroesserMin(), Plugin_SwitchingRegulatorControl.Fehler(), MessageBoxButtons.OK, MessageBoxIcon.Error); allValid = false; }



            // Write values back to fields
            textBoxVref.Text = StaticF.ToString(Vref, numberFormat);
            // The fields are rewritten even when validation fails, so the user sees the fallbacks
            // that replaced bad entries.
            textBoxVout.Text = StaticF.ToString(Vout, numberFormat);
            textBoxDiff.Text = StaticF.ToString(Abweichung, numberFormat);
            // Resistor fields use the resistor formatter, which differs from the plain number
            // formatter used for voltages and tolerance.
            textBoxR1.Text = StaticF.ResistorConvert(r1value, numberFormat);
            textBoxR2.Text = StaticF.ResistorConvert(r2value, numberFormat);
            textBoxR3.Text = StaticF.ResistorConvert(r3value, numberFormat);
            textBoxR4.Text = StaticF.ResistorConvert(r4value, numberFormat);
            textBoxR1MaximaleGesamtR.Text = StaticF.ResistorConvert(r12gesMax, numberFormat);
            textBoxR1MinimaleGesamtR.Text = StaticF.ResistorConvert(r12gesMin, numberFormat);
            textBoxR3MaximaleGesamtR.Text = StaticF.ResistorConvert(r34gesMax, numberFormat);
            textBoxR3MinimaleGesamtR.Text = StaticF.ResistorConvert(r34gesMin, numberFormat);

            // True only when no check above has failed.
            return allValid;
        }

        /// <summary>
        /// Worker-thread search over every selected R1..R4 combination. It fills resultList with at
        /// most EntriesMax divider combinations whose gain falls within the tolerance.
        /// </summary>
        private void doCompute()
        {
            // Results from the previous run are dropped before searching. CalculationFinished
            // reads this list after the thread ends.
            resultList.Clear();

            // Reset at the start, so a cancel or exception in an earlier run does not carry over.
            FailureReport = reportStatus.Idle;

            

            // colAll collects every chosen series. The four per-resistor collections either hold
            // one fixed entry or are replaced by colAll itself.
            ResistorCollection colAll = new ResistorCollection();
            ResistorCollection colR1 = new ResistorCollection();
            ResistorCollection colR2 = new ResistorCollection();
            ResistorCollection colR3 = new ResistorCollection();
            ResistorCollection colR4 = new ResistorCollection();

            
                // An exception anywhere in the setup or the loops is logged and marks the run
                // InvalidValue; the finally block still reports the end.
                try
                {


                    // Custom resistors are added first, then E6 to E96, and DeleteDoubleResistor
                    // decides which copy of a shared value is kept.
                    if (checkBoxExtFile.Checked)
                    {
                        for (int i = 0; i < rs.CustomResitors.Count; i++)
                        {
                            colAll.Add(rs.CustomResitors[i]);
                        }
                    }

                    // Each checked series is copied one entry at a time into colAll.
                    if (checkBoxE6Restore.Checked)
                    {
                        for (int i = 0; i < rs.ResitorsE6.Count; i++)
                        {
                            colAll.Add(rs.ResitorsE6[i]);
                        }
                    }


                    if (checkBoxE12Restore.Checked)
                    {
                        for (int i = 0; i < rs.ResitorsE12.Count; i++)
                        {
                            colAll.Add(rs.ResitorsE12[i]);
                        }
                    }

                    if (checkBoxE24Restore.Checked)
                    {
                        for (int i = 0; i < rs.ResitorsE24.Count; i++)
                        {
                            colAll.Add(rs.ResitorsE24[i]);
                        }
                    }

                    if (checkBoxE48Restore.Checked)
                    {
                        for (int i = 0; i < rs.ResitorsE48.Count; i++)
                        {
                            colAll.Add(rs.ResitorsE48[i]);
                        }
                    }


                    if (checkBoxE96Restore.Checked)
                    {
                        for (int i = 0; i < rs.ResitorsE96.Count; i++)
                        {
                            colAll.Add(rs.ResitorsE96[i]);
                        }
                    }

                    // Several series share values, so duplicates are removed once here, before any
                    // collection aliases colAll.
                    colAll.DeleteDoubleResistor();

                    // Logs the candidate count after duplicates are removed, which sets the size
                    // of the nested loops.
                    log.Verbose("resistorcollection ({0})", colAll.Count);


                    // R1 is always either constant or searched; the group has no "not used"
                    // button.
                    if (rbtnR1Constant.Checked)
                    {
                        // A constant R1 becomes a one-entry collection with Reihe 0. The result
                        // table shows it as "constant".
                        colR1.Add(new Resistor(StaticF.ResistorConvert(textBoxR1.Text), 1, 0, numberFormat));
                    }
                    else
                    {
                        // When R1 is searched, colR1 refers to the same collection as colAll rather than
                        // a copy. The reference checks in the loops depend on this.
                        colR1 = colAll;
                    }

                    if (rbtnR2Constant.Checked)
                    {
                        // A constant R2 gets Reihe 0, like a constant R1.
                        colR2.Add(new Resistor(StaticF.ResistorConvert(textBoxR2.Text), 1, 0, numberFormat));
                    }
                    else if (rbtnR2NotUse.Checked)
                    {
                        // A 10M value with Reihe -1 stands for an unused R2. The loops recognise
                        // it by Reihe, not by its value.
                        colR2.Add(new Resistor(10000000, 1, -1, numberFormat));
                    }
                    else
                    {
                        // Searched R2 shares colAll with any other searched resistor, which the
                        // loops detect by reference.
                        colR2 = colAll;
                    }

                    if (rbtnR3Constant.Checked)
                    {
                        colR3.Add(new Resistor(StaticF.ResistorConvert(textBoxR3.Text), 1, 0, numberFormat));
                    }
                    else
                    {
                        // R3 has no unused case, so it is either a fixed single entry or all of
                        // colAll.
                        colR3 = colAll;
                    }
                    if (rbtnR4Constant.Checked)
                    {
                        colR4.Add(new Resistor(StaticF.ResistorConvert(textBoxR4.Text), 1, 0, numberFormat));
                    }
                    else if (rbtnR4NotUse.Checked)
                    {
                        // Same unused marker for R4, recognised by Reihe -1 in the inner loop.
                        colR4.Add(new Resistor(10000000, 1, -1, numberFormat));
                    }
                    else
                    {
                        colR4 = colAll;
                    }


                    // Parses the text that check_valid_values normalised just before the thread
                    // started.
                    double Vref = StaticF.ToDouble(textBoxVref.Text);
                    double Vout = StaticF.ToDouble(textBoxVout.Text);
                    double Toleranz = StaticF.ToDouble(textBoxDiff.Text);
                    double r12gesMax = StaticF.ResistorConvert(textBoxR1MaximaleGesamtR.Text);
                    double r12gesMin = StaticF.ResistorConvert(textBoxR1MinimaleGesamtR.Text);
                    double r34gesMax = StaticF.ResistorConvert(textBoxR3MaximaleGesamtR.Text);
                    double r34gesMin = StaticF.ResistorConvert(textBoxR3MinimaleGesamtR.Text);
                    // Becomes true at the first in-range R3/R4 pair and is never reset in this
                    // run; it controls where the inner loops start.
                    bool loesunggefunden = false;
                    // Counts hits, including the one that goes over the limit and ends the search.
                    double cnt = 0;
                    int i2start = 0;
                    int i3start = 0;
                    int i4start = 0;
                    // Set inside the R4 loop and checked right after it, to leave the R3 loop as
                    // well.
                    bool breakInnerLoop = false;

                    // r1/r2 ausrechnen!

                    double minFactor = Vout / (Vref * (1 + Toleranz / 100));
                    // The target gain is Vout/Vref, widened by the tolerance. For example, Vout
                    // 12, Vref 1.2 and 1 % give minFactor 12/(1.2×1.01) ≈ 9.901 and maxFactor
                    // 12/(1.2×0.99) ≈ 10.101.
                    double maxFactor;
                    // Toleranz is at most 100 after validation, so 100 is the only value that
                    // makes the divisor 1 - Toleranz/100 zero; the large cap then accepts any
                    // factor above minFactor.
                    if (Toleranz == 100)
                    {
                        // Any gain above minFactor then passes the upper check.
                        maxFactor = 10000000; //avoiding dividing by zero
                    }
                    else
                    {
                        maxFactor = Vout / (Vref * (1 - Toleranz / 100));
                    }

                    // With a constant R1 this loop runs once; with a searched R1 it walks all of
                    // colAll.
                    for (int i1 = 0; i1 < colR1.Count; i1++)
                    {
                        // colR2 and colR1 are the same collection object only when both R1 and R2 are
                        // searched. Starting R2 at the R1 index then skips mirrored pairs, because
                        // R1 || R2 equals R2 || R1.
                        if (colR2 == colR1)
                        {
                            // With R1 and R2 both searched and 3 values, i2 starts at i1, giving 6
                            // pairs instead of 9, each pair with itself included.
                            i2start = i1;
                        }
                        else
                        {
                            // Different collections have no mirror pairs, so R2 starts at 0.
                            i2start = 0;
                        }
                        for (int i2 = i2start; i2 < colR2.Count; i2++)
                        {
                            // Clearing threadRunning from the UI cancels the search. The cancel is
                            // reported as InvalidValue, so CalculationFinished shows the
                            // invalid-setting status and no results.
                            if (threadRunning == false) { FailureReport = reportStatus.InvalidValue; return; }
                            // The parallel value of R1 and R2 for this pair, compared with the
                            // user's range before any R3/R4 work.
                            double actvalueR12;
                            // Reihe -1 marks the 10M entry used for an unused R2. It is left out
                            // of the sum, so R12 is R1 alone instead of R1 in parallel with 10M.
                            if (colR2[i2].Reihe == -1)
                            {
                                // R1 alone, exactly as if R2 were not fitted.
                                actvalueR12 = colR1[i1].Value;
                            }
                            else
                            {
                                // R1 and R2 are in parallel: R12 = R1*R2/(R1+R2). For example, 10k
                                // || 10k = 5k.
                                actvalueR12 = (colR1[i1].Value * colR2[i2].Value) / (colR1[i1].Value + colR2[i2].Value);
                            }
                            // Pairs whose combined value is outside the user's R12 total range are
                            // skipped before the inner loops run.
                            if (actvalueR12 < r12gesMin || actvalueR12 > r12gesMax)
                            {
                                // Skips this R1/R2 pair without trying any R3/R4 pair.
                                continue;
                            }

                            // i3start is not reset per R1/R2 pair. Each new pair starts at the
                            // first R3 index that gave an in-range R34 earlier.
                            for (int i3 = i3start; i3 < colR3.Count; i3++)
                            {
                                // Cleared for each R3, so only a factor past the window in this
                                // R3's R4 loop stops the R3 loop.
                                breakInnerLoop = false;
                                // Until the first in-range R3/R4 pair is found, and always when R3
                                // and R4 search the same collection, R4 starts anew for each R3.
                                if (loesunggefunden != true || colR3 == colR4)
                                {
                                    // Same reference comparison as for R1/R2. When R3 and R4 both
                                    // search the same collection, only one order of each parallel
                                    // pair is tried.
                                    if (colR3 == colR4)
                                    {
                                        // Same mirror-pair skip as for R1 and R2: R4 starts at the
                                        // R3 index.
                                        i4start = i3;
                                    }
                                    else
                                    {
                                        i4start = 0;
                                    }
                                }

                                // When loesunggefunden is true and the collections differ, i4start
                                // keeps the R4 index of the first solution for every later R3.
                                for (int i4 = i4start; i4 < colR4.Count; i4++)
                                {
                                    // Second cancel check inside the innermost loop, so a cancel
                                    // takes effect without waiting for a full R2 pass.
                                    if (threadRunning == false) { FailureReport = reportStatus.InvalidValue; return; }
                                    double actvalueR34;
                                    // Reihe -1 marks the unused-R4 placeholder, so R34 is R3
                                    // alone.
                                    if (colR4[i4].Reihe == -1)
                                    {
                                        // R3 alone, ignoring the 10M placeholder.
                                        actvalueR34 = colR3[i3].Value;
                                    }
                                    else
                                    {
                                        // For example, 2.2k parallel with 2.2k gives 4.84M/4.4k =
                                        // 1.1k.
                                        actvalueR34 = (colR3[i3].Value * colR4[i4].Value) / (colR3[i3].Value + colR4[i4].Value);
                                    }
                                    if (actvalueR34 < r34gesMin || actvalueR34 > r34gesMax)
                                    {
                                        // Out-of-range R34 values skip only this R4 entry, not the
                                        // whole R3 loop.
                                        continue;
                                    }
                                    // Records the first in-range R3/R4 position. Later R1/R2 pairs
                                    // resume the R3 and R4 loops from here.
                                    if (loesunggefunden != true)
                                    {
                                        // Keeps the index pair, so later R1/R2 passes skip the R3
                                        // and R4 entries before it.
                                        i3start = i3;
                                        i4start = i4;
                                        loesunggefunden = true;
                                    }
                                    // Berechnen, ob schon kleiner als MinFactor (FB nach Vout: größer als MaxFactor)
                                    double faktorTest;
                                    // With FB to GND the gain is 1 + R12/R34; otherwise the roles
                                    // swap to 1 + R34/R12. The same rule is used in
                                    // CalculationFinished, so both places must change together.
                                    if (Plugin_SwitchingRegulatorSettings.Default.FBToGND)
                                    {
                                        // For example, R12 = 90k and R34 = 10k give 1 + 9 = 10,
                                        // inside the 9.901 to 10.101 window from the example
                                        // above.
                                        faktorTest = 1 + (actvalueR12 / actvalueR34);
                                    }
                                    else
                                    {
                                        // For example, R34 = 90k and R12 = 10k give a gain of 10
                                        // with FB to Vout.
                                        faktorTest = 1 + (actvalueR34 / actvalueR12);
                                    }
                                    // A factor past the window leaves the rest of this R4 loop
                                    // and, through breakInnerLoop, the rest of the R3 loop for the
                                    // current R1/R2 pair: below it with FB to GND, where the factor
                                    // falls as R34 grows, above it with FB to Vout, where it rises.
                                    if (Plugin_SwitchingRegulatorSettings.Default.FBToGND ? faktorTest < minFactor : faktorTest > maxFactor)
                                    {
                                        breakInnerLoop = true;
                                        break;
                                    }

                                    // Hits are kept only inside the window; a factor on the other
                                    // side of it simply tries the next R4.
                                    if (faktorTest <= maxFactor && faktorTest >= minFactor)
                                    {
                                        log.Debug("Lösung(en) gefunden: {0}", cnt);
                                        // cnt is checked before it is incremented, so exactly
                                        // EntriesMax results are stored. The next hit after that
                                        // ends the whole search.
                                        if (cnt++ >= EntriesMax)
                                        {
                                            return;
                                        }

                                        // The copies made here stay valid after the finally block
                                        // clears the collections.
                                        ResistorSearch container = new ResistorSearch(colR1[i1], colR2[i2], colR3[i3], colR4[i4]);
                                        container.valueR12 = actvalueR12;
                                        container.valueR34 = actvalueR34;
                                        // Stored in search order, which is also the row order
                                        // shown in the list.
                                        resultList.Add(container);
                                    }
                                }
                                if (breakInnerLoop)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Only the message is logged; the run is then reported like a cancel.
                    log.Error(e.Message);
                    FailureReport = reportStatus.InvalidValue;
                }

            finally
            {
                // Runs after a normal end, a cancel return, the limit return and an exception
                // alike.
                log.Debug("finally");
                // Clearing the collections leaves stored results intact, because ResistorSearch
                // holds its own Resistor copies.
                colR1.Clear();
                colR2.Clear();
                colR3.Clear();
                colR4.Clear();
                colAll.Clear();

                // The locals are nulled after clearing, which also drops the references that colR1
                // to colR4 shared with colAll.
                colR1 = null;
                colR2 = null;
                colR3 = null;
                colR4 = null;
                colAll = null;


                // Runs after a normal end, a limit stop, a cancel or an exception, so the button
                // and list are always restored.
                CalculationFinished();
                // Logged on the worker thread; CalculationFinished may not have run yet, because
                // it was only posted.
                log.Debug("doCompute end");
            }
        }
        
        /// <summary>
        /// Written by the worker and read by CalculationFinished on the UI thread after the worker
        /// has posted it.
        /// </summary>
        reportStatus FailureReport;

        /// <summary>
        /// Parameterless delegate used to post CalculationFinished to the UI thread.
        /// </summary>
        delegate void FinishedDelegate();
        /// <summary>
        /// Builds the list rows and status text once the search thread ends. Calls from the worker
        /// are re-posted to the UI thread, because controls and the host events are touched here.
        /// </summary>
        void CalculationFinished()
        {
            // From the worker thread this queues itself and returns; the real work runs on the UI
            // thread.
            if (base.InvokeRequired)
            {              
                base.BeginInvoke(new FinishedDelegate(CalculationFinished));
                return;
            }

            // Marks the search as done so the next click starts a new run instead of cancelling.
            this.threadRunning = false;

            // Disabled while the rows are built; the finally block enables it again.
            cmdCompute.Enabled = false;
            // Cleared first, so any failure before the finally block still leads to a fresh array.
            this.listViewItems = null;

            // Rows are collected here and published only once, in the finally block.
            List<ListViewItem> itemList = new List<ListViewItem>();

            try
            {
                // Berechnete Zeit anzeigen
                log.Debug("Berechnung fertig.");


                // An InvalidValue run shows no rows; the return still passes through the finally
                // block, which publishes the empty list and restores the button.
                if (FailureReport == reportStatus.InvalidValue)
                {
                    OnUpdateStatus(Plugin_SwitchingRegulatorControl.ungueltigeEinstellung_());
                    return;
                }
                else
                {

                    // One row per stored hit, in search order.
                    for (int i = 0; i < resultList.Count; i++)
                    {
                        // Re-parses the current field text for each row; this is the text that was
                        // normalised before the search.
                        double Vref = StaticF.ToDouble(textBoxVref.Text);
                        double Vout = StaticF.ToDouble(textBoxVout.Text);
                        double Toleranz = StaticF.ToDouble(textBoxDiff.Text);

                        // Vout4 is the typical output; vout4m and vout4p are the lowest and
                        // highest outputs with part tolerances.
                        double Vout4;
                        double fBdiff;
                        double vout4m;
                        double vout4p;
                        if (Plugin_SwitchingRegulatorSettings.Default.FBToGND)
                        {
                            // Typical output uses nominal values; fBdiff is its deviation from the
                            // target. For example, 12.12 V against 12 V gives (1212/12) - 100 = 1
                            // %.
                            Vout4 = Vref * (1 + (resultList[i].valueR12 / resultList[i].valueR34));
                            fBdiff = (Vout4 * 100 / Vout) - 100;
                            //    Widerstand Toleranzberechnung in %
                            double r2m;
                            // Worst case with FB to GND: R12 at +tolerance and R34 at -tolerance
                            // raise the output. With R12 = R34 = 10k at 1 % and Vref 1 V, that is
                            // about 1 + 10.1/9.9 ≈ 2.02 V against a typical 2 V. An unused R2 or R4
                            // (Reihe -1) leaves its leg to R1 or R3 alone, as in the search.
                            r2m = resultList[i].R4.Reihe == -1 ? ((100 - resultList[i].R3.Toleranze) / 100) * resultList[i].R3.Value : ((100 - resultList[i].R3.Toleranze) / 100) * resultList[i].R3.Value * ((100 - resultList[i].R4.Toleranze) / 100) * resultList[i].R4.Value / (((100 - resultList[i].R3.Toleranze) / 100) * resultList[i].R3.Value +
                                                                                  ((100 - resultList[i].R4.Toleranze) / 100) * resultList[i].R4.Value);
                            double r1m;
                            // R12 with R1 and R2 each raised by its own Toleranze; for 1 % parts,
                            // 10k parallel with 10k becomes 10.1k parallel with 10.1k = 5.05k.
                            r1m = resultList[i].R2.Reihe == -1 ? ((100 + resultList[i].R1.Toleranze) / 100) * resultList[i].R1.Value : ((100 + resultList[i].R1.Toleranze) / 100) * resultList[i].R1.Value * ((100 + resultList[i].R2.Toleranze) / 100) * resultList[i].R2.Value / (((100 + resultList[i].R1.Toleranze) / 100) * resultList[i].R1.Value +
                                                                                  ((100 + resultList[i].R2.Toleranze) / 100) * resultList[i].R2.Value);
                            double r3m;
                            // R12 lowered by the same tolerances; with 1 % parts, 10k parallel
                            // with 10k becomes 4.95k.
                            r3m = resultList[i].R2.Reihe == -1 ? ((-resultList[i].R1.Toleranze / 100) + 1) * resultList[i].R1.Value : ((-resultList[i].R1.Toleranze / 100) + 1) * resultList[i].R1.Value * ((-resultList[i].R2.Toleranze / 100) + 1) * resultList[i].R2.Value / ((((-resultList[i].R1.Toleranze / 100) + 1) * resultList[i].R1.Value) +
                                                                                  (((-resultList[i].R2.Toleranze / 100) + 1) * resultList[i].R2.Value));
                            double r4m;
                            // R34 raised by R3's and R4's tolerances, the partner of r3m for the
                            // lowest output.
                            r4m = resultList[i].R4.Reihe == -1 ? ((resultList[i].R3.Toleranze / 100) + 1) * resultList[i].R3.Value : ((resultList[i].R3.Toleranze / 100) + 1) * resultList[i].R3.Value * ((resultList[i].R4.Toleranze / 100) + 1) * resultList[i].R4.Value / ((((resultList[i].R3.Toleranze / 100) + 1) * resultList[i].R3.Value) +
                                                                                  (((resultList[i].R4.Toleranze / 100) + 1) * resultList[i].R4.Value));
                            // vout4m pairs the low R12 (r3m) with the high R34 (r4m), giving the
                            // lowest output. vout4p pairs r1m with r2m, giving the highest.
                            vout4m = Vref * (1 + (r3m / r4m));
                            // Highest output with FB to GND: the raised R12 over the lowered R34.
                            vout4p = Vref * (1 + (r1m / r2m));

                        }
                        else
                        {
                            // With FB to Vout the typical output is Vref × (1 + R34/R12), the same
                            // gain rule the search used for this wiring.
                            Vout4 = Vref * (1 + (resultList[i].valueR34 / resultList[i].valueR12));
                            // Same deviation formula as in the GND branch.
                            fBdiff = (Vout4 * 100 / Vout) - 100;
                            double r2m;
                            // With FB to Vout the gain is 1 + R34/R12, so the tolerance signs are
                            // mirrored compared with the branch above.
                            r2m = resultList[i].R4.Reihe == -1 ? ((100 + resultList[i].R3.Toleranze) / 100) * resultList[i].R3.Value : ((100 + resultList[i].R3.Toleranze) / 100) * resultList[i].R3.Value * ((100 + resultList[i].R4.Toleranze) / 100) * resultList[i].R4.Value / (((100 + resultList[i].R3.Toleranze) / 100) * resultList[i].R3.Value +
                                                                                  ((100 + resultList[i].R4.Toleranze) / 100) * resultList[i].R4.Value);
                            double r1m;
                            // R12 lowered here, because with FB to Vout a small R12 raises the
                            // output.
                            r1m = resultList[i].R2.Reihe == -1 ? ((100 - resultList[i].R1.Toleranze) / 100) * resultList[i].R1.Value : ((100 - resultList[i].R1.Toleranze) / 100) * resultList[i].R1.Value * ((100 - resultList[i].R2.Toleranze) / 100) * resultList[i].R2.Value / ((((100 - resultList[i].R1.Toleranze) / 100) * resultList[i].R1.Value) +
                                                                                  (((100 - resultList[i].R2.Toleranze) / 100) * resultList[i].R2.Value));
                            double r3m;
                            // R12 raised by its tolerances, giving the lowest output together with
                            // r4m.
                            r3m = resultList[i].R2.Reihe == -1 ? ((resultList[i].R1.Toleranze / 100) + 1) * resultList[i].R1.Value : ((resultList[i].R1.Toleranze / 100) + 1) * resultList[i].R1.Value * ((resultList[i].R2.Toleranze / 100) + 1) * resultList[i].R2.Value / ((((resultList[i].R1.Toleranze / 100) + 1) * resultList[i].R1.Value) +
                                                                                  (((resultList[i].R2.Toleranze / 100) + 1) * resultList[i].R2.Value));
                            double r4m;
                            // R34 lowered by R3's and R4's tolerances.
                            r4m = resultList[i].R4.Reihe == -1 ? ((-resultList[i].R3.Toleranze / 100) + 1) * resultList[i].R3.Value : ((-resultList[i].R3.Toleranze / 100) + 1) * resultList[i].R3.Value * ((-resultList[i].R4.Toleranze / 100) + 1) * resultList[i].R4.Value / ((((-resultList[i].R3.Toleranze / 100) + 1) * resultList[i].R3.Value) +
                                                                                  (((-resultList[i].R4.Toleranze / 100) + 1) * resultList[i].R4.Value));
                            // Lowest output: the lowered R34 over the raised R12.
                            vout4m = Vref * (1 + (r4m / r3m));
                            // Highest output: the raised R34 over the lowered R12.
                            vout4p = Vref * (1 + (r2m / r1m));
                        }

                        
                        // The order of the 11 fields must match GetListViewColumnHeaders.
                        // ListToTable and ApplySelectedItem read the fields by these indices.
                        string[] addvalue = new string[11];
                        
                    // Three decimals and a unit, using the host's separator, for example "12.000
                    // V".
                    addvalue[0] = StaticF.ToString(Vout4, "0.000 V", numberFormat);
                    addvalue[1] = StaticF.ToString(fBdiff, "0.00 '%'", numberFormat);
                    // Lowest and highest voltage in one cell, separated by three spaces.
                    addvalue[2] = StaticF.ToString(vout4m, "0.000 V", numberFormat)
                    + "   " + StaticF.ToString(vout4p, "0.000 V", numberFormat);
                    // The resistor's own formatted value text; ApplySelectedItem copies this text
                    // back into the field.
                    addvalue[3] = resultList[i].R1.sValue;
                    // Reihe 0 marks a constant entered by the user, and -1 a custom or placeholder
                    // resistor shown by its description. Any other value is an E-series number.
                    if (resultList[i].R1.Reihe == 0)
                    {
                        // A fixed value entered by the user.
                        addvalue[4] = "constant";
                    }
                    else if (resultList[i].R1.Reihe == -1)
                    {
                        addvalue[4] = resultList[i].R1.Description;
                    }
                    else
                    {
                        // For example, a part from E24 shows "Row 24".
                        addvalue[4] = "Row " + resultList[i].R1.Reihe.ToString();
                    }

                    // For an unused R2 this is the 10M placeholder's text; its column is hidden by
                    // width 0.
                    addvalue[5] = resultList[i].R2.sValue;
                    if (resultList[i].R2.Reihe == 0)
                    {
                        addvalue[6] = "constant";
                    }
                    else if (resultList[i].R2.Reihe == -1)
                    {
                        addvalue[6] = resultList[i].R2.Description;
                    }
                    else
                    {
                        addvalue[6] = "Row " + resultList[i].R2.Reihe.ToString();
                    }

                    // R3 is never the placeholder, so this is always a real or constant value.
                    addvalue[7] = resultList[i].R3.sValue;
                    if (resultList[i].R3.Reihe == 0)
                    {
                        addvalue[8] = "constant";
                    }
                    else if (resultList[i].R3.Reihe == -1)
                    {
                        addvalue[8] = resultList[i].R3.Description;
                    }
                    else
                    {
                        addvalue[8] = "Row " + resultList[i].R3.Reihe.ToString();
                    }

                    // For an unused R4 this holds the placeholder's text, in a column of width 0.
                    addvalue[9] = resultList[i].R4.sValue;
                    if (resultList[i].R4.Reihe == 0)
                    {
                        addvalue[10] = "constant";
                    }
                    else if (resultList[i].R4.Reihe == -1)
                    {
                        addvalue[10] = resultList[i].R4.Description;
                    }
                    else
                    {
                        addvalue[10] = "Row " + resultList[i].R4.Reihe.ToString();
                    }



                    // The first string becomes the item text and the rest become sub-items, so
                    // SubItems[0] is the typical voltage.
                    itemList.Add(new ListViewItem(addvalue));
                        
                    }

                   // At the limit the status reports "more than EntriesMax" rather than an exact
                   // count.
                   if (resultList.Count >= EntriesMax)
                    {
                        // For example, with EntriesMax 100 and 100 rows, the text says more than
                        // 100 were found, since the search stopped at the next hit.
                        OnUpdateStatus(string.Format(Plugin_SwitchingRegulatorControl.ErgebnisseMehrAls(), EntriesMax));
                    }
                    else
                    {
                        // Below the limit the exact count is shown.
                        OnUpdateStatus(string.Format(Plugin_SwitchingRegulatorControl.ErgebnisseGefunden(), resultList.Count));

                    }


                }
            }
            catch(Exception e) {
                 // Any failure while formatting is logged and shown to the user; rows already
                 // built are kept.
                 log.Fatal(e.Message);
                System.Windows.Forms.MessageBox.Show(e.Message);
            }

            finally
            {
               
                // Restores the compute caption and re-enables the button disabled by a cancel,
                // even when building the rows failed.
                cmdCompute.Text = Plugin_SwitchingRegulatorControl.Berechnen();

                // Enabled again on every path, which also ends the disable that a cancel set in
                // cmdCompute_Click.
                cmdCompute.Enabled = true;

                // Rows built before an exception are still published, so the list can show a
                // partial result.
                listViewItems = itemList.ToArray();
                
                // Tells the host to read the new rows; without a subscriber they stay stored but
                // are not shown.
                if (UpdateListViewElements != null) UpdateListViewElements();
                else
                {
                    log.Fatal("No one handling the UpdateListViewElements event!");
                }
            }

            

        }

        #region Designer

        /// <summary>
        /// Container for components such as the context menu; it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox groupBoxSeries;
        private System.Windows.Forms.CheckBox checkBoxExtFile;
        private System.Windows.Forms.CheckBox checkBoxE96Restore;
        private System.Windows.Forms.CheckBox checkBoxE48Restore;
        private System.Windows.Forms.CheckBox checkBoxE24Restore;
        private System.Windows.Forms.CheckBox checkBoxE12Restore;
        private System.Windows.Forms.CheckBox checkBoxE6Restore;
        private System.Windows.Forms.Button cmdCompute;
        private System.Windows.Forms.GroupBox groupBoxR4;
        private System.Windows.Forms.RadioButton rbtnR4NotUse;
        /// <summary>
        /// The value fields are CheckableTextBox instances set up with a pattern for digits, an
        /// optional decimal part with dot or comma, and an optional k, M or G suffix.
        /// </summary>
        private CheckableTextBox textBoxR4;
        private System.Windows.Forms.RadioButton rbtnR4Constant;
        private System.Windows.Forms.RadioButton rbtnR4Search;
        private System.Windows.Forms.GroupBox groupBoxR3;
        private CheckableTextBox textBoxR3;
        private System.Windows.Forms.RadioButton rbtnR3Constant;
        private System.Windows.Forms.RadioButton rbtnR3Search;
        private System.Windows.Forms.GroupBox groupBoxR2;
        private System.Windows.Forms.RadioButton rbtnR2NotUse;
        private CheckableTextBox textBoxR2;
        private System.Windows.Forms.RadioButton rbtnR2Constant;
        private System.Windows.Forms.RadioButton rbtnR2Search;
        private System.Windows.Forms.GroupBox groupBoxR1;
        private CheckableTextBox textBoxR1;
        private System.Windows.Forms.RadioButton rbtnR1Constant;
        private System.Windows.Forms.RadioButton rbtnR1Search;
        private System.Windows.Forms.GroupBox groupBoxResistance;
        private System.Windows.Forms.Label label1;
        private CheckableTextBox textBoxR3MaximaleGesamtR;
        private CheckableTextBox textBoxR3MinimaleGesamtR;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private CheckableTextBox textBoxR1MaximaleGesamtR;
        private CheckableTextBox textBoxR1MinimaleGesamtR;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBoxVoltage;
        /// <summary>
        /// The voltage and tolerance fields use a pattern without the suffix letters.
        /// </summary>
        private CheckableTextBox textBoxDiff;
        private CheckableTextBox textBoxVout;
        private CheckableTextBox textBoxVref;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Attached to the whole panel. It offers the two FB wiring choices, and
        /// contextMenuStrip1_Opening sets which of them can be picked.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuItemFBToGND;
        private System.Windows.Forms.ToolStripMenuItem menuItemFBToVout;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Disposes the component container only when called with disposing true, then passes on to
        /// the DockContent base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies localized layout from the resource manager. It wires
        /// cmdCompute's Click, every field's KeyUp to _KeyUp, each radio button to its group's
        /// CheckedChanged handler, and the panel's Load and FormClosing events. The panel docks
        /// only as a document.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Plugin_SwitchingRegulator));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBoxSeries = new System.Windows.Forms.GroupBox();
            this.checkBoxExtFile = new System.Windows.Forms.CheckBox();
            this.checkBoxE96Restore = new System.Windows.Forms.CheckBox();
            this.checkBoxE48Restore = new System.Windows.Forms.CheckBox();
            this.checkBoxE24Restore = new System.Windows.Forms.CheckBox();
            this.checkBoxE12Restore = new System.Windows.Forms.CheckBox();
            this.checkBoxE6Restore = new System.Windows.Forms.CheckBox();
            this.cmdCompute = new System.Windows.Forms.Button();
            this.groupBoxR4 = new System.Windows.Forms.GroupBox();
            this.rbtnR4NotUse = new System.Windows.Forms.RadioButton();
            this.textBoxR4 = new CheckableTextBox();
            this.rbtnR4Constant = new System.Windows.Forms.RadioButton();
            this.rbtnR4Search = new System.Windows.Forms.RadioButton();
            this.groupBoxR3 = new System.Windows.Forms.GroupBox();
            this.textBoxR3 = new CheckableTextBox();
            this.rbtnR3Constant = new System.Windows.Forms.RadioButton();
            this.rbtnR3Search = new System.Windows.Forms.RadioButton();
            this.groupBoxR2 = new System.Windows.Forms.GroupBox();
            this.rbtnR2NotUse = new System.Windows.Forms.RadioButton();
            this.textBoxR2 = new CheckableTextBox();
            this.rbtnR2Constant = new System.Windows.Forms.RadioButton();
            this.rbtnR2Search = new System.Windows.Forms.RadioButton();
            this.groupBoxR1 = new System.Windows.Forms.GroupBox();
            this.textBoxR1 = new CheckableTextBox();
            this.rbtnR1Constant = new System.Windows.Forms.RadioButton();
            this.rbtnR1Search = new System.Windows.Forms.RadioButton();
            this.groupBoxResistance = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxR3MaximaleGesamtR = new CheckableTextBox();
            this.textBoxR3MinimaleGesamtR = new CheckableTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxR1MaximaleGesamtR = new CheckableTextBox();
            this.textBoxR1MinimaleGesamtR = new CheckableTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBoxVoltage = new System.Windows.Forms.GroupBox();
            this.textBoxDiff = new CheckableTextBox();
            this.textBoxVout = new CheckableTextBox();
            this.textBoxVref = new CheckableTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemFBToGND = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemFBToVout = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBoxSeries.SuspendLayout();
            this.groupBoxR4.SuspendLayout();
            this.groupBoxR3.SuspendLayout();
            this.groupBoxR2.SuspendLayout();
            this.groupBoxR1.SuspendLayout();
            this.groupBoxResistance.SuspendLayout();
            this.groupBoxVoltage.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::Plugin_SwitchingRegulator.Properties.Resources.Schaltregler_Baustein_FB_GND;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // groupBoxSeries
            // 
            this.groupBoxSeries.Controls.Add(this.checkBoxExtFile);
            this.groupBoxSeries.Controls.Add(this.checkBoxE96Restore);
            this.groupBoxSeries.Controls.Add(this.checkBoxE48Restore);
            this.groupBoxSeries.Controls.Add(this.checkBoxE24Restore);
            this.groupBoxSeries.Controls.Add(this.checkBoxE12Restore);
            this.groupBoxSeries.Controls.Add(this.checkBoxE6Restore);
            resources.ApplyResources(this.groupBoxSeries, "groupBoxSeries");
            this.groupBoxSeries.Name = "groupBoxSeries";
            this.groupBoxSeries.TabStop = false;
            // 
            // checkBoxExtFile
            // 
            resources.ApplyResources(this.checkBoxExtFile, "checkBoxExtFile");
            this.checkBoxExtFile.Name = "checkBoxExtFile";
            this.checkBoxExtFile.UseVisualStyleBackColor = true;
            // 
            // checkBoxE96Restore
            // 
            resources.ApplyResources(this.checkBoxE96Restore, "checkBoxE96Restore");
            this.checkBoxE96Restore.Name = "checkBoxE96Restore";
            this.checkBoxE96Restore.UseVisualStyleBackColor = true;
            // 
            // checkBoxE48Restore
            // 
            resources.ApplyResources(this.checkBoxE48Restore, "checkBoxE48Restore");
            this.checkBoxE48Restore.Name = "checkBoxE48Restore";
            this.checkBoxE48Restore.UseVisualStyleBackColor = true;
            // 
            // checkBoxE24Restore
            // 
            resources.ApplyResources(this.checkBoxE24Restore, "checkBoxE24Restore");
            this.checkBoxE24Restore.Name = "checkBoxE24Restore";
            this.checkBoxE24Restore.UseVisualStyleBackColor = true;
            // 
            // checkBoxE12Restore
            // 
            resources.ApplyResources(this.checkBoxE12Restore, "checkBoxE12Restore");
            this.checkBoxE12Restore.Name = "checkBoxE12Restore";
            this.checkBoxE12Restore.UseVisualStyleBackColor = true;
            // 
            // checkBoxE6Restore
            // 
            resources.ApplyResources(this.checkBoxE6Restore, "checkBoxE6Restore");
            this.checkBoxE6Restore.Name = "checkBoxE6Restore";
            this.checkBoxE6Restore.UseVisualStyleBackColor = true;
            // 
            // cmdCompute
            // 
            resources.ApplyResources(this.cmdCompute, "cmdCompute");
            this.cmdCompute.Name = "cmdCompute";
            this.cmdCompute.UseVisualStyleBackColor = true;
            this.cmdCompute.Click += new System.EventHandler(this.cmdCompute_Click);
            // 
            // groupBoxR4
            // 
            this.groupBoxR4.Controls.Add(this.rbtnR4NotUse);
            this.groupBoxR4.Controls.Add(this.textBoxR4);
            this.groupBoxR4.Controls.Add(this.rbtnR4Constant);
            this.groupBoxR4.Controls.Add(this.rbtnR4Search);
            resources.ApplyResources(this.groupBoxR4, "groupBoxR4");
            this.groupBoxR4.Name = "groupBoxR4";
            this.groupBoxR4.TabStop = false;
            // 
            // rbtnR4NotUse
            // 
            resources.ApplyResources(this.rbtnR4NotUse, "rbtnR4NotUse");
            this.rbtnR4NotUse.Name = "rbtnR4NotUse";
            this.rbtnR4NotUse.TabStop = true;
            this.rbtnR4NotUse.UseVisualStyleBackColor = true;
            this.rbtnR4NotUse.CheckedChanged += new System.EventHandler(this.rbtnR4Constant_CheckedChanged);
            // 
            // textBoxR4
            // 
            this.textBoxR4.BackColor = System.Drawing.Color.White;
            this.textBoxR4.BackColorOk = System.Drawing.Color.White;
            this.textBoxR4.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.textBoxR4, "textBoxR4");
            this.textBoxR4.Name = "textBoxR4";
            this.textBoxR4.RegexCheck = @"^[0-9]+([.,][0-9]+)?[kKmMgG]?$";
            this.textBoxR4.KeyUp += new System.Windows.Forms.KeyEventHandler(this._KeyUp);
            // 
            // rbtnR4Constant
            // 
            resources.ApplyResources(this.rbtnR4Constant, "rbtnR4Constant");
            this.rbtnR4Constant.Name = "rbtnR4Constant";
            this.rbtnR4Constant.TabStop = true;
            this.rbtnR4Constant.UseVisualStyleBackColor = true;
            this.rbtnR4Constant.CheckedChanged += new System.EventHandler(this.rbtnR4Constant_CheckedChanged);
            // 
            // rbtnR4Search
            // 
            resources.ApplyResources(this.rbtnR4Search, "rbtnR4Search");
            this.rbtnR4Search.Name = "rbtnR4Search";
            this.rbtnR4Search.TabStop = true;
            this.rbtnR4Search.UseVisualStyleBackColor = true;
            this.rbtnR4Search.CheckedChanged += new System.EventHandler(this.rbtnR4Constant_CheckedChanged);
            // 
            // groupBoxR3
            // 
            this.groupBoxR3.Controls.Add(this.textBoxR3);
            this.groupBoxR3.Controls.Add(this.rbtnR3Constant);
            this.groupBoxR3.Controls.Add(this.rbtnR3Search);
            resources.ApplyResources(this.groupBoxR3, "groupBoxR3");
            this.groupBoxR3.Name = "groupBoxR3";
            this.groupBoxR3.TabStop = false;
            // 
            // textBoxR3
            // 
            this.textBoxR3.BackColor = System.Drawing.Color.White;
            this.textBoxR3.BackColorOk = System.Drawing.Color.White;
            this.textBoxR3.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.textBoxR3, "textBoxR3");
            this.textBoxR3.Name = "textBoxR3";
            this.textBoxR3.RegexCheck = @"^[0-9]+([.,][0-9]+)?[kKmMgG]?$";
            this.textBoxR3.KeyUp += new System.Windows.Forms.KeyEventHandler(this._KeyUp);
            // 
            // rbtnR3Constant
            // 
            resources.ApplyResources(this.rbtnR3Constant, "rbtnR3Constant");
            this.rbtnR3Constant.Name = "rbtnR3Constant";
            this.rbtnR3Constant.TabStop = true;
            this.rbtnR3Constant.UseVisualStyleBackColor = true;
            this.rbtnR3Constant.CheckedChanged += new System.EventHandler(this.rbtnR3Constant_CheckedChanged);
            // 
            // rbtnR3Search
            // 
            resources.ApplyResources(this.rbtnR3Search, "rbtnR3Search");
            this.rbtnR3Search.Name = "rbtnR3Search";
            this.rbtnR3Search.TabStop = true;
            this.rbtnR3Search.UseVisualStyleBackColor = true;
            this.rbtnR3Search.CheckedChanged += new System.EventHandler(this.rbtnR3Constant_CheckedChanged);
            // 
            // groupBoxR2
            // 
            this.groupBoxR2.Controls.Add(this.rbtnR2NotUse);
            this.groupBoxR2.Controls.Add(this.textBoxR2);
            this.groupBoxR2.Controls.Add(this.rbtnR2Constant);
            this.groupBoxR2.Controls.Add(this.rbtnR2Search);
            resources.ApplyResources(this.groupBoxR2, "groupBoxR2");
            this.groupBoxR2.Name = "groupBoxR2";
            this.groupBoxR2.TabStop = false;
            // 
            // rbtnR2NotUse
            // 
            resources.ApplyResources(this.rbtnR2NotUse, "rbtnR2NotUse");
            this.rbtnR2NotUse.Name = "rbtnR2NotUse";
            this.rbtnR2NotUse.TabStop = true;
            this.rbtnR2NotUse.UseVisualStyleBackColor = true;
            this.rbtnR2NotUse.CheckedChanged += new System.EventHandler(this.rbtnR2Constant_CheckedChanged);
            // 
            // textBoxR2
            // 
            this.textBoxR2.BackColor = System.Drawing.Color.White;
            this.textBoxR2.BackColorOk = System.Drawing.Color.White;
            this.textBoxR2.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.textBoxR2, "textBoxR2");
            this.textBoxR2.Name = "textBoxR2";
            this.textBoxR2.RegexCheck = @"^[0-9]+([.,][0-9]+)?[kKmMgG]?$";
            this.textBoxR2.KeyUp += new System.Windows.Forms.KeyEventHandler(this._KeyUp);
            // 
            // rbtnR2Constant
            // 
            resources.ApplyResources(this.rbtnR2Constant, "rbtnR2Constant");
            this.rbtnR2Constant.Name = "rbtnR2Constant";
            this.rbtnR2Constant.TabStop = true;
            this.rbtnR2Constant.UseVisualStyleBackColor = true;
            this.rbtnR2Constant.CheckedChanged += new System.EventHandler(this.rbtnR2Constant_CheckedChanged);
            // 
            // rbtnR2Search
            // 
            resources.ApplyResources(this.rbtnR2Search, "rbtnR2Search");
            this.rbtnR2Search.Name = "rbtnR2Search";
            this.rbtnR2Search.TabStop = true;
            this.rbtnR2Search.UseVisualStyleBackColor = true;
            this.rbtnR2Search.CheckedChanged += new System.EventHandler(this.rbtnR2Constant_CheckedChanged);
            // 
            // groupBoxR1
            // 
            this.groupBoxR1.Controls.Add(this.textBoxR1);
            this.groupBoxR1.Controls.Add(this.rbtnR1Constant);
            this.groupBoxR1.Controls.Add(this.rbtnR1Search);
            resources.ApplyResources(this.groupBoxR1, "groupBoxR1");
            this.groupBoxR1.Name = "groupBoxR1";
            this.groupBoxR1.TabStop = false;
            // 
            // textBoxR1
            // 
            this.textBoxR1.BackColor = System.Drawing.Color.White;
            this.textBoxR1.BackColorOk = System.Drawing.Color.White;
            this.textBoxR1.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.textBoxR1, "textBoxR1");
            this.textBoxR1.Name = "textBoxR1";
            this.textBoxR1.RegexCheck = @"^[0-9]+([.,][0-9]+)?[kKmMgG]?$";
            this.textBoxR1.KeyUp += new System.Windows.Forms.KeyEventHandler(this._KeyUp);
            // 
            // rbtnR1Constant
            // 
            resources.ApplyResources(this.rbtnR1Constant, "rbtnR1Constant");
            this.rbtnR1Constant.Name = "rbtnR1Constant";
            this.rbtnR1Constant.TabStop = true;
            this.rbtnR1Constant.UseVisualStyleBackColor = true;
            this.rbtnR1Constant.CheckedChanged += new System.EventHandler(this.rbtnR1Constant_CheckedChanged);
            // 
            // rbtnR1Search
            // 
            resources.ApplyResources(this.rbtnR1Search, "rbtnR1Search");
            this.rbtnR1Search.Name = "rbtnR1Search";
            this.rbtnR1Search.TabStop = true;
            this.rbtnR1Search.UseVisualStyleBackColor = true;
            this.rbtnR1Search.CheckedChanged += new System.EventHandler(this.rbtnR1Constant_CheckedChanged);
            // 
            // groupBoxResistance
            // 
            this.groupBoxResistance.Controls.Add(this.label1);
            this.groupBoxResistance.Controls.Add(this.textBoxR3MaximaleGesamtR);
            this.groupBoxResistance.Controls.Add(this.textBoxR3MinimaleGesamtR);
            this.groupBoxResistance.Controls.Add(this.label2);
            this.groupBoxResistance.Controls.Add(this.label3);
            this.groupBoxResistance.Controls.Add(this.label4);
            this.groupBoxResistance.Controls.Add(this.textBoxR1MaximaleGesamtR);
            this.groupBoxResistance.Controls.Add(this.textBoxR1MinimaleGesamtR);
            this.groupBoxResistance.Controls.Add(this.label5);
            this.groupBoxResistance.Controls.Add(this.label6);
            resources.ApplyResources(this.groupBoxResistance, "groupBoxResistance");
            this.groupBoxResistance.Name = "groupBoxResistance";
            this.groupBoxResistance.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxR3MaximaleGesamtR
            // 
            this.textBoxR3MaximaleGesamtR.BackColor = System.Drawing.Color.White;
            this.textBoxR3MaximaleGesamtR.BackColorOk = System.Drawing.Color.White;
            this.textBoxR3MaximaleGesamtR.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.textBoxR3MaximaleGesamtR, "textBoxR3MaximaleGesamtR");
            this.textBoxR3MaximaleGesamtR.Name = "textBoxR3MaximaleGesamtR";
            this.textBoxR3MaximaleGesamtR.RegexCheck = @"^[0-9]+([.,][0-9]+)?[kKmMgG]?$";
            this.textBoxR3MaximaleGesamtR.KeyUp += new System.Windows.Forms.KeyEventHandler(this._KeyUp);
            // 
            // textBoxR3MinimaleGesamtR
            // 
            this.textBoxR3MinimaleGesamtR.BackColor = System.Drawing.Color.White;
            this.textBoxR3MinimaleGesamtR.BackColorOk = System.Drawing.Color.White;
            this.textBoxR3MinimaleGesamtR.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.textBoxR3MinimaleGesamtR, "textBoxR3MinimaleGesamtR");
            this.textBoxR3MinimaleGesamtR.Name = "textBoxR3MinimaleGesamtR";
            this.textBoxR3MinimaleGesamtR.RegexCheck = @"^[0-9]+([.,][0-9]+)?[kKmMgG]?$";
            this.textBoxR3MinimaleGesamtR.KeyUp += new System.Windows.Forms.KeyEventHandler(this._KeyUp);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // textBoxR1MaximaleGesamtR
            // 
            this.textBoxR1MaximaleGesamtR.BackColor = System.Drawing.Color.White;
            this.textBoxR1MaximaleGesamtR.BackColorOk = System.Drawing.Color.White;
            this.textBoxR1MaximaleGesamtR.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.textBoxR1MaximaleGesamtR, "textBoxR1MaximaleGesamtR");
            this.textBoxR1MaximaleGesamtR.Name = "textBoxR1MaximaleGesamtR";
            this.textBoxR1MaximaleGesamtR.RegexCheck = @"^[0-9]+([.,][0-9]+)?[kKmMgG]?$";
            this.textBoxR1MaximaleGesamtR.KeyUp += new System.Windows.Forms.KeyEventHandler(this._KeyUp);
            // 
            // textBoxR1MinimaleGesamtR
            // 
            this.textBoxR1MinimaleGesamtR.BackColor = System.Drawing.Color.White;
            this.textBoxR1MinimaleGesamtR.BackColorOk = System.Drawing.Color.White;
            this.textBoxR1MinimaleGesamtR.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.textBoxR1MinimaleGesamtR, "textBoxR1MinimaleGesamtR");
            this.textBoxR1MinimaleGesamtR.Name = "textBoxR1MinimaleGesamtR";
            this.textBoxR1MinimaleGesamtR.RegexCheck = @"^[0-9]+([.,][0-9]+)?[kKmMgG]?$";
            this.textBoxR1MinimaleGesamtR.KeyUp += new System.Windows.Forms.KeyEventHandler(this._KeyUp);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // groupBoxVoltage
            // 
            this.groupBoxVoltage.Controls.Add(this.textBoxDiff);
            this.groupBoxVoltage.Controls.Add(this.textBoxVout);
            this.groupBoxVoltage.Controls.Add(this.textBoxVref);
            this.groupBoxVoltage.Controls.Add(this.label7);
            this.groupBoxVoltage.Controls.Add(this.label8);
            this.groupBoxVoltage.Controls.Add(this.label9);
            resources.ApplyResources(this.groupBoxVoltage, "groupBoxVoltage");
            this.groupBoxVoltage.Name = "groupBoxVoltage";
            this.groupBoxVoltage.TabStop = false;
            // 
            // textBoxDiff
            // 
            this.textBoxDiff.BackColor = System.Drawing.Color.White;
            this.textBoxDiff.BackColorOk = System.Drawing.Color.White;
            this.textBoxDiff.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.textBoxDiff, "textBoxDiff");
            this.textBoxDiff.Name = "textBoxDiff";
            this.textBoxDiff.RegexCheck = @"^[0-9]+([.,][0-9]+)?$";
            this.textBoxDiff.KeyUp += new System.Windows.Forms.KeyEventHandler(this._KeyUp);
            // 
            // textBoxVout
            // 
            this.textBoxVout.BackColor = System.Drawing.Color.White;
            this.textBoxVout.BackColorOk = System.Drawing.Color.White;
            this.textBoxVout.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.textBoxVout, "textBoxVout");
            this.textBoxVout.Name = "textBoxVout";
            this.textBoxVout.RegexCheck = @"^[0-9]+([.,][0-9]+)?$";
            this.textBoxVout.KeyUp += new System.Windows.Forms.KeyEventHandler(this._KeyUp);
            // 
            // textBoxVref
            // 
            this.textBoxVref.BackColor = System.Drawing.Color.White;
            this.textBoxVref.BackColorOk = System.Drawing.Color.White;
            this.textBoxVref.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.textBoxVref, "textBoxVref");
            this.textBoxVref.Name = "textBoxVref";
            this.textBoxVref.RegexCheck = @"^[0-9]+([.,][0-9]+)?$";
            this.textBoxVref.KeyUp += new System.Windows.Forms.KeyEventHandler(this._KeyUp);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFBToGND,
            this.menuItemFBToVout});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // menuItemFBToGND
            // 
            this.menuItemFBToGND.Name = "menuItemFBToGND";
            resources.ApplyResources(this.menuItemFBToGND, "menuItemFBToGND");
            this.menuItemFBToGND.Click += new System.EventHandler(this.menuItemFBToGND_Click);
            // 
            // menuItemFBToVout
            // 
            this.menuItemFBToVout.Name = "menuItemFBToVout";
            resources.ApplyResources(this.menuItemFBToVout, "menuItemFBToVout");
            this.menuItemFBToVout.Click += new System.EventHandler(this.menuItemFBToVout_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.groupBoxVoltage);
            this.panel1.Controls.Add(this.groupBoxResistance);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.cmdCompute);
            this.panel1.Controls.Add(this.groupBoxSeries);
            this.panel1.Controls.Add(this.groupBoxR3);
            this.panel1.Controls.Add(this.groupBoxR4);
            this.panel1.Controls.Add(this.groupBoxR1);
            this.panel1.Controls.Add(this.groupBoxR2);
            this.panel1.Name = "panel1";
            // 
            // Plugin_SwitchingRegulator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.panel1);
            this.DockAreas = DockAreas.Document;
            this.Name = "Plugin_SwitchingRegulator.cs";
            this.ShowHint = DockState.Document;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this._FormClosingHandler);
            this.Load += new System.EventHandler(this._LoadHandler);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBoxSeries.ResumeLayout(false);
            this.groupBoxSeries.PerformLayout();
            this.groupBoxR4.ResumeLayout(false);
            this.groupBoxR4.PerformLayout();
            this.groupBoxR3.ResumeLayout(false);
            this.groupBoxR3.PerformLayout();
            this.groupBoxR2.ResumeLayout(false);
            this.groupBoxR2.PerformLayout();
            this.groupBoxR1.ResumeLayout(false);
            this.groupBoxR1.PerformLayout();
            this.groupBoxResistance.ResumeLayout(false);
            this.groupBoxResistance.PerformLayout();
            this.groupBoxVoltage.ResumeLayout(false);
            this.groupBoxVoltage.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
