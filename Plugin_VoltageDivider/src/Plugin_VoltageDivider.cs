/*
 * Searches resistor series for voltage dividers whose output ratio falls inside a tolerance
 * window. R1, optionally in parallel with R2, forms one leg, and R3, optionally in parallel with
 * R4, forms the leg the output is taken across. A Start click runs CheckInputs, which validates
 * and rewrites the text boxes, then starts Calculate on a worker thread that fills combinations
 * and hands off to ShowResults on the UI thread to build list rows. The isRunning flag is shared
 * by both threads and doubles as the cancel signal, while the host reads headers, rows and text
 * exports through the IPlugin members.
 */
#region using
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using PointlessResistanceInterface;
using PR_Resistor;
using BelvaTra.UserControls.TextBox;
using BelvaTra.Logger;
using PR_Function;
using System.Threading;
using WeifenLuo.WinFormsUI.Docking;
#endregion

namespace Plugin_VoltageDivider
{
    public partial class Plugin_VoltageDivider : DockContent, IPlugin
    {
        #region Event and collection for IPlugin
        /// <summary>
        /// Each public event below only forwards add and remove to a private delegate, so the class
        /// can test that delegate for null and invoke it directly; every place that raises one logs
        /// an error instead when no handler is attached.
        /// </summary>
        event GetObjectHandler getObjectEvent;
        public event GetObjectHandler GetObject
        {
            add { getObjectEvent += value; }
            remove { getObjectEvent -= value; }
        }

        /// <summary>
        /// Raised by UpdateColumns whenever an R radio choice changes and before each search
        /// starts; the headers themselves come from GetListViewColumns.
        /// </summary>
        event UpdateHandler updateColumnsEvent;
        public event UpdateHandler UpdateListViewColumns
        {
            add { updateColumnsEvent += value; }
            remove { updateColumnsEvent -= value; }
        }

        /// <summary>
        /// Raised once at the end of every ShowResults call, after resultItems has been replaced,
        /// whether the run finished, was cancelled or failed.
        /// </summary>
        event UpdateHandler updateElementsEvent;
        public event UpdateHandler UpdateListViewElements
        {
            add { updateElementsEvent += value; }
            remove { updateElementsEvent -= value; }
        }

        /// <summary>
        /// Carries the messages passed to ShowStatus, including the empty string that UpdateColumns
        /// sends to clear the status.
        /// </summary>
        event StatusHandler updateStatusEvent;
        public event StatusHandler UpdateStatus
        {
            add { updateStatusEvent += value; }
            remove { updateStatusEvent -= value; }
        }

        /// <summary>
        /// Builds new header objects on every call, so the R2 and R4 widths reflect the radio
        /// buttons at the moment of the call.
        /// </summary>
        public ColumnHeader[] GetListViewColumns()
        {
            return CreateColumnHeaders();
        }

        /// <summary>
        /// Returns the array built by the last ShowResults; it is null until the first search ends
        /// and empty after a cancelled run.
        /// </summary>
        public ListViewItem[] GetListViewItems()
        {
            return resultItems;
        }

        /// <summary>
        /// Copies only the rows handed in by the caller, not the whole result list;
        /// CopyItemsToClipboard decides the text layout.
        /// </summary>
        public void SetSelectedItemsToClipboard(List<ListViewItem> list)
        {
            CopyItemsToClipboard(list);

        }

        /// <summary>
        /// Only positions set to search are overwritten; a constant or unused R keeps its current
        /// text.
        /// </summary>
        public void SetSelectedItem(ListViewItem item)
        {
            ApplySelectedItem(item);
        }

        /// <summary>
        /// Returns the lines unjoined, unlike the clipboard path, which joins them into one string.
        /// </summary>
        public List<string> GetItemsPrintFormated(List<ListViewItem> list)
        {
            return GetPrintLines(list);
        }
        #endregion // Event and collection for IPlugin

        #region static Variables
        /// <summary>
        /// Shared by all instances; the same string table key is also passed to SetDesignerName in
        /// InitializeComponent.
        /// </summary>
        private static readonly BelvaTra.Logger.SmallLogger logger = BelvaTra.Logger.SmallLogger.GetLogger(StringTable.bh(500510809));
        #endregion

        #region Variables
        /// <summary>
        /// Replaced in Plugin_Load when the host answers with a string; used for every number
        /// written back to a text box and for the Resistor objects built in Calculate.
        /// </summary>
        private string numberFormat = StringTable.bh(500510821);
        /// <summary>
        /// Upper bound on stored results: Calculate stops once this many are collected and
        /// ShowResults warns when the count reaches it. The default of 100 is overridden in
        /// Plugin_Load when the host answers with an Int32.
        /// </summary>
        private int logLimit = 100;
        /// <summary>
        /// Assigned only in Plugin_Load from the host's answer; Calculate adds the entries of the
        /// checked series lists from it to a fresh collection on every run.
        /// </summary>
        private Resistors resistors;
        /// <summary>
        /// True from the moment a search starts until ShowResults runs on the UI thread; the worker
        /// polls it in both inner loops, so setting it false is how a search is cancelled.
        /// </summary>
        private volatile bool isRunning = false;
        /// <summary>
        /// Rows handed to the host; replaced as a whole in ShowResults and never edited in place.
        /// </summary>
        private ListViewItem[] resultItems;
        /// <summary>
        /// Reset to none at the start of each Calculate run and set to canceled only when the
        /// worker sees isRunning cleared; ShowResults checks it to skip building rows.
        /// </summary>
        private CalculationState calculationState = CalculationState.none;

        /// <summary>
        /// Signature used to re-enter ShowResults on the UI thread through BeginInvoke.
        /// </summary>
        private delegate void FinishCallback();
        #endregion 

        #region Constructor
        /// <summary>
        /// Written by the worker thread in Calculate and read by ShowResults on the UI thread after
        /// the worker has stopped adding; each run clears it first, so results never pile up across
        /// searches.
        /// </summary>
        private System.Collections.Generic.List<ResistorCombination> combinations = new System.Collections.Generic.List<ResistorCombination>();

        /// <summary>
        /// Only builds the controls; host data and saved settings are applied later in Plugin_Load.
        /// </summary>
        public Plugin_VoltageDivider()
        {
            InitializeComponent();
        }
        #endregion //Constructor

        #region public properties
        public string Name
        {
            get { return Texts.ez(); }
        }

        private void SetDesignerName(string name)
        {
        }

        public Version Version
        {
            get
            {
                // Taken from the file version of the assembly file on disk, not from the assembly
                // version; Version's string constructor expects two to four numeric parts.
                return new Version(FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion);
            }
        }

        public string Description
        {
            get { return Texts.w(); }
        }

        /// <summary>
        /// Always true: this plugin delivers its output as list rows through GetListViewColumns and
        /// GetListViewItems.
        /// </summary>
        public bool UseResultList
        {
            get { return true; }
        }

        /// <summary>
        /// Returns the same text as Name, so the plugin reads the same wherever it is converted to
        /// a string.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Owned components are released only on an explicit dispose; the base DockContent then
        /// does its own cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private PictureBox pictureBox2;
        private GroupBox groupBox8;
        /// <summary>
        /// The six series check boxes choose which lists from resistors Calculate merges into its
        /// candidate pool.
        /// </summary>
        private CheckBox chbCustomResistors;
        private CheckBox chbE96;
        private CheckBox chbE48;
        private CheckBox chbE24;
        private CheckBox chbE12;
        private CheckBox chbE6;
        private Button btnStart;
        /// <summary>
        /// Each R group pairs Search and Constant radio buttons, plus Not used for R2 and R4 only,
        /// with a text box that the group's CheckedChanged handler enables only while Constant is
        /// selected.
        /// </summary>
        private GroupBox groupBox4;
        private RadioButton rbtnR4NotUse;
        private CheckableTextBox txtR4Constant;
        private RadioButton rbtnR4Constant;
        private RadioButton rbtnR4Search;
        private GroupBox groupBox3;
        private CheckableTextBox txtR3Constant;
        private RadioButton rbtnR3Constant;
        private RadioButton rbtnR3Search;
        private GroupBox groupBox2;
        private RadioButton RadioNotUsedR2;
        private CheckableTextBox txtR2Constant;
        private RadioButton rbtnR2Constant;
        private RadioButton rbtnR2Search;
        private GroupBox groupBox1;
        private CheckableTextBox txtR1Constant;
        private RadioButton rbtnR1Constant;
        private RadioButton rbtnR1Search;
        private GroupBox groupBox5;
        private Label labelRStart;
        /// <summary>
        /// Min and max bounds for the combined resistance of the R3/R4 leg and, further down, the
        /// R1/R2 leg; Calculate skips any pair whose combined value falls outside them.
        /// </summary>
        private CheckableTextBox txtR34Max;
        private CheckableTextBox txtR34Min;
        private Label labelRStop;
        private Label labelR3R4;
        private Label labelMatch;
        private CheckableTextBox txtR12Max;
        private CheckableTextBox txtR12Min;
        private Label labelR1R2;
        private Label labelMatch2;
        private GroupBox groupBox6;
        /// <summary>
        /// txtDiff holds the allowed deviation in percent, txtUerr feeds the input voltage
        /// (value_uin, uEin) and txtUout the requested output voltage.
        /// </summary>
        private CheckableTextBox txtDiff;
        private CheckableTextBox txtUerr;
        private CheckableTextBox txtUout;
        private Label label3;
        private Label label2;
        private Label label1;
        private Panel panel1;

        /// <summary>
        /// Creates every control, applies its layout from the resource file under the same key as
        /// its Name, and wires the handlers. All radio buttons of one R group share one
        /// CheckedChanged handler, every text box sends KeyUp to textBox_KeyUp, and the form's Load
        /// and FormClosing drive the settings. The resistor text boxes share one RegexCheck pattern
        /// and the voltage and deviation boxes share another. Layout of each container is suspended
        /// while it is filled and resumed at the end.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Plugin_VoltageDivider));
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.chbCustomResistors = new System.Windows.Forms.CheckBox();
            this.chbE96 = new System.Windows.Forms.CheckBox();
            this.chbE48 = new System.Windows.Forms.CheckBox();
            this.chbE24 = new System.Windows.Forms.CheckBox();
            this.chbE12 = new System.Windows.Forms.CheckBox();
            this.chbE6 = new System.Windows.Forms.CheckBox();
            this.btnStart = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.rbtnR4NotUse = new System.Windows.Forms.RadioButton();
            this.txtR4Constant = new BelvaTra.UserControls.TextBox.CheckableTextBox();
            this.rbtnR4Constant = new System.Windows.Forms.RadioButton();
            this.rbtnR4Search = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtR3Constant = new BelvaTra.UserControls.TextBox.CheckableTextBox();
            this.rbtnR3Constant = new System.Windows.Forms.RadioButton();
            this.rbtnR3Search = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.RadioNotUsedR2 = new System.Windows.Forms.RadioButton();
            this.txtR2Constant = new BelvaTra.UserControls.TextBox.CheckableTextBox();
            this.rbtnR2Constant = new System.Windows.Forms.RadioButton();
            this.rbtnR2Search = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtR1Constant = new BelvaTra.UserControls.TextBox.CheckableTextBox();
            this.rbtnR1Constant = new System.Windows.Forms.RadioButton();
            this.rbtnR1Search = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.labelRStart = new System.Windows.Forms.Label();
            this.txtR34Max = new BelvaTra.UserControls.TextBox.CheckableTextBox();
            this.txtR34Min = new BelvaTra.UserControls.TextBox.CheckableTextBox();
            this.labelRStop = new System.Windows.Forms.Label();
            this.labelR3R4 = new System.Windows.Forms.Label();
            this.labelMatch = new System.Windows.Forms.Label();
            this.txtR12Max = new BelvaTra.UserControls.TextBox.CheckableTextBox();
            this.txtR12Min = new BelvaTra.UserControls.TextBox.CheckableTextBox();
            this.labelR1R2 = new System.Windows.Forms.Label();
            this.labelMatch2 = new System.Windows.Forms.Label();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtDiff = new BelvaTra.UserControls.TextBox.CheckableTextBox();
            this.txtUerr = new BelvaTra.UserControls.TextBox.CheckableTextBox();
            this.txtUout = new BelvaTra.UserControls.TextBox.CheckableTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.groupBox8.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, StringTable.bh(500511502));
            this.pictureBox2.Image = Images.fb();
            this.pictureBox2.Name = StringTable.bh(500511502);
            this.pictureBox2.TabStop = false;
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.chbCustomResistors);
            this.groupBox8.Controls.Add(this.chbE96);
            this.groupBox8.Controls.Add(this.chbE48);
            this.groupBox8.Controls.Add(this.chbE24);
            this.groupBox8.Controls.Add(this.chbE12);
            this.groupBox8.Controls.Add(this.chbE6);
            resources.ApplyResources(this.groupBox8, StringTable.bh(500511516));
            this.groupBox8.Name = StringTable.bh(500511516);
            this.groupBox8.TabStop = false;
            // 
            // chbCustomResistors
            // 
            resources.ApplyResources(this.chbCustomResistors, StringTable.bh(500511533));
            this.chbCustomResistors.Name = StringTable.bh(500511533);
            this.chbCustomResistors.UseVisualStyleBackColor = true;
            // 
            // chbE96
            // 
            resources.ApplyResources(this.chbE96, StringTable.bh(500511539));
            this.chbE96.Name = StringTable.bh(500511539);
            this.chbE96.UseVisualStyleBackColor = true;
            // 
            // chbE48
            // 
            resources.ApplyResources(this.chbE48, StringTable.bh(500511565));
            this.chbE48.Name = StringTable.bh(500511565);
            this.chbE48.UseVisualStyleBackColor = true;
            // 
            // chbE24
            // 
            resources.ApplyResources(this.chbE24, StringTable.bh(500511583));
            this.chbE24.Name = StringTable.bh(500511583);
            this.chbE24.UseVisualStyleBackColor = true;
            // 
            // chbE12
            // 
            resources.ApplyResources(this.chbE12, StringTable.bh(500511593));
            this.chbE12.Name = StringTable.bh(500511593);
            this.chbE12.UseVisualStyleBackColor = true;
            // 
            // chbE6
            // 
            resources.ApplyResources(this.chbE6, StringTable.bh(500511611));
            this.chbE6.Name = StringTable.bh(500511611);
            this.chbE6.UseVisualStyleBackColor = true;
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, StringTable.bh(500511604));
            this.btnStart.Name = StringTable.bh(500511604);
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.rbtnR4NotUse);
            this.groupBox4.Controls.Add(this.txtR4Constant);
            this.groupBox4.Controls.Add(this.rbtnR4Constant);
            this.groupBox4.Controls.Add(this.rbtnR4Search);
            resources.ApplyResources(this.groupBox4, StringTable.bh(500511643));
            this.groupBox4.Name = StringTable.bh(500511643);
            this.groupBox4.TabStop = false;
            // 
            // rbtnR4NotUse
            // 
            resources.ApplyResources(this.rbtnR4NotUse, StringTable.bh(500511656));
            this.rbtnR4NotUse.Name = StringTable.bh(500511656);
            this.rbtnR4NotUse.TabStop = true;
            this.rbtnR4NotUse.UseVisualStyleBackColor = true;
            this.rbtnR4NotUse.CheckedChanged += new System.EventHandler(this.rbtnR4_CheckedChanged);
            // 
            // txtR4Constant
            // 
            this.txtR4Constant.BackColor = System.Drawing.Color.White;
            this.txtR4Constant.BackColorOk = System.Drawing.Color.White;
            this.txtR4Constant.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.txtR4Constant, StringTable.bh(500511679));
            this.txtR4Constant.Name = StringTable.bh(500511679);
            this.txtR4Constant.RegexCheck = StringTable.bh(500511680);
            this.txtR4Constant.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // rbtnR4Constant
            // 
            resources.ApplyResources(this.rbtnR4Constant, StringTable.bh(500511724));
            this.rbtnR4Constant.Name = StringTable.bh(500511724);
            this.rbtnR4Constant.TabStop = true;
            this.rbtnR4Constant.UseVisualStyleBackColor = true;
            this.rbtnR4Constant.CheckedChanged += new System.EventHandler(this.rbtnR4_CheckedChanged);
            // 
            // rbtnR4Search
            // 
            resources.ApplyResources(this.rbtnR4Search, StringTable.bh(500511729));
            this.rbtnR4Search.Name = StringTable.bh(500511729);
            this.rbtnR4Search.TabStop = true;
            this.rbtnR4Search.UseVisualStyleBackColor = true;
            this.rbtnR4Search.CheckedChanged += new System.EventHandler(this.rbtnR4_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtR3Constant);
            this.groupBox3.Controls.Add(this.rbtnR3Constant);
            this.groupBox3.Controls.Add(this.rbtnR3Search);
            resources.ApplyResources(this.groupBox3, StringTable.bh(500511236));
            this.groupBox3.Name = StringTable.bh(500511236);
            this.groupBox3.TabStop = false;
            // 
            // txtR3Constant
            // 
            this.txtR3Constant.BackColor = System.Drawing.Color.White;
            this.txtR3Constant.BackColorOk = System.Drawing.Color.White;
            this.txtR3Constant.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.txtR3Constant, StringTable.bh(500511253));
            this.txtR3Constant.Name = StringTable.bh(500511253);
            this.txtR3Constant.RegexCheck = StringTable.bh(500511680);
            this.txtR3Constant.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // rbtnR3Constant
            // 
            resources.ApplyResources(this.rbtnR3Constant, StringTable.bh(500511294));
            this.rbtnR3Constant.Name = StringTable.bh(500511294);
            this.rbtnR3Constant.TabStop = true;
            this.rbtnR3Constant.UseVisualStyleBackColor = true;
            this.rbtnR3Constant.CheckedChanged += new System.EventHandler(this.rbtnR3_CheckedChanged);
            // 
            // rbtnR3Search
            // 
            resources.ApplyResources(this.rbtnR3Search, StringTable.bh(500511299));
            this.rbtnR3Search.Name = StringTable.bh(500511299);
            this.rbtnR3Search.TabStop = true;
            this.rbtnR3Search.UseVisualStyleBackColor = true;
            this.rbtnR3Search.CheckedChanged += new System.EventHandler(this.rbtnR3_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.RadioNotUsedR2);
            this.groupBox2.Controls.Add(this.txtR2Constant);
            this.groupBox2.Controls.Add(this.rbtnR2Constant);
            this.groupBox2.Controls.Add(this.rbtnR2Search);
            resources.ApplyResources(this.groupBox2, StringTable.bh(500511318));
            this.groupBox2.Name = StringTable.bh(500511318);
            this.groupBox2.TabStop = false;
            // 
            // RadioNotUsedR2
            // 
            resources.ApplyResources(this.RadioNotUsedR2, StringTable.bh(500511335));
            this.RadioNotUsedR2.Name = StringTable.bh(500511335);
            this.RadioNotUsedR2.TabStop = true;
            this.RadioNotUsedR2.UseVisualStyleBackColor = true;
            this.RadioNotUsedR2.CheckedChanged += new System.EventHandler(this.rbtnR2_CheckedChanged);
            // 
            // txtR2Constant
            // 
            this.txtR2Constant.BackColor = System.Drawing.Color.White;
            this.txtR2Constant.BackColorOk = System.Drawing.Color.White;
            this.txtR2Constant.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.txtR2Constant, StringTable.bh(500511370));
            this.txtR2Constant.Name = StringTable.bh(500511370);
            this.txtR2Constant.RegexCheck = StringTable.bh(500511680);
            this.txtR2Constant.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // rbtnR2Constant
            // 
            resources.ApplyResources(this.rbtnR2Constant, StringTable.bh(500511391));
            this.rbtnR2Constant.Name = StringTable.bh(500511391);
            this.rbtnR2Constant.TabStop = true;
            this.rbtnR2Constant.UseVisualStyleBackColor = true;
            this.rbtnR2Constant.CheckedChanged += new System.EventHandler(this.rbtnR2_CheckedChanged);
            // 
            // rbtnR2Search
            // 
            resources.ApplyResources(this.rbtnR2Search, StringTable.bh(500511392));
            this.rbtnR2Search.Name = StringTable.bh(500511392);
            this.rbtnR2Search.TabStop = true;
            this.rbtnR2Search.UseVisualStyleBackColor = true;
            this.rbtnR2Search.CheckedChanged += new System.EventHandler(this.rbtnR2_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtR1Constant);
            this.groupBox1.Controls.Add(this.rbtnR1Constant);
            this.groupBox1.Controls.Add(this.rbtnR1Search);
            resources.ApplyResources(this.groupBox1, StringTable.bh(500511415));
            this.groupBox1.Name = StringTable.bh(500511415);
            this.groupBox1.TabStop = false;
            // 
            // txtR1Constant
            // 
            this.txtR1Constant.BackColor = System.Drawing.Color.White;
            this.txtR1Constant.BackColorOk = System.Drawing.Color.White;
            this.txtR1Constant.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.txtR1Constant, StringTable.bh(500511428));
            this.txtR1Constant.Name = StringTable.bh(500511428);
            this.txtR1Constant.RegexCheck = StringTable.bh(500511680);
            this.txtR1Constant.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // rbtnR1Constant
            // 
            resources.ApplyResources(this.rbtnR1Constant, StringTable.bh(500511465));
            this.rbtnR1Constant.Name = StringTable.bh(500511465);
            this.rbtnR1Constant.TabStop = true;
            this.rbtnR1Constant.UseVisualStyleBackColor = true;
            this.rbtnR1Constant.CheckedChanged += new System.EventHandler(this.rbtnR1_CheckedChanged);
            // 
            // rbtnR1Search
            // 
            resources.ApplyResources(this.rbtnR1Search, StringTable.bh(500511474));
            this.rbtnR1Search.Name = StringTable.bh(500511474);
            this.rbtnR1Search.TabStop = true;
            this.rbtnR1Search.UseVisualStyleBackColor = true;
            this.rbtnR1Search.CheckedChanged += new System.EventHandler(this.rbtnR1_CheckedChanged);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.labelRStart);
            this.groupBox5.Controls.Add(this.txtR34Max);
            this.groupBox5.Controls.Add(this.txtR34Min);
            this.groupBox5.Controls.Add(this.labelRStop);
            this.groupBox5.Controls.Add(this.labelR3R4);
            this.groupBox5.Controls.Add(this.labelMatch);
            this.groupBox5.Controls.Add(this.txtR12Max);
            this.groupBox5.Controls.Add(this.txtR12Min);
            this.groupBox5.Controls.Add(this.labelR1R2);
            this.groupBox5.Controls.Add(this.labelMatch2);
            resources.ApplyResources(this.groupBox5, StringTable.bh(500510977));
            this.groupBox5.Name = StringTable.bh(500510977);
            this.groupBox5.TabStop = false;
            // 
            // labelRStart
            // 
            resources.ApplyResources(this.labelRStart, StringTable.bh(500510993));
            this.labelRStart.Name = StringTable.bh(500510993);
            // 
            // txtR34Max
            // 
            this.txtR34Max.BackColor = System.Drawing.Color.White;
            this.txtR34Max.BackColorOk = System.Drawing.Color.White;
            this.txtR34Max.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.txtR34Max, StringTable.bh(500511011));
            this.txtR34Max.Name = StringTable.bh(500511011);
            this.txtR34Max.RegexCheck = StringTable.bh(500511680);
            this.txtR34Max.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // txtR34Min
            // 
            this.txtR34Min.BackColor = System.Drawing.Color.White;
            this.txtR34Min.BackColorOk = System.Drawing.Color.White;
            this.txtR34Min.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.txtR34Min, StringTable.bh(500511031));
            this.txtR34Min.Name = StringTable.bh(500511031);
            this.txtR34Min.RegexCheck = StringTable.bh(500511680);
            this.txtR34Min.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // labelRStop
            // 
            resources.ApplyResources(this.labelRStop, StringTable.bh(500511067));
            this.labelRStop.Name = StringTable.bh(500511067);
            // 
            // labelR3R4
            // 
            resources.ApplyResources(this.labelR3R4, StringTable.bh(500511061));
            this.labelR3R4.Name = StringTable.bh(500511061);
            // 
            // labelMatch
            // 
            resources.ApplyResources(this.labelMatch, StringTable.bh(500511079));
            this.labelMatch.Name = StringTable.bh(500511079);
            // 
            // txtR12Max
            // 
            this.txtR12Max.BackColor = System.Drawing.Color.White;
            this.txtR12Max.BackColorOk = System.Drawing.Color.White;
            this.txtR12Max.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.txtR12Max, StringTable.bh(500511089));
            this.txtR12Max.Name = StringTable.bh(500511089);
            this.txtR12Max.RegexCheck = StringTable.bh(500511680);
            this.txtR12Max.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // txtR12Min
            // 
            this.txtR12Min.BackColor = System.Drawing.Color.White;
            this.txtR12Min.BackColorOk = System.Drawing.Color.White;
            this.txtR12Min.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.txtR12Min, StringTable.bh(500511109));
            this.txtR12Min.Name = StringTable.bh(500511109);
            this.txtR12Min.RegexCheck = StringTable.bh(500511680);
            this.txtR12Min.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // labelR1R2
            // 
            resources.ApplyResources(this.labelR1R2, StringTable.bh(500511145));
            this.labelR1R2.Name = StringTable.bh(500511145);
            // 
            // labelMatch2
            // 
            resources.ApplyResources(this.labelMatch2, StringTable.bh(500511163));
            this.labelMatch2.Name = StringTable.bh(500511163);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.txtDiff);
            this.groupBox6.Controls.Add(this.txtUerr);
            this.groupBox6.Controls.Add(this.txtUout);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.label2);
            this.groupBox6.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox6, StringTable.bh(500511157));
            this.groupBox6.Name = StringTable.bh(500511157);
            this.groupBox6.TabStop = false;
            // 
            // txtDiff
            // 
            this.txtDiff.BackColor = System.Drawing.Color.White;
            this.txtDiff.BackColorOk = System.Drawing.Color.White;
            this.txtDiff.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.txtDiff, StringTable.bh(500511173));
            this.txtDiff.Name = StringTable.bh(500511173);
            this.txtDiff.RegexCheck = StringTable.bh(500511188);
            this.txtDiff.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // txtUerr
            // 
            this.txtUerr.BackColor = System.Drawing.Color.White;
            this.txtUerr.BackColorOk = System.Drawing.Color.White;
            this.txtUerr.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.txtUerr, StringTable.bh(500511218));
            this.txtUerr.Name = StringTable.bh(500511218);
            this.txtUerr.RegexCheck = StringTable.bh(500511188);
            this.txtUerr.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // txtUout
            // 
            this.txtUout.BackColor = System.Drawing.Color.White;
            this.txtUout.BackColorOk = System.Drawing.Color.White;
            this.txtUout.BackColorWrong = System.Drawing.Color.OrangeRed;
            resources.ApplyResources(this.txtUout, StringTable.bh(500510735));
            this.txtUout.Name = StringTable.bh(500510735);
            this.txtUout.RegexCheck = StringTable.bh(500511188);
            this.txtUout.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBox_KeyUp);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, StringTable.bh(500510744));
            this.label3.Name = StringTable.bh(500510744);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, StringTable.bh(500510741));
            this.label2.Name = StringTable.bh(500510741);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, StringTable.bh(500510758));
            this.label1.Name = StringTable.bh(500510758);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, StringTable.bh(500510768));
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel1.Controls.Add(this.groupBox6);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.btnStart);
            this.panel1.Controls.Add(this.groupBox5);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox8);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Name = StringTable.bh(500510768);
            // 
            // Plugin_VoltageDivider
            // 
            resources.ApplyResources(this, StringTable.bh(500510797));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.SetDesignerName(StringTable.bh(500510809));
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Plugin_FormClosing);
            this.Load += new System.EventHandler(this.Plugin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Displays a status message to the user in GUI.
        /// </summary>
        private void ShowStatus(string message)
        {
            // Without a subscriber the message is lost and only an error is logged; callers get no
            // sign of this.
            if (updateStatusEvent != null)
            {
                updateStatusEvent(message);
            }
            else
            {
                logger.Error(StringTable.bh(500510845));
            }
        }

        /// <summary>
        /// The column order must match the result array built in ShowResults and the indices used
        /// in FormatItems and ApplySelectedItem. Unused R2/R4 columns are hidden with width 0 but
        /// kept, so the indices stay the same.
        /// </summary>
        private ColumnHeader[] CreateColumnHeaders()
        {
            // Eleven headers, laid out as 0 voltage, 1 deviation, 2 range, then value and series
            // for R1 (3, 4), R2 (5, 6), R3 (7, 8) and R4 (9, 10).
            ColumnHeader headerVoltage = new ColumnHeader();
            ColumnHeader headerDeviation = new ColumnHeader();
            ColumnHeader headerRange = new ColumnHeader();
            ColumnHeader headerR1 = new ColumnHeader();
            ColumnHeader headerR1Series = new ColumnHeader();
            ColumnHeader headerR2 = new ColumnHeader();
            ColumnHeader headerR2Series = new ColumnHeader();
            ColumnHeader headerR3 = new ColumnHeader();
            ColumnHeader headerR3Series = new ColumnHeader();
            ColumnHeader headerR4 = new ColumnHeader();
            ColumnHeader headerR4Series = new ColumnHeader();
            ColumnHeader[] headers = { headerVoltage, headerDeviation, headerRange, headerR1, headerR1Series, headerR2, headerR2Series, headerR3, headerR3Series, headerR4, headerR4Series };


            headerVoltage.Text = StringTable.bh(500510867);
            headerVoltage.Width = 80;
            headerVoltage.TextAlign = HorizontalAlignment.Right;

            headerDeviation.Text = Texts.x() + StringTable.bh(500510888);
            headerDeviation.Width = 110;
            headerDeviation.TextAlign = HorizontalAlignment.Right;

            headerRange.Text = StringTable.bh(500510887);
            headerRange.Width = 120;
            headerRange.TextAlign = HorizontalAlignment.Right;

            headerR1.Text = StringTable.bh(500510921);
            headerR1.Width = 70;
            headerR1.TextAlign = HorizontalAlignment.Right;

            headerR1Series.Text = StringTable.bh(500510918) + Texts.y();
            headerR1Series.Width = 80;
            headerR1Series.TextAlign = HorizontalAlignment.Right;

            headerR2.Text = StringTable.bh(500510940);
            if (RadioNotUsedR2.Checked) headerR2.Width = 0;
            else headerR2.Width = 70;
            headerR2.TextAlign = HorizontalAlignment.Right;

            headerR2Series.Text = StringTable.bh(500510933) + Texts.y();
            if (RadioNotUsedR2.Checked) headerR2Series.Width = 0;
            else headerR2Series.Width = 80;
            headerR2Series.TextAlign = HorizontalAlignment.Right;

            // R1 and R3 are always part of the divider, so their columns are never hidden.
            headerR3.Text = StringTable.bh(500510947);
            headerR3.Width = 70;
            headerR3.TextAlign = HorizontalAlignment.Right;

            headerR3Series.Text = StringTable.bh(500510968) + Texts.y();
            headerR3Series.Width = 80;
            headerR3Series.TextAlign = HorizontalAlignment.Right;

            headerR4.Text = StringTable.bh(500510966);
            if (rbtnR4NotUse.Checked) headerR4.Width = 0;
            else headerR4.Width = 70;
            headerR4.TextAlign = HorizontalAlignment.Right;

            headerR4Series.Text = StringTable.bh(500512527) + Texts.y();
            if (rbtnR4NotUse.Checked) headerR4Series.Width = 0;
            else headerR4Series.Width = 80;
            headerR4Series.TextAlign = HorizontalAlignment.Right;

            return headers;
        }

        /// <summary>
        /// Joins one title line and the table from FormatItems with a separator taken from the
        /// string table, then puts the result on the clipboard as text; Clipboard calls must run on
        /// an STA thread such as the WinForms UI thread.
        /// </summary>
        private void CopyItemsToClipboard(List<ListViewItem> List)
        {
            List<string> ListSplit = new List<string>();

            #region CopyHeader

            // Unlike GetPrintLines, no timestamp and no line with the input values are added here.
            ListSplit.Add(Texts.aw() + StringTable.bh(500512517) + Texts.v());
            #endregion

            #region CopyValues
            ListSplit.AddRange(FormatItems(List));
            #endregion

            #region endText
            string s = StaticF.LinesToString(ListSplit, StringTable.bh(500512531));
            Clipboard.SetText(s);
            #endregion
        }

        /// <summary>
        /// Copies the chosen result's resistor values into the constant fields. Only positions that
        /// were searched are overwritten. The subitem indices follow the column order from
        /// CreateColumnHeaders.
        /// </summary>
        private void ApplySelectedItem(ListViewItem item)
        {
            // Indices 3, 5, 7 and 9 are the value columns; the series columns between them are not
            // copied.
            if (rbtnR1Search.Checked) txtR1Constant.Text = item.SubItems[3].Text;
            if (rbtnR2Search.Checked) txtR2Constant.Text = item.SubItems[5].Text;
            if (rbtnR3Search.Checked) txtR3Constant.Text = item.SubItems[7].Text;
            if (rbtnR4Search.Checked) txtR4Constant.Text = item.SubItems[9].Text;
        }

        /// <summary>
        /// Builds a title line with a right-aligned timestamp, a line with the input voltage,
        /// output voltage and deviation texts, a blank line, then the same table that FormatItems
        /// produces.
        /// </summary>
        private List<string> GetPrintLines(List<ListViewItem> List)
        {
            string s;
            List<string> ListSplit = new List<string>();

            #region InfoHeader
            s = Texts.aw();
            s = s + StringTable.bh(500512517) + Texts.v();

            // Right-aligns the timestamp so the header line is 120 characters wide when the title
            // is shorter than that.
            s = s + System.DateTime.Now.ToString().PadLeft(120 - s.Length);
            ListSplit.Add(s);

            // Reads the text boxes as they stand now; CheckInputs normalised them before the last
            // run, but any later edit shows up here as well.
            ListSplit.Add(StringTable.bh(500512552) + this.txtUerr.Text + StringTable.bh(500512548) + this.txtUout.Text
               + StringTable.bh(500512586) + Texts.at() + StringTable.bh(500512583) + this.txtDiff.Text + StringTable.bh(500512605));
            #endregion

            #region CopyHeader

            // Blank line separating the header block from the table.
            ListSplit.Add("");
            #endregion

            #region CopyValues
            ListSplit.AddRange(FormatItems(List));
            #endregion

            #region endText
            return ListSplit;
            #endregion
        }

        /// <summary>
        /// The table lines skip the R2/R4 columns when those resistors are unused, so the header
        /// and separator lines must be built with the same conditions.
        /// </summary>
        private List<string> FormatItems(List<ListViewItem> List)
        {
            // Produces three header lines (rule, titles, rule), one line per row and a closing
            // rule; the rule and title texts gain an extra segment each for R2 and for R4 when
            // they are in use.
            List<string> ListSplit = new List<string>();
            #region CopyHeader

            ListSplit.Add(StringTable.bh(500512597) + (!RadioNotUsedR2.Checked ? StringTable.bh(500512660) : string.Empty) + (!rbtnR4NotUse.Checked ? StringTable.bh(500512660) : string.Empty));
            ListSplit.Add(StringTable.bh(500512697) + Texts.x() + StringTable.bh(500512717) + (!RadioNotUsedR2.Checked ? StringTable.bh(500512747) : string.Empty) +
                StringTable.bh(500512764) + (!rbtnR4NotUse.Checked ? StringTable.bh(500512257) : string.Empty) + StringTable.bh(500512298));
            ListSplit.Add(StringTable.bh(500512597) + (!RadioNotUsedR2.Checked ? StringTable.bh(500512660) : string.Empty) + (!rbtnR4NotUse.Checked ? StringTable.bh(500512660) : string.Empty));
            #endregion

            #region CopyValues
            foreach (ListViewItem item in List)
            {
                string x = string.Empty;
                // Each cell is wrapped in the same pair of delimiter strings and padded on the
                // left to a fixed width: 9 for voltage, 15 for deviation, 7 for resistor values.
                // PadLeft never truncates, so a longer value widens its line. The range column
                // (index 2) is left out of this text table.
                x = x + StringTable.bh(500512298) + item.SubItems[0].Text.PadLeft(9) + StringTable.bh(500512290);
                x = x + StringTable.bh(500512298) + item.SubItems[1].Text.PadLeft(15) + StringTable.bh(500512290);
                x = x + StringTable.bh(500512298) + item.SubItems[3].Text.PadLeft(7) + StringTable.bh(500512290);
                // The series text is wrapped first and the whole piece padded to 5, so a longer
                // series label simply widens the line.
                x = x + (StringTable.bh(500512314) +item.SubItems[4].Text +StringTable.bh(500512306)).PadLeft(5);

                // R2 cells appear only when R2 is in use, matching the conditional header segments
                // above; the R4 block below follows the same rule.
                if (!RadioNotUsedR2.Checked)
                {
                    x = x + StringTable.bh(500512298) + item.SubItems[5].Text.PadLeft(7) + StringTable.bh(500512290);
                    x = x + (StringTable.bh(500512314) +item.SubItems[6].Text + StringTable.bh(500512306)).PadLeft(5);
                }

                x = x + StringTable.bh(500512298) + item.SubItems[7].Text.PadLeft(7) + StringTable.bh(500512290);
                x = x + (StringTable.bh(500512314) +item.SubItems[8].Text + StringTable.bh(500512306)).PadLeft(5);

                if (!rbtnR4NotUse.Checked)
                {
                    x = x + StringTable.bh(500512298) + item.SubItems[9].Text.PadLeft(7) + StringTable.bh(500512290);
                    x = x + (StringTable.bh(500512314) +item.SubItems[10].Text + StringTable.bh(500512306)).PadLeft(5);
                }

                // Closing delimiter of the row.
                x = x + StringTable.bh(500512298);
                ListSplit.Add(x);
            }
            #endregion

            #region endText
            // Closing rule, built the same way as the first header line.
            ListSplit.Add(StringTable.bh(500512597) + (!RadioNotUsedR2.Checked ? StringTable.bh(500512660) : string.Empty) + (!rbtnR4NotUse.Checked ? StringTable.bh(500512660) : string.Empty));
            return ListSplit;
            #endregion
        }

        /// <summary>
        /// Raises the column event, then clears the status line, so an earlier result count or
        /// message disappears after a radio change or a new start.
        /// </summary>
        private void UpdateColumns()
        {
            if (updateColumnsEvent != null)
            {
                updateColumnsEvent();
            }
            else
            {
                logger.Error(StringTable.bh(500512330));
            }
            ShowStatus(string.Empty);
        }

        /// <summary>
        /// Load the controls state
        /// from application properties
        /// </summary>
        private void LoadSettings()
        {
            txtUerr.Text = Plugin_VoltageDividerSettings.Default.txtbUe;
            txtUout.Text = Plugin_VoltageDividerSettings.Default.txtbUa;
            txtDiff.Text = Plugin_VoltageDividerSettings.Default.txtbDiff;
            txtR12Min.Text = Plugin_VoltageDividerSettings.Default.txtbR12gesMin;
            txtR12Max.Text = Plugin_VoltageDividerSettings.Default.txtbR12gesMax;
            txtR34Min.Text = Plugin_VoltageDividerSettings.Default.txtbR34gesMin;
            txtR34Max.Text = Plugin_VoltageDividerSettings.Default.txtbR34gesMax;

            chbCustomResistors.Checked = Plugin_VoltageDividerSettings.Default.chkbExtFile;
            chbE6.Checked = Plugin_VoltageDividerSettings.Default.chkbE6;
            chbE12.Checked = Plugin_VoltageDividerSettings.Default.chkbE12;
            chbE24.Checked = Plugin_VoltageDividerSettings.Default.chkbE24;
            chbE48.Checked = Plugin_VoltageDividerSettings.Default.chkbE48;
            chbE96.Checked = Plugin_VoltageDividerSettings.Default.chkbE96;

            // Assigning Checked raises CheckedChanged, so these lines can enable or disable a
            // constant box and raise the column event. Setting a radio button to true unchecks its
            // siblings; if a stored group holds no true value, no button is checked, and Calculate
            // then treats that position as searched.
            rbtnR1Search.Checked = Plugin_VoltageDividerSettings.Default.rbtnR1Search;
            rbtnR1Constant.Checked = Plugin_VoltageDividerSettings.Default.rbtnR1Constant;
            txtR1Constant.Text = Plugin_VoltageDividerSettings.Default.txtbR1Constant;

            rbtnR2Search.Checked = Plugin_VoltageDividerSettings.Default.rbtnR2Search;
            RadioNotUsedR2.Checked = Plugin_VoltageDividerSettings.Default.rbtnR2NotUse;
            rbtnR2Constant.Checked = Plugin_VoltageDividerSettings.Default.rbtnR2Constant;
            txtR2Constant.Text = Plugin_VoltageDividerSettings.Default.txtbR2Constant;

            rbtnR3Search.Checked = Plugin_VoltageDividerSettings.Default.rbtnR3Search;
            rbtnR3Constant.Checked = Plugin_VoltageDividerSettings.Default.rbtnR3Constant;
            txtR3Constant.Text = Plugin_VoltageDividerSettings.Default.txtbR3Constant;

            rbtnR4Search.Checked = Plugin_VoltageDividerSettings.Default.rbtnR4Search;
            rbtnR4NotUse.Checked = Plugin_VoltageDividerSettings.Default.rbtnR4NotUse;
            rbtnR4Constant.Checked = Plugin_VoltageDividerSettings.Default.rbtnR4Constant;
            txtR4Constant.Text = Plugin_VoltageDividerSettings.Default.txtbR4Constant;
        }

        /// <summary>
        /// Save the controls states
        /// to application properties
        /// </summary>
        private void SaveSettings()
        {
            // Mirrors LoadSettings key for key. It is called only from FormClosing, so changes are
            // kept only when that event runs.
            Plugin_VoltageDividerSettings.Default.txtbUe = txtUerr.Text;
            Plugin_VoltageDividerSettings.Default.txtbUa = txtUout.Text;
            Plugin_VoltageDividerSettings.Default.txtbDiff = txtDiff.Text;
            Plugin_VoltageDividerSettings.Default.txtbR12gesMin = txtR12Min.Text;
            Plugin_VoltageDividerSettings.Default.txtbR12gesMax = txtR12Max.Text;
            Plugin_VoltageDividerSettings.Default.txtbR34gesMin = txtR34Min.Text;
            Plugin_VoltageDividerSettings.Default.txtbR34gesMax = txtR34Max.Text;

            Plugin_VoltageDividerSettings.Default.chkbExtFile = chbCustomResistors.Checked;
            Plugin_VoltageDividerSettings.Default.chkbE6 = chbE6.Checked;
            Plugin_VoltageDividerSettings.Default.chkbE12 = chbE12.Checked;
            Plugin_VoltageDividerSettings.Default.chkbE24 = chbE24.Checked;
            Plugin_VoltageDividerSettings.Default.chkbE48 = chbE48.Checked;
            Plugin_VoltageDividerSettings.Default.chkbE96 = chbE96.Checked;

            Plugin_VoltageDividerSettings.Default.rbtnR1Search = rbtnR1Search.Checked;
            Plugin_VoltageDividerSettings.Default.rbtnR1Constant = rbtnR1Constant.Checked;
            Plugin_VoltageDividerSettings.Default.txtbR1Constant = txtR1Constant.Text;

            Plugin_VoltageDividerSettings.Default.rbtnR2Search = rbtnR2Search.Checked;
            Plugin_VoltageDividerSettings.Default.rbtnR2NotUse = RadioNotUsedR2.Checked;
            Plugin_VoltageDividerSettings.Default.rbtnR2Constant = rbtnR2Constant.Checked;
            Plugin_VoltageDividerSettings.Default.txtbR2Constant = txtR2Constant.Text;

            Plugin_VoltageDividerSettings.Default.rbtnR3Search = rbtnR3Search.Checked;
            Plugin_VoltageDividerSettings.Default.rbtnR3Constant = rbtnR3Constant.Checked;
            Plugin_VoltageDividerSettings.Default.txtbR3Constant = txtR3Constant.Text;

            Plugin_VoltageDividerSettings.Default.rbtnR4Search = rbtnR4Search.Checked;
            Plugin_VoltageDividerSettings.Default.rbtnR4NotUse = rbtnR4NotUse.Checked;
            Plugin_VoltageDividerSettings.Default.rbtnR4Constant = rbtnR4Constant.Checked;
            Plugin_VoltageDividerSettings.Default.txtbR4Constant = txtR4Constant.Text;



            Plugin_VoltageDividerSettings.Default.Save();
        }

        /// <summary>
        /// Check weather all
        /// values are correct
        /// </summary>
        /// <returns></returns>
        private bool CheckInputs()
        {
            // Each parse has its own try block, so every bad field gets its own message box and a
            // fallback value. The fallbacks keep the range checks below working on assigned values
            // and are written back to the boxes at the end.
            double
                value_uin,
                value_uout,
                errorMax,
                valueResistor3Start,
                valueResistor1Start,
                valueResistor4Start,
                valueResistor2Start;

            double
                value_r12AllMax,
                value_r34AllMax,
                value_r12AllMin,
                value_r34AllMin;
            

            bool allValid = true;

            #region rIn1,rOut1 -> double
            try
            {
                value_uout = StaticF.ToDouble(txtUout.Text);
            }
            catch
            {
                // The 3.3 fallback appears in the box after the write-back step, replacing the
                // text that failed to parse.
                value_uout = 3.3;

                MessageBox.Show(Texts.an(),
                    Texts.z(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                allValid = false;
            }

            try
            {
                value_uin = StaticF.ToDouble(txtUerr.Text);
            }
            catch
            {
                // Same pattern: 12 is written back when the input voltage does not parse.
                value_uin = 12;

                MessageBox.Show(Texts.al(),
                       Texts.z(),
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Error);

                allValid = false;

            }

            try
            {
                errorMax = StaticF.ToDouble(txtDiff.Text);
            }
            catch
            {
                // A deviation that does not parse falls back to 0.01, which passes the range check
                // below, so only the parse message is shown.
                errorMax = 0.01;

                MessageBox.Show(Texts.ad(),
                    Texts.z(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                allValid = false;

            }
            try
            {
                // Any exception from ResistorConvert counts as invalid input; the value it returns
                // is in ohms, as used by the range checks and the search.
                valueResistor1Start = StaticF.ResistorConvert(txtR1Constant.Text);
            }
            catch
            {
                // An unparsable constant only counts as an error when that resistor is set to
                // "constant". Otherwise the 1000 default is written back silently.
                valueResistor1Start = 1000;
                if (rbtnR1Constant.Checked)
                {
                    MessageBox.Show(Texts.af(),
                    Texts.z(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                    allValid = false;
                }
            }

            try
            {
                // R2 is parsed even when it is set to Not used; a failure then only resets the box
                // to 1000, without a message.
                valueResistor2Start = StaticF.ResistorConvert(txtR2Constant.Text);
            }
            catch
            {
                valueResistor2Start = 1000;
                if (rbtnR2Constant.Checked)
                {
                    MessageBox.Show(Texts.ah(),
                    Texts.z(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                    allValid = false;
                }
            }

            try
            {
                valueResistor3Start = StaticF.ResistorConvert(txtR3Constant.Text);
            }
            catch
            {
                valueResistor3Start = 1000;
                if (rbtnR3Constant.Checked)
                {
                    MessageBox.Show(Texts.ai(),
                    Texts.z(),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                    allValid = false;
                }
            }


            try
            {
                valueResistor4Start = StaticF.ResistorConvert(txtR4Constant.Text);
            }
            catch
            {
                valueResistor4Start = 1000;
                if (rbtnR4Constant.Checked)
                {
                    MessageBox.Show(Texts.ak(),
                   Texts.z(),
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Error);
                    allValid = false;
                }
            }
            try
            {
                // Both bounds of one leg share one message. Max falls back to 1000000 and min to
                // 1000, so two bad bounds still leave min below max.
                value_r12AllMax = StaticF.ResistorConvert(txtR12Max.Text);
            }
            catch
            {
                value_r12AllMax = 1000000;
                MessageBox.Show(Texts.ag(),
                  Texts.z(),
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);

                allValid = false;
            }

            try
            {
                value_r12AllMin = StaticF.ResistorConvert(txtR12Min.Text);
            }
            catch
            {
                value_r12AllMin = 1000;
                MessageBox.Show(Texts.ag(),
                  Texts.z(),
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);

                allValid = false;
            }

            try
            {
                value_r34AllMax = StaticF.ResistorConvert(txtR34Max.Text);
            }
            catch
            {
                value_r34AllMax = 1000000;
                MessageBox.Show(Texts.aj(),
                  Texts.z(),
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
                allValid = false;

            }
            try
            {
                value_r34AllMin = StaticF.ResistorConvert(txtR34Min.Text);
            }
            catch
            {
                value_r34AllMin = 1000;
                MessageBox.Show(Texts.aj(),
                  Texts.z(),
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Error);
                allValid = false;

            }
            
            #endregion
            #region error Correction

            // Uout must not exceed Uin, since a divider ratio can never be above 1.
            if (value_uout > value_uin)
            {
                MessageBox.Show(Texts.ap(),
                Texts.z(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
                allValid = false;
            }

            // Zero is rejected too: the ratio window in Calculate would be empty, and ShowResults
            // divides by Uout when computing the deviation.
            if (value_uout <= 0)
            {
                MessageBox.Show(Texts.am(),
                Texts.z(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
                allValid = false;
            }

            // Uin is the divisor of the ratio window in Calculate and of the output voltage, so it
            // must be positive.
            if (value_uin <= 0)
            {
                MessageBox.Show(Texts.ao(),
                Texts.z(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
                allValid = false;
            }

            // The deviation is in percent and must be greater than 0 and at most 100.
            if (errorMax > 100 || errorMax <= 0)
            {
                MessageBox.Show(Texts.ae(),
                Texts.z(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
                allValid = false;
            }

            // Equal bounds are allowed; the leg must then hit that exact value.
            if (value_r12AllMin > value_r12AllMax)
            {
                MessageBox.Show(Texts.ab(),
                Texts.z(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
                allValid = false;

            }

            if (value_r34AllMin > value_r34AllMax)
            {
                MessageBox.Show(Texts.ac(),
                Texts.z(),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
                allValid = false;
            }

            #endregion
            #region Show again

            // Values are written back in canonical form even when checks failed, so the user sees
            // the fallback numbers next to the error messages.
            txtUout.Text = StaticF.ToString(value_uout, numberFormat);
            txtUerr.Text = StaticF.ToString(value_uin, numberFormat);
            txtDiff.Text = StaticF.ToString(errorMax, numberFormat);

            // All four constant boxes are rewritten in ResistorConvert's output format, whether or
            // not their position is set to constant.
            txtR1Constant.Text= StaticF.ResistorConvert(valueResistor1Start, numberFormat);
            txtR2Constant.Text = StaticF.ResistorConvert(valueResistor2Start, numberFormat);
            txtR3Constant.Text = StaticF.ResistorConvert(valueResistor3Start, numberFormat);
            txtR4Constant.Text = StaticF.ResistorConvert(valueResistor4Start, numberFormat);

            txtR12Max.Text = StaticF.ResistorConvert(value_r12AllMax, numberFormat);
            txtR12Min.Text = StaticF.ResistorConvert(value_r12AllMin, numberFormat);
            txtR34Max.Text = StaticF.ResistorConvert(value_r34AllMax, numberFormat);
            txtR34Min.Text = StaticF.ResistorConvert(value_r34AllMin, numberFormat);

            #endregion
            // Callers start a search only when this is true; the write-back above happens either
            // way.
            return allValid;
        }

        /// <summary>
        /// Runs on a worker thread started by btnStart_Click. It reads control values directly and
        /// fills combinations, which ShowResults later reads on the UI thread.
        /// </summary>
        private void Calculate()
        {
            //reinit
            combinations.Clear();
            // Reset first so that a cancel flag left by a previous run does not suppress the rows
            // of this one.
            calculationState = CalculationState.none;

            // colAll is the merged candidate pool; colR1 to colR4 each become either a one-entry
            // collection or a reference to colAll.
            ResistorCollection colAll = new ResistorCollection();
            ResistorCollection colR1 = new ResistorCollection();
            ResistorCollection colR2 = new ResistorCollection();
            ResistorCollection colR3 = new ResistorCollection();
            ResistorCollection colR4 = new ResistorCollection();

            try
            {
                #region resistor series

                // Series are appended in a fixed order: custom, E6, E12, E24, E48, E96. With none
                // checked, colAll stays empty, so any searched position has no candidates and the
                // run finds nothing.
                if (chbCustomResistors.Checked)
                {
                    for (int i = 0; i < resistors.CustomResitors.Count; i++)
                    {
                        colAll.Add(resistors.CustomResitors[i]);
                    }
                }

                if (chbE6.Checked)
                {
                    for (int i = 0; i < resistors.ResitorsE6.Count; i++)
                    {
                        colAll.Add(resistors.ResitorsE6[i]);
                    }
                }

                if (chbE12.Checked)
                {
                    for (int i = 0; i < resistors.ResitorsE12.Count; i++)
                    {
                        colAll.Add(resistors.ResitorsE12[i]);
                    }
                }

                if (chbE24.Checked)
                {
                    for (int i = 0; i < resistors.ResitorsE24.Count; i++)
                    {
                        colAll.Add(resistors.ResitorsE24[i]);
                    }
                }

                if (chbE48.Checked)
                {
                    for (int i = 0; i < resistors.ResitorsE48.Count; i++)
                    {
                        colAll.Add(resistors.ResitorsE48[i]);
                    }
                }

                if (chbE96.Checked)
                {
                    for (int i = 0; i < resistors.ResitorsE96.Count; i++)
                    {
                        colAll.Add(resistors.ResitorsE96[i]);
                    }
                }

                // Overlapping series (e.g. E12 values also in E24) would otherwise produce
                // repeated combinations.
                colAll.DeleteDoubleResistor();

                // Logs the candidate count after duplicates have been removed.
                logger.Verbose(StringTable.bh(500512367), colAll.Count);
                #endregion

                #region if resistor constant or not used--> create collection with just one entry
                if (rbtnR1Constant.Checked == true)
                {
                    // A constant resistor gets its own one-entry collection, so the colR1 == colR2
                    // identity check sees different collections and the pair loops start at index
                    // 0.
                    colR1.Add
                        (new Resistor
                            (StaticF.ResistorConvert(txtR1Constant.Text)
                            , 1
                            , 0
                            , numberFormat)
                        );
                }
                else colR1 = colAll;

                if (rbtnR2Constant.Checked == true)
                {
                    colR2.Add
                        (new Resistor
                            (StaticF.ResistorConvert(txtR2Constant.Text)
                            , 1
                            , 0
                            , numberFormat)
                        );
                }
                else if (RadioNotUsedR2.Checked == true)
                {
                    // Placeholder for "R2 not used". Reihe -1 makes the loops ignore its value,
                    // and the result columns show its Description instead of a series name.
                    colR2.Add(new Resistor(10000000, 1, -1, numberFormat));
                }
                else colR2 = colAll;

                if (rbtnR3Constant.Checked == true)
                {
                    colR3.Add
                        (new Resistor
                            (StaticF.ResistorConvert(txtR3Constant.Text)
                            , 1
                            , 0
                            , numberFormat)
                        );
                }
                else colR3 = colAll;

                if (rbtnR4Constant.Checked == true)
                {
                    colR4.Add
                        (new Resistor
                            (StaticF.ResistorConvert(txtR4Constant.Text)
                            , 1
                            , 0
                            , numberFormat)
                        );
                }
                else if (rbtnR4NotUse.Checked == true)
                {
                    // Same placeholder as for R2; its value never enters the arithmetic here or in
                    // ShowResults, because both test Reihe -1 first.
                    colR4.Add(new Resistor(10000000, 1, -1, numberFormat));
                }
                else colR4 = colAll;

                #endregion

                #region variables

                // The text boxes are parsed again, on the worker thread; CheckInputs has already
                // normalised them, so these parses normally succeed.
                double uAus = StaticF.ToDouble(txtUout.Text);      //[V]
                double uEin = StaticF.ToDouble(txtUerr.Text);     //[V]
                double uEerrp = StaticF.ToDouble(txtDiff.Text);    //[%]

                double r12GesMax = StaticF.ResistorConvert(txtR12Max.Text);   //[Ω]
                double r12GesMin = StaticF.ResistorConvert(txtR12Min.Text);   //[Ω]
                double r34GesMax = StaticF.ResistorConvert(txtR34Max.Text);   //[Ω]
                double r34GesMin = StaticF.ResistorConvert(txtR34Min.Text);   //[Ω]

                // Search state shared by all loop levels: r34Found and indexR3/indexR4 carry the
                // first in-range R3/R4 position forward, and numIndex counts stored hits.
                bool r34Found = false;
                double ueerr = 0;
                int indexR3 = 0;
                int indexR1 = 0;
                int indexR4 = 0;

                bool aboveWindow = false;


                int numIndex;

                numIndex = 0;

                #endregion

                // Target window for the divider ratio Uout/Uin. Example: Uout 3.3, Uin 12,
                // deviation 1 % gives a ratio window of 0.2723 to 0.2778.
                double ussErrMin = uAus * (1 - uEerrp / 100) / uEin;
                double ussErrMax = uAus * (1 + uEerrp / 100) / uEin;

                // Pair count example: with colR1 and colR2 both the same three-value pool, i=0
                // visits j=0..2, i=1 visits j=1..2 and i=2 visits j=2, which gives six pairs, each
                // value once paired with itself.
                for (int i = 0; i < colR1.Count; i++)
                {
                    // When both legs draw from the same collection, j starts at i so each
                    // unordered pair (R1,R2) is visited once. Skipping this would list mirrored
                    // duplicates.
                    if (colR1 == colR2)
                    {
                        indexR1 = i;
                    }
                    else indexR1 = 0;

                    for (int j = indexR1; j < colR2.Count; j++)
                    {

                        // Cancellation point checked by the worker thread. btnStart_Click clears
                        // isRunning from the UI thread, which is why the field is volatile.
                        if (!this.isRunning)
                        {
                            calculationState = CalculationState.canceled;
                            return;
                        }

                        double rgesErrorUnfiltered;

                        // Reihe -1 marks the placeholder for an unused resistor. The leg is then
                        // just the other resistor, not a parallel combination with the 10 MΩ
                        // placeholder.
                        if (colR2[j].Reihe == -1) rgesErrorUnfiltered = colR1[i].Value;

                        else rgesErrorUnfiltered = colR1[i].Value * colR2[j].Value / (colR1[i].Value + colR2[j].Value);

                        // Pairs outside the R1/R2 range skip all R3/R4 work. Example: 10k in
                        // parallel with 10k gives 100M / 20k = 5k, which is tested against
                        // r12GesMin and r12GesMax.
                        if ((rgesErrorUnfiltered >= r12GesMin) && (rgesErrorUnfiltered <= r12GesMax))

                        {
                            // indexR3 persists across all i and j iterations. Every later R1/R2
                            // starts R3 at the first index that gave an in-range R34.
                            for (int k = indexR3; k < colR3.Count; k++)
                            {
                                // Reset for every k, so the break after the l loop only reacts to
                                // the R4 loop of this k.
                                aboveWindow = false;

                                if (!r34Found || colR3 == colR4)
                                {
                                    // Same duplicate suppression as for R1/R2, applied to the
                                    // R3/R4 leg.
                                    if (colR3 == colR4)
                                    {
                                        indexR4 = k;
                                    }
                                    else indexR4 = 0;
                                }

                                for (int l = indexR4; l < colR4.Count; l++)
                                {
                                    // Second cancellation point, so a cancel also takes effect
                                    // while one R1/R2 pair has many R3/R4 candidates.
                                    if (!this.isRunning)
                                    {
                                        calculationState = CalculationState.canceled;
                                        return;
                                    }
                                    double rgesMess;

                                    // Same rule as for R2: a Reihe -1 R4 leaves R3 alone as the
                                    // leg.
                                    if (colR4[l].Reihe == -1) rgesMess = colR3[k].Value;

                                    else rgesMess = colR3[k].Value * colR4[l].Value / (colR3[k].Value + colR4[l].Value);

                                    // Example: R3 3.9k with R4 unused gives rgesMess 3.9k, which
                                    // must lie within r34GesMin and r34GesMax before any ratio is
                                    // computed.
                                    if ((rgesMess >= r34GesMin) && (rgesMess <= r34GesMax))
                                    {

                                        // The first R3/R4 pair inside the r34 range is remembered
                                        // as the start index for later k and l loops. Once r34Found
                                        // is true, indexR4 is reset per k only when R3 and R4
                                        // search the same collection.
                                        if (!r34Found)
                                        {
                                            indexR3 = k;
                                            indexR4 = l;
                                            r34Found = true;
                                        }

                                        // This is the divider ratio: the lower leg (R3||R4) over
                                        // the whole chain. Multiplied by the input voltage it
                                        // gives the output voltage shown in the result list.
                                        ueerr =rgesMess / (rgesErrorUnfiltered + rgesMess);

                                        // For a fixed k, the ratio only exceeds the window as R4
                                        // changes in the order of colR4. The aboveWindow break then
                                        // also stops the k loop, so this relies on the collections
                                        // being ordered.
                                        if (ueerr > ussErrMax)
                                        {
                                            // Example: with the window 0.2723 to 0.2778, R1 10k
                                            // and R3 3.9k (R2 and R4 unused) give 3.9 / 13.9 =
                                            // 0.2806, so this path ends both the l loop and the k
                                            // loop for that R1/R2 pair.
                                            aboveWindow = true;
                                            break;
                                        }


                                        // Strict bounds: a ratio exactly on the window edge is not
                                        // accepted.
                                        if ((ueerr < ussErrMax) && (ueerr > ussErrMin))
                                        {
                                            // Post-increment: results are added while the count
                                            // before this hit is below logLimit, so at most
                                            // logLimit entries are stored. The plain return still
                                            // runs the finally block, so results are shown.
                                            if (numIndex++ >= logLimit)
                                            {
                                                return;
                                            }


                                            // Stores the four resistors together with both leg
                                            // values and the ratio; ShowResults derives every
                                            // displayed number from these fields plus the two
                                            // voltage boxes.
                                            ResistorCombination combination = new ResistorCombination(colR1[i], colR2[j], colR3[k], colR4[l]);

                                            combination.RGesErrorUnfiltered = rgesErrorUnfiltered;
                                            combination.RGesMeasurement = rgesMess;
                                            combination.Ueerr = ueerr;

                                            combinations.Add(combination);

                                        }

                                    }
                                }
                                if (aboveWindow) break;
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                // Only the message is logged, with no message box; combinations found so far stay
                // in the list and the finally block still shows them.
                logger.Error(ex.Message);
            }
            finally
            {
                logger.Debug(StringTable.bh(500512399));
                // colR1..colR4 may reference colAll, so clearing one can empty the others. This
                // runs only after all loops have ended.
                colR1.Clear();
                colR2.Clear();
                colR3.Clear();
                colR4.Clear();
                colAll.Clear();

                colR1 = null;
                colR2 = null;
                colR3 = null;
                colR4 = null;
                colAll = null;

                // Always called, even after an exception or cancellation, so the start button gets
                // re-enabled and the result list is refreshed.
                ShowResults();
                // Logged on the worker thread after ShowResults has only queued its work, so it
                // does not mean the list is filled yet.
                logger.Debug(StringTable.bh(500512418));
            }
        }

        private void ShowResults()
        {
            // Calculate calls this from the worker thread. Control access is marshalled back to
            // the UI thread.
            if (InvokeRequired)
            {
                // BeginInvoke queues the call and returns at once, so the worker thread ends
                // without waiting for the rows to be built.
                BeginInvoke(new FinishCallback(ShowResults), new object[] { });
                return;
            }

            // Clearing isRunning here lets a later Start click begin a new search. The button
            // stays disabled until the finally block.
            isRunning = false;

            btnStart.Enabled = false;
            // Cleared before the rows are built; the finally block always assigns a new array.
            resultItems = null;

            List<ListViewItem> itemBuffer = new List<ListViewItem>();
            try
            {
                logger.Debug(StringTable.bh(500512451));

                // A cancelled run shows no partial list. resultItems becomes empty through the
                // finally block.
                if (calculationState == CalculationState.canceled)
                {
                    ShowStatus(Texts.aa());
                    return;
                }


                // Rows keep the order in which Calculate found the combinations; nothing is sorted
                // here.
                foreach (ResistorCombination RowData in combinations)
                {
                    // The voltages are parsed from the boxes again for every row, so an edit made
                    // after Start changes the displayed voltages but not which combinations were
                    // found.
                    double uAus = StaticF.ToDouble(txtUout.Text);
                    double uEin = StaticF.ToDouble(txtUerr.Text);
                    // uEer uses the stored ratio directly, while uEerrorReal below rebuilds the
                    // same ratio from the two leg values; both describe the nominal resistor
                    // values without tolerance.
                    double uEer = uEin * RowData.Ueerr;

                    double uEerrorReal = 0;
                    double uEerrorDispMax = 0;
                    double uEerrorDispMin = 0;


                    // Deviation of the nominal output from the requested Uout in percent. Example:
                    // a ratio of 0.2760 at 12 V gives 3.312 V, which is +0.36 % for 3.3 V.
                    uEerrorReal = ((RowData.RGesMeasurement * uEin / (RowData.RGesMeasurement + RowData.RGesErrorUnfiltered)) - uAus) * 100 / uAus;

                    double rMaxMessunsicherheit = 0;

                    // Worst case with a high output: the lower leg (R3||R4) at +tolerance and the
                    // upper leg (R1||R2) at -tolerance. An unused R2 or R4 (Reihe -1) leaves its
                    // leg to R1 or R3 alone, as in the search.
                    rMaxMessunsicherheit = RowData.R4.Reihe == -1 ? (RowData.R3.Toleranze / 100 + 1) * RowData.R3.Value : (RowData.R3.Toleranze / 100 + 1) * RowData.R3.Value
                        * (RowData.R4.Toleranze / 100 + 1) * RowData.R4.Value
                        / ((RowData.R3.Toleranze / 100 + 1) * RowData.R3.Value + (RowData.R4.Toleranze / 100 + 1) * RowData.R4.Value);

                    double rMinFehlerunsicherheit = RowData.R2.Reihe == -1 ? (-RowData.R1.Toleranze / 100 + 1) * RowData.R1.Value : (-RowData.R1.Toleranze / 100 + 1) * RowData.R1.Value
                        * (-RowData.R2.Toleranze / 100 + 1) * RowData.R2.Value
                        / ((-RowData.R1.Toleranze / 100 + 1) * RowData.R1.Value + (-RowData.R2.Toleranze / 100 + 1) * RowData.R2.Value);

                    // Example with R1 10k and R3 3.9k at 1 %, R2 and R4 unused, Uin 12: lower leg
                    // 3.939k, upper leg 9.9k, so the maximum is 3.939 × 12 / 13.839 ≈ 3.416 V.
                    uEerrorDispMax = rMaxMessunsicherheit * uEin / (rMaxMessunsicherheit + rMinFehlerunsicherheit);

                    // Opposite worst case: lower leg at -tolerance, upper leg at +tolerance,
                    // giving the lowest output. The range column shows the low value, then the
                    // high value.
                    rMaxMessunsicherheit = RowData.R4.Reihe == -1 ? (-RowData.R3.Toleranze / 100 + 1) * RowData.R3.Value : (-RowData.R3.Toleranze / 100 + 1) * RowData.R3.Value
                        * (-RowData.R4.Toleranze / 100 + 1) * RowData.R4.Value
                        / ((-RowData.R3.Toleranze / 100 + 1) * RowData.R3.Value + (-RowData.R4.Toleranze / 100 + 1) * RowData.R4.Value);

                    rMinFehlerunsicherheit = RowData.R2.Reihe == -1 ? (RowData.R1.Toleranze / 100 + 1) * RowData.R1.Value : (RowData.R1.Toleranze / 100 + 1) * RowData.R1.Value
                        * (RowData.R2.Toleranze / 100 + 1) * RowData.R2.Value
                        / ((RowData.R1.Toleranze / 100 + 1) * RowData.R1.Value + (RowData.R2.Toleranze / 100 + 1) * RowData.R2.Value);

                    // The same example at the opposite corners: 3.861 × 12 / (3.861 + 10.1) ≈
                    // 3.319 V, against a nominal 3.367 V.
                    uEerrorDispMin = rMaxMessunsicherheit * uEin / (rMaxMessunsicherheit + rMinFehlerunsicherheit);


                    // One string per header, in the order of CreateColumnHeaders. A series cell
                    // shows a fixed label for Reihe 0 (the value given to constants built in
                    // Calculate), the resistor's Description for the -1 placeholder, and otherwise
                    // a prefix followed by the Reihe number.
                    string[] result ={ StaticF.ToString(uEer, StringTable.bh(500512483), numberFormat),
                                   StaticF.ToString(uEerrorReal, StringTable.bh(500512504), numberFormat),
                                   StaticF.ToString(uEerrorDispMin,StringTable.bh(500512483), numberFormat)
                                       + StringTable.bh(500512497) + StaticF.ToString(uEerrorDispMax,StringTable.bh(500512483), numberFormat),
                                   RowData.R1.sValue,
                                   RowData.R1.Reihe == 0 ? StringTable.bh(500512013) : RowData.R1.Reihe == -1 ? RowData.R1.Description : StringTable.bh(500512028) + RowData.R1.Reihe,
                                   RowData.R2.sValue,
                                   RowData.R2.Reihe == 0 ? StringTable.bh(500512013) : RowData.R2.Reihe == -1 ? RowData.R2.Description : StringTable.bh(500512028) + RowData.R2.Reihe,
                                   RowData.R3.sValue,
                                   RowData.R3.Reihe == 0 ? StringTable.bh(500512013) : RowData.R3.Reihe == -1 ? RowData.R3.Description : StringTable.bh(500512028) + RowData.R3.Reihe,
                                   RowData.R4.sValue,
                                   RowData.R4.Reihe == 0 ? StringTable.bh(500512013) : RowData.R4.Reihe == -1 ? RowData.R4.Description : StringTable.bh(500512028) + RowData.R4.Reihe
                                   };

                    // The first string becomes the item's Text and also SubItems[0], which is why
                    // the indices used in FormatItems and ApplySelectedItem start at 0 with the
                    // voltage.
                    itemBuffer.Add(new ListViewItem(result));

                }


                // Calculate stops at logLimit entries, so reaching it means the list may be cut
                // off.
                if (combinations.Count >= logLimit)
                {
                    ShowStatus(string.Format(Texts.ar(), logLimit));
                }

                else
                {
                    // Reports the actual count when fewer than logLimit hits were stored.
                    ShowStatus(string.Format(Texts.aq(), combinations.Count));
                }

            }
            catch (Exception ex)
            {
                // Errors while building rows are both logged and shown; rows added before the
                // error are still published by the finally block.
                logger.Fatal(ex.Message);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Restores the start caption and re-enables the button on every path, cancellation
                // included.
                btnStart.Text = Texts.u();
                btnStart.Enabled = true;

                // Runs on every path, so the host never keeps a stale result array.
                resultItems = itemBuffer.ToArray();

                //Listview is filled --> update plugin manager!
                if (updateElementsEvent != null)
                {
                    updateElementsEvent();
                }
                else
                {
                    logger.Fatal(StringTable.bh(500512020));
                }
            }
        }

        #endregion // private methods

        #region GUI-Event-Handling

        /// <summary>
        /// Runs once when the form loads: first asks the host for its shared values, then restores
        /// the saved control state.
        /// </summary>
        private void Plugin_Load(object sender, EventArgs e)
        {
            if (getObjectEvent != null)
            {
                // The host supplies the number format, the result limit and the resistor lists. If
                // it does not answer, the defaults set in the field declarations stay in place.
                object answer = getObjectEvent(ObjectEnum.NumberFormat);
                if (answer is string)
                {
                    numberFormat = answer as string;
                }
                else
                {
                    logger.Error(StringTable.bh(500512070));
                }

                // LogLimit must arrive boxed as an Int32; any other answer keeps the default of
                // 100.
                answer = getObjectEvent(ObjectEnum.LogLimit);
                if (answer is Int32)
                {
                    logLimit = (Int32)answer;
                }
                else
                {
                    logger.Error(StringTable.bh(500512112));
                }

                answer = getObjectEvent(ObjectEnum.ResistorListComplete);
                if (answer is Resistors)
                {
                    resistors = answer as Resistors;
                }
                else
                {
                    logger.Fatal(StringTable.bh(500512168));
                }
            }
            else
            {
                logger.Error(StringTable.bh(500512205));
            }

            // resistors is only set from the host answer. Without it, this line throws.
            chbCustomResistors.Enabled = resistors.CustomResitors.Count > 0;
            // Restoring the radio buttons raises their CheckedChanged handlers, which in turn
            // raise the column event during loading.
            LoadSettings();
        }

        private void Plugin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the current inputs as they stand, including ones that failed validation.
            SaveSettings();
        }

        private void textBox_KeyUp(object sender, KeyEventArgs e)
        {
            // While a cancelled search ends, the start button is disabled and Enter does nothing.
            if (e.KeyCode == Keys.Return && btnStart.Enabled)
            {
                // Called with null arguments, which btnStart_Click never reads. While a search
                // runs the button stays enabled, so Enter in any text box requests cancellation,
                // just as a click would.
                btnStart_Click(null, null);
            }
        }
        #endregion // GUI-Event-Handling

        #region Event-Handling
        /// <summary>
        /// The same button starts a search or requests cancellation. While cancelling, it stays
        /// disabled until ShowResults re-enables it.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {            
            // Logs the current flag value before choosing between start and cancel.
            logger.Debug(StringTable.bh(500512253), isRunning);

            if (!isRunning)
            {
                // CheckInputs also rewrites the text boxes in canonical form, and Calculate later
                // parses them again.
                if (CheckInputs() == true)
                {
                    // Column widths are refreshed before the thread starts, so the header layout
                    // matches the R2/R4 choice used for this run.
                    UpdateColumns();
                  
                    // The caption switches to its running text; ShowResults sets it back.
                    btnStart.Text = Texts.t(); 
                    ShowStatus(Texts.au());
                    // This must be set before the thread starts, or Calculate would see false at
                    // its first check and cancel immediately.
                    isRunning = true;
                    Thread new_thread = new Thread(Calculate);
                    // The thread is never joined; Calculate hands control back through
                    // ShowResults.
                    new_thread.Start();
                }
            }

            else
            {
                // Only signals the worker; ShowResults enables the button again once the worker
                // has noticed the flag and returned.
                isRunning = false;
                btnStart.Enabled = false;
            }
        }

        /// <summary>
        /// CheckedChanged fires for the button being unchecked as well as the one being checked, so
        /// one switch within a group raises the column event twice.
        /// </summary>
        private void rbtnR1_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnR1Constant.Checked)
            { txtR1Constant.Enabled = true; }
            else { txtR1Constant.Enabled = false; }

            UpdateColumns();
        }

        /// <summary>
        /// Same pattern for R2; choosing Not used also lands here, disables the constant box and
        /// hides the R2 columns on the next header build.
        /// </summary>
        private void rbtnR2_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnR2Constant.Checked)
            { txtR2Constant.Enabled = true; }
            else { txtR2Constant.Enabled = false; }

            UpdateColumns();
        }

        /// <summary>
        /// Same pattern for R3, which has no Not used choice.
        /// </summary>
        private void rbtnR3_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnR3Constant.Checked)
            { txtR3Constant.Enabled = true; }
            else { txtR3Constant.Enabled = false; }
            UpdateColumns();
        }

        /// <summary>
        /// Same pattern for R4, including its Not used button.
        /// </summary>
        private void rbtnR4_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnR4Constant.Checked)
            { txtR4Constant.Enabled = true; }
            else { txtR4Constant.Enabled = false; }
            UpdateColumns();
        }

        #endregion
        #region sealed class
        internal sealed partial class ResistorCombination
        {       
            /// <summary>
            /// Holds one stored hit: copies of R1 to R4, plus the R1/R2 leg resistance, the R3/R4
            /// leg resistance and the divider ratio, which Calculate sets after construction and
            /// ShowResults reads.
            /// </summary>
            private Resistor _r2;
            private Resistor _r1;
            private Resistor _r3;
            private Resistor _r4;
            private double _rGesErrorUnfiltered = 0;
            private double _rGesMeasurement = 0;
            private double _ueErr = 0;

            /// <summary>
            /// Parameters come in the order R1, R2, R3, R4; an unused R2 or R4 still fills its
            /// slot, as the Reihe -1 placeholder.
            /// </summary>
            public ResistorCombination(Resistor _R1, Resistor _R2, Resistor _R3, Resistor _R4) {
                // Each resistor is copied, so the stored combinations stay valid after the
                // collections are cleared in Calculate.
                this.R1 = new Resistor(_R1);
                this.R2 = new Resistor(_R2);
                this.R3 = new Resistor(_R3);
                this.R4 = new Resistor(_R4);
            }
        }
        #endregion
    }

    
}
