/*
 * Provides a docked Windows Forms calculator for an unloaded two-leg resistor divider, which plugs
 * into a host through IPlugin. On Load it asks the host for a number format through the GetObject
 * handler, fills every box with defaults and switches both parallel resistors off. Pressing Return
 * in a box, or clicking the button, runs CheckInputs, which rewrites each box in normalised form.
 * btCalculate_Click then reads those boxes again, combines each leg with its parallel resistor
 * where that is enabled, and overwrites whichever voltage box is not the selected input. The radio
 * buttons and check boxes only switch groups and boxes on or off, and the calculation reads its
 * state solely from the boxes' text and Checked flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PointlessResistanceInterface;
using System.Collections.Generic;
using System.ComponentModel;
using WeifenLuo.WinFormsUI.Docking;
using PR_Function;
using BelvaTra.Logger;

namespace Plugin_VoltageDividerBackwards
{
	/// <summary>
	/// Docked calculator panel for an unloaded two-resistor divider. Each divider leg is a main
	/// resistor with an optional parallel resistor, and the panel solves for whichever of the two
	/// voltages is not selected as input.
	/// </summary>
	public class Plugin_VoltageDividerBackwards : DockContent, IPlugin
	{
		#region Instances

		/// <summary>
		/// Format string passed to every ResistorConvert(double, string) call. Load replaces it
		/// with the host's value only when the host returns a string.
		/// </summary>
		string unitResistor = StringDecoder.Decode(-1647553930);
		/// <summary>
		/// A single logger shared by all instances, used only in Load when the host's format cannot
		/// be obtained.
		/// </summary>
		static readonly SmallLogger logger = SmallLogger.GetLogger(StringDecoder.Decode(-1647553624));

        /// <summary>
        /// getObjectEvent is invoked directly in Load to ask the host for its number format. The
        /// accessors below keep all four fields up to date.
        /// </summary>
        GetObjectHandler getObjectEvent;
		UpdateHandler updateColumnsEvent;
		UpdateHandler updateElementsEvent;
		StatusHandler updateStatus;

		public Plugin_VoltageDividerBackwards()
		{
			InitializeComponent();
		}

		public string Name { get { return MessageResources.PluginName(); } }
		void SetName(string name) { }
		/// <summary>
		/// Parses the FileVersion of the file this assembly was loaded from on every access. A
		/// missing or non-numeric file version makes the Version constructor throw.
		/// </summary>
		public Version Version { get { return new Version(System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).FileVersion); } }
		public string Description { get { return MessageResources.PluginDescription(); } }
		/// <summary>
		/// The panel does not use the host's result list, and the list, clipboard and print methods
		/// below match this by returning null or doing nothing.
		/// </summary>
		public bool UseResultList { get { return false; } }
		public override string ToString() { return Name; }

		public event GetObjectHandler GetObject
		{
			// Lock-free accessor: the combined delegate is published only if the field still holds
			// the value it was built from, otherwise the loop retries, so concurrent add/remove
			// calls never lose a handler.
			add { GetObjectHandler Obj0 = getObjectEvent, Obj1; do { Obj1 = Obj0; GetObjectHandler Obj2 = (GetObjectHandler)Delegate.Combine(Obj1, value); Obj0 = System.Threading.Interlocked.CompareExchange<GetObjectHandler>(ref getObjectEvent, Obj2, Obj1); } while ((object)Obj0 != (object)Obj1); }
			// Mirrors add with Delegate.Remove, so removing a handler that was never attached
			// leaves the invocation list unchanged.
			remove { GetObjectHandler Obj0 = getObjectEvent, Obj1; do { Obj1 = Obj0; GetObjectHandler Obj2 = (GetObjectHandler)Delegate.Remove(Obj1, value); Obj0 = System.Threading.Interlocked.CompareExchange<GetObjectHandler>(ref getObjectEvent, Obj2, Obj1); } while ((object)Obj0 != (object)Obj1); }
		}
		public event UpdateHandler UpdateListViewColumns
		{
            // The same compare-and-swap loop as GetObject, applied in turn to each of the
            // remaining event fields.
            add { UpdateHandler Obj0 = updateColumnsEvent, Obj1; do { Obj1 = Obj0; UpdateHandler Obj2 = (UpdateHandler)Delegate.Combine(Obj1, value); Obj0 = System.Threading.Interlocked.CompareExchange<UpdateHandler>(ref updateColumnsEvent, Obj2, Obj1); } while ((object)Obj0 != (object)Obj1); }
			remove { UpdateHandler Obj0 = updateColumnsEvent, Obj1; do { Obj1 = Obj0; UpdateHandler Obj2 = (UpdateHandler)Delegate.Remove(Obj1, value); Obj0 = System.Threading.Interlocked.CompareExchange<UpdateHandler>(ref updateColumnsEvent, Obj2, Obj1); } while ((object)Obj0 != (object)Obj1); }
		}
		public event UpdateHandler UpdateListViewElements
		{
            add { UpdateHandler Obj0 = updateElementsEvent, Obj1; do { Obj1 = Obj0; UpdateHandler Obj2 = (UpdateHandler)Delegate.Combine(Obj1, value); Obj0 = System.Threading.Interlocked.CompareExchange<UpdateHandler>(ref updateElementsEvent, Obj2, Obj1); } while ((object)Obj0 != (object)Obj1); }
			remove { UpdateHandler Obj0 = updateElementsEvent, Obj1; do { Obj1 = Obj0; UpdateHandler Obj2 = (UpdateHandler)Delegate.Remove(Obj1, value); Obj0 = System.Threading.Interlocked.CompareExchange<UpdateHandler>(ref updateElementsEvent, Obj2, Obj1); } while ((object)Obj0 != (object)Obj1); }
		}
		public event StatusHandler UpdateStatus
		{
            add { StatusHandler Obj0 = updateStatus, Obj1; do { Obj1 = Obj0; StatusHandler Obj2 = (StatusHandler)Delegate.Combine(Obj1, value); Obj0 = System.Threading.Interlocked.CompareExchange<StatusHandler>(ref updateStatus, Obj2, Obj1); } while ((object)Obj0 != (object)Obj1); }
			remove { StatusHandler Obj0 = updateStatus, Obj1; do { Obj1 = Obj0; StatusHandler Obj2 = (StatusHandler)Delegate.Remove(Obj1, value); Obj0 = System.Threading.Interlocked.CompareExchange<StatusHandler>(ref updateStatus, Obj2, Obj1); } while ((object)Obj0 != (object)Obj1); }
		}

		public ColumnHeader[] GetListViewColumns() { return null; }

		public ListViewItem[] GetListViewItems() { return null; }

		public void SetSelectedItemsToClipboard(List<ListViewItem> list) { }

		public void SetSelectedItem(ListViewItem item) { }

		public List<string> GetItemsPrintFormated(List<ListViewItem> list) { return null; }

		#endregion
		#region Plugin-Instanzen

		IContainer components = null;
		/// <summary>
		/// Disposes the component container only on an explicit dispose. The child controls are
		/// disposed by the base form's Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))	components.Dispose();
			base.Dispose(disposing);
		}

		TableLayoutPanel tableLayoutPanel2;
		GroupBox groupBox2;
		BelvaTra.UserControls.TextBox.CheckableTextBox tbVoltage1;
		GroupBox groupBox4;
		BelvaTra.UserControls.TextBox.CheckableTextBox tbResistor4;
		Label lblVoltage1;
		CheckBox cbIdent2;
		Label lblResistor4;
		GroupBox groupBox1;
		Label lblResistor1;
		BelvaTra.UserControls.TextBox.CheckableTextBox tbResistor1;
		GroupBox groupBox3;
		Label lblResistor3;
		BelvaTra.UserControls.TextBox.CheckableTextBox tbResistor3;
		GroupBox groupBox7;
		CheckBox cbIdent4;
		Label lblResistor5;
		BelvaTra.UserControls.TextBox.CheckableTextBox tbResistor5;
		GroupBox groupBox6;
		BelvaTra.UserControls.TextBox.CheckableTextBox tbVoltage2;
		Label lblVoltage2;
		GroupBox groupBox5;
		RadioButton rbVoltage1;
		RadioButton rbVoltage2;
		PictureBox pbInfo;
		Button btCalculate;

		/// <summary>
		/// Creates the controls, places them by column and row in the table layout, applies
		/// localised resources by name and wires the event handlers. Layout is suspended first and
		/// resumed at the end, so the grid is not recalculated after each addition.
		/// </summary>
		void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Plugin_VoltageDividerBackwards));
			tableLayoutPanel2 = new TableLayoutPanel();
			groupBox6 = new GroupBox();
			tbVoltage2 = new BelvaTra.UserControls.TextBox.CheckableTextBox();
			lblVoltage2 = new Label();
			groupBox1 = new GroupBox();
			lblResistor1 = new Label();
			tbResistor1 = new BelvaTra.UserControls.TextBox.CheckableTextBox();
			groupBox3 = new GroupBox();
			lblResistor3 = new Label();
			tbResistor3 = new BelvaTra.UserControls.TextBox.CheckableTextBox();
			groupBox4 = new GroupBox();
			cbIdent2 = new CheckBox();
			lblResistor4 = new Label();
			tbResistor4 = new BelvaTra.UserControls.TextBox.CheckableTextBox();
			groupBox7 = new GroupBox();
			cbIdent4 = new CheckBox();
			lblResistor5 = new Label();
			tbResistor5 = new BelvaTra.UserControls.TextBox.CheckableTextBox();
			groupBox2 = new GroupBox();
			tbVoltage1 = new BelvaTra.UserControls.TextBox.CheckableTextBox();
			lblVoltage1 = new Label();
			groupBox5 = new GroupBox();
			rbVoltage1 = new RadioButton();
			rbVoltage2 = new RadioButton();
			pbInfo = new PictureBox();
			btCalculate = new Button();
			tableLayoutPanel2.SuspendLayout();
			groupBox6.SuspendLayout();
			groupBox1.SuspendLayout();
			groupBox3.SuspendLayout();
			groupBox4.SuspendLayout();
			groupBox7.SuspendLayout();
			groupBox2.SuspendLayout();
			groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(pbInfo)).BeginInit();
			SuspendLayout();
			resources.ApplyResources(tableLayoutPanel2, StringDecoder.Decode(-1647554536));
			tableLayoutPanel2.Controls.Add(groupBox6, 3, 0);
			tableLayoutPanel2.Controls.Add(groupBox1, 0, 1);
			tableLayoutPanel2.Controls.Add(groupBox3, 0, 2);
			tableLayoutPanel2.Controls.Add(groupBox4, 4, 1);
			tableLayoutPanel2.Controls.Add(groupBox7, 4, 2);
			tableLayoutPanel2.Controls.Add(groupBox2, 1, 0);
			tableLayoutPanel2.Controls.Add(groupBox5, 2, 0);
			tableLayoutPanel2.Controls.Add(pbInfo, 1, 1);
			tableLayoutPanel2.Controls.Add(btCalculate, 4, 3);
			tableLayoutPanel2.Name = StringDecoder.Decode(-1647554536);
			resources.ApplyResources(groupBox6, StringDecoder.Decode(-1647554560));
			groupBox6.Controls.Add(tbVoltage2);
			groupBox6.Controls.Add(lblVoltage2);
			groupBox6.Name = StringDecoder.Decode(-1647554560);
			groupBox6.TabStop = false;
			tbVoltage2.BackColor = System.Drawing.Color.White;
			tbVoltage2.BackColorOk = System.Drawing.Color.White;
			tbVoltage2.BackColorWrong = System.Drawing.Color.OrangeRed;
			resources.ApplyResources(tbVoltage2, StringDecoder.Decode(-1647554499));
			tbVoltage2.Name = StringDecoder.Decode(-1647554499);
			tbVoltage2.RegexCheck = StringDecoder.Decode(-1647554514);
			tbVoltage2.KeyUp += new KeyEventHandler(tbIn_KeyUp);
			resources.ApplyResources(lblVoltage2, StringDecoder.Decode(-1647554092));
			lblVoltage2.Name = StringDecoder.Decode(-1647554092);
			resources.ApplyResources(groupBox1, StringDecoder.Decode(-1647554111));
			groupBox1.Controls.Add(lblResistor1);
			groupBox1.Controls.Add(tbResistor1);
			groupBox1.Name = StringDecoder.Decode(-1647554111);
			groupBox1.TabStop = false;
			resources.ApplyResources(lblResistor1, StringDecoder.Decode(-1647554062));
			lblResistor1.Name = StringDecoder.Decode(-1647554062);
			tbResistor1.BackColor = System.Drawing.Color.White;
			tbResistor1.BackColorOk = System.Drawing.Color.White;
			tbResistor1.BackColorWrong = System.Drawing.Color.OrangeRed;
			resources.ApplyResources(tbResistor1, StringDecoder.Decode(-1647554065));
			tbResistor1.Name = StringDecoder.Decode(-1647554065);
			tbResistor1.RegexCheck = StringDecoder.Decode(-1647554152);
			tbResistor1.KeyUp += new KeyEventHandler(tbIn_KeyUp);
			resources.ApplyResources(groupBox3, StringDecoder.Decode(-1647554172));
			groupBox3.Controls.Add(lblResistor3);
			groupBox3.Controls.Add(tbResistor3);
			groupBox3.Name = StringDecoder.Decode(-1647554172);
			groupBox3.TabStop = false;
			resources.ApplyResources(lblResistor3, StringDecoder.Decode(-1647554127));
			lblResistor3.Name = StringDecoder.Decode(-1647554127);
			tbResistor3.BackColor = System.Drawing.Color.White;
			tbResistor3.BackColorOk = System.Drawing.Color.White;
			tbResistor3.BackColorWrong = System.Drawing.Color.OrangeRed;
			resources.ApplyResources(tbResistor3, StringDecoder.Decode(-1647554142));
			tbResistor3.Name = StringDecoder.Decode(-1647554142);
			tbResistor3.RegexCheck = StringDecoder.Decode(-1647554152);
			tbResistor3.KeyUp += new KeyEventHandler(tbIn_KeyUp);
			resources.ApplyResources(groupBox4, StringDecoder.Decode(-1647554209));
			groupBox4.Controls.Add(cbIdent2);
			groupBox4.Controls.Add(lblResistor4);
			groupBox4.Controls.Add(tbResistor4);
			groupBox4.Name = StringDecoder.Decode(-1647554209);
			groupBox4.TabStop = false;
			resources.ApplyResources(cbIdent2, StringDecoder.Decode(-1647554232));
			cbIdent2.Name = StringDecoder.Decode(-1647554232);
			cbIdent2.UseVisualStyleBackColor = true;
			cbIdent2.CheckedChanged += new EventHandler(cb4_CheckedChanged);
			resources.ApplyResources(lblResistor4, StringDecoder.Decode(-1647554177));
			lblResistor4.Name = StringDecoder.Decode(-1647554177);
			tbResistor4.BackColor = System.Drawing.Color.White;
			tbResistor4.BackColorOk = System.Drawing.Color.White;
			tbResistor4.BackColorWrong = System.Drawing.Color.OrangeRed;
			resources.ApplyResources(tbResistor4, StringDecoder.Decode(-1647554197));
			tbResistor4.Name = StringDecoder.Decode(-1647554197);
			tbResistor4.RegexCheck = StringDecoder.Decode(-1647554152);
			tbResistor4.KeyUp += new KeyEventHandler(tbIn_KeyUp);
			resources.ApplyResources(groupBox7, StringDecoder.Decode(-1647554204));
			groupBox7.Controls.Add(cbIdent4);
			groupBox7.Controls.Add(lblResistor5);
			groupBox7.Controls.Add(tbResistor5);
			groupBox7.Name = StringDecoder.Decode(-1647554204);
			groupBox7.TabStop = false;
			resources.ApplyResources(cbIdent4, StringDecoder.Decode(-1647554287));
			cbIdent4.Name = StringDecoder.Decode(-1647554287);
			cbIdent4.UseVisualStyleBackColor = true;
			cbIdent4.CheckedChanged += new EventHandler(cb5_CheckedChanged);
			resources.ApplyResources(lblResistor5, StringDecoder.Decode(-1647554300));
			lblResistor5.Name = StringDecoder.Decode(-1647554300);
			tbResistor5.BackColor = System.Drawing.Color.White;
			tbResistor5.BackColorOk = System.Drawing.Color.White;
			tbResistor5.BackColorWrong = System.Drawing.Color.OrangeRed;
			resources.ApplyResources(tbResistor5, StringDecoder.Decode(-1647554256));
			tbResistor5.Name = StringDecoder.Decode(-1647554256);
			tbResistor5.RegexCheck = StringDecoder.Decode(-1647554152);
			tbResistor5.KeyUp += new KeyEventHandler(tbIn_KeyUp);
			resources.ApplyResources(groupBox2, StringDecoder.Decode(-1647554259));
			groupBox2.Controls.Add(tbVoltage1);
			groupBox2.Controls.Add(lblVoltage1);
			groupBox2.Name = StringDecoder.Decode(-1647554259);
			groupBox2.TabStop = false;
			tbVoltage1.BackColor = System.Drawing.Color.White;
			tbVoltage1.BackColorOk = System.Drawing.Color.White;
			tbVoltage1.BackColorWrong = System.Drawing.Color.OrangeRed;
			resources.ApplyResources(tbVoltage1, StringDecoder.Decode(-1647553826));
			tbVoltage1.Name = StringDecoder.Decode(-1647553826);
			tbVoltage1.RegexCheck = StringDecoder.Decode(-1647554514);
			tbVoltage1.KeyUp += new KeyEventHandler(tbIn_KeyUp);
			resources.ApplyResources(lblVoltage1, StringDecoder.Decode(-1647553845));
			lblVoltage1.Name = StringDecoder.Decode(-1647553845);
			resources.ApplyResources(groupBox5, StringDecoder.Decode(-1647553852));
			groupBox5.Controls.Add(rbVoltage1);
			groupBox5.Controls.Add(rbVoltage2);
			groupBox5.Name = StringDecoder.Decode(-1647553852);
			groupBox5.TabStop = false;
			resources.ApplyResources(rbVoltage1, StringDecoder.Decode(-1647553814));
			rbVoltage1.Name = StringDecoder.Decode(-1647553814);
			rbVoltage1.TabStop = true;
			rbVoltage1.UseVisualStyleBackColor = true;
			rbVoltage1.CheckedChanged += new EventHandler(rbVoltage1_CheckedChanged);
			resources.ApplyResources(rbVoltage2, StringDecoder.Decode(-1647553817));
			rbVoltage2.Name = StringDecoder.Decode(-1647553817);
			rbVoltage2.TabStop = true;
			rbVoltage2.UseVisualStyleBackColor = true;
			rbVoltage2.CheckedChanged += new EventHandler(rbVoltage2_CheckedChanged);
			resources.ApplyResources(pbInfo, StringDecoder.Decode(-1647553904));
			tableLayoutPanel2.SetColumnSpan(pbInfo, 3);
			pbInfo.Image = ImageResources.InfoImage();
			pbInfo.Name = StringDecoder.Decode(-1647553904);
			tableLayoutPanel2.SetRowSpan(pbInfo, 2);
			pbInfo.TabStop = false;
			resources.ApplyResources(btCalculate, StringDecoder.Decode(-1647553863));
			btCalculate.Name = StringDecoder.Decode(-1647553863);
			btCalculate.UseVisualStyleBackColor = true;
			btCalculate.Click += new EventHandler(btCalculate_Click);
			resources.ApplyResources(this, StringDecoder.Decode(-1647553887));
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(tableLayoutPanel2);
			SetName(StringDecoder.Decode(-1647553955));
			Load += new EventHandler(Plugin_VoltageDividerBackwards_Load);
			tableLayoutPanel2.ResumeLayout(false);
			groupBox6.ResumeLayout(false);
			groupBox6.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			groupBox7.ResumeLayout(false);
			groupBox7.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox5.ResumeLayout(false);
			groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(pbInfo)).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// Checking cbIdent2 greys out the first leg's parallel resistor box and its label.
		/// btCalculate_Click reads the same Checked flag to leave R4 out of that leg.
		/// </summary>
		void cb4_CheckedChanged(object sender, EventArgs e)
		{
			if (cbIdent2.Checked)
			{
				tbResistor4.Enabled = false;
				lblResistor4.Enabled = false;
			}
			else
			{
				tbResistor4.Enabled = true;
				lblResistor4.Enabled = true;
			}
		}

		/// <summary>
		/// The second leg's counterpart: cbIdent4 controls tbResistor5 and its label, and the
		/// calculation reads the same flag.
		/// </summary>
		void cb5_CheckedChanged(object sender, EventArgs e)
		{
			if (cbIdent4.Checked)
			{
				tbResistor5.Enabled = false;
				lblResistor5.Enabled = false;
			}
			else
			{
				tbResistor5.Enabled = true;
				lblResistor5.Enabled = true;
			}
		}

		/// <summary>
		/// Normalises every input box in place and returns false if any value failed to parse. A
		/// failed field is reset to its default (12, 3.3 or 1000) after an error box, so the boxes
		/// always hold parseable text when this returns.
		/// </summary>
		bool CheckInputs()
		{
			// Each failed parse clears this flag, but parsing of the later fields carries on, so
			// one call can show several error boxes.
			bool ret = true;
			// Dots become commas; the voltages below are read with StaticF.ToDouble, so "4.7" and
			// "4,7" read the same in any culture.
			tbVoltage2.Text = tbVoltage2.Text.Replace('.', ',');

			tbResistor1.Text = tbResistor1.Text.Replace('.', ',');
			tbVoltage1.Text = tbVoltage1.Text.Replace('.', ',');
			tbResistor3.Text = tbResistor3.Text.Replace('.', ',');
			tbResistor4.Text = tbResistor4.Text.Replace('.', ',');
			tbResistor5.Text = tbResistor5.Text.Replace('.', ',');

			double u1;
			try
			{
				u1 = StaticF.ToDouble(tbVoltage1.Text);
			}
			catch
			{
				u1 = 12;
				MessageBox.Show(String.Format(MessageResources.UnableToParseValue(), StringDecoder.Decode(-1647553938)), MessageResources.ErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ret = false;
			}

			double u2;
			try
			{
				u2 = StaticF.ToDouble(tbVoltage2.Text);
			}
			catch
			{
				u2 = 3.3;
				MessageBox.Show(String.Format(MessageResources.UnableToParseValue(), StringDecoder.Decode(-1647553945)), MessageResources.ErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ret = false;
			}

			double r1;
			try
			{
				r1 = StaticF.ResistorConvert(tbResistor1.Text);
			}
			catch
			{
				r1 = 1000;
				MessageBox.Show(String.Format(MessageResources.UnableToParseValue(), StringDecoder.Decode(-1647554020)), MessageResources.ErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ret = false;
			}
			// R4 and R5 are parsed and rewritten even when their boxes are disabled, so bad text
			// in a greyed-out box still raises an error and makes the result false.
			double r4;
			try
			{
				r4 = StaticF.ResistorConvert(tbResistor4.Text);
			}
			catch
			{
				r4 = 1000;
				MessageBox.Show(String.Format(MessageResources.UnableToParseValue(), StringDecoder.Decode(-1647554027)), MessageResources.ErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ret = false;
			}
			double r3;
			try
			{
				r3 = StaticF.ResistorConvert(tbResistor3.Text);
			}
			catch
			{
				r3 = 1000;
				MessageBox.Show(String.Format(MessageResources.UnableToParseValue(), StringDecoder.Decode(-1647554046)), MessageResources.ErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ret = false;
			}
			double r5;
			try
			{
				r5 = StaticF.ResistorConvert(tbResistor5.Text);
			}
			catch
			{
				r5 = 1000;
				MessageBox.Show(String.Format(MessageResources.UnableToParseValue(), StringDecoder.Decode(-1647553989)), MessageResources.ErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
				ret = false;
			}

			// Parsed values, or the defaults, are written back through one shared format string,
			// so the next parse reads this formatted text.
			tbVoltage1.Text = u1.ToString(StringDecoder.Decode(-1647554000));

			tbVoltage2.Text = u2.ToString(StringDecoder.Decode(-1647554000));

			// Written back in the host's resistor format so that the ResistorConvert(string) calls
			// in btCalculate_Click read the same values again.
			tbResistor1.Text = StaticF.ResistorConvert(r1, unitResistor);
			tbResistor4.Text = StaticF.ResistorConvert(r4, unitResistor);
			tbResistor3.Text = StaticF.ResistorConvert(r3, unitResistor);
			tbResistor5.Text = StaticF.ResistorConvert(r5, unitResistor);
			return ret;
		}

		/// <summary>
		/// Shared by all six input boxes. On Return, CheckInputs runs here and then again inside
		/// btCalculate_Click, and the second pass reads text that is already normalised.
		/// </summary>
		void tbIn_KeyUp(object sender, KeyEventArgs e)
		{
			// The calculation runs only when Return is pressed and every field parsed. Otherwise
			// the reset defaults stay visible for the user to correct.
			if (e.KeyCode == Keys.Return && CheckInputs())
				btCalculate_Click(sender, new EventArgs());
		}

		/// <summary>
		/// Computes the unknown voltage. The parsing result is ignored here, so a bad field has
		/// already been reset to its default and the calculation goes on with that value.
		/// </summary>
		void btCalculate_Click(object sender, EventArgs e)
		{
			// Runs before any read below, so every Parse call here sees text that CheckInputs has
			// already parsed and rewritten.
			CheckInputs();

			// Effective resistance of each leg: the main resistor alone, or the main resistor in
			// parallel with its second resistor.
			double rLeg1, rLeg2;

			// An unchecked box means the parallel resistor is used. Effective leg resistance is
			// R1*R4/(R1+R4); for example, 1000 and 1000 give 500.
			if (!cbIdent2.Checked)
			{
				double rMain = StaticF.ResistorConvert(tbResistor1.Text);
				double rParallel = StaticF.ResistorConvert(tbResistor4.Text);
				rLeg1 = rMain * rParallel / (rMain + rParallel);
			}
			else
				rLeg1 = StaticF.ResistorConvert(tbResistor1.Text);

			// The second leg repeats the first with tbResistor3, tbResistor5 and cbIdent4. For
			// example, 1000 in parallel with 1000 gives 500, and against a first leg of 1000 an
			// input of 12 in supply mode yields 12*500/1500 = 4.
			if (!cbIdent4.Checked)
			{
				double rMain = StaticF.ResistorConvert(tbResistor3.Text);
				double rParallel = StaticF.ResistorConvert(tbResistor5.Text);
				rLeg2 = rMain * rParallel / (rMain + rParallel);
			}
			else
				rLeg2 = StaticF.ResistorConvert(tbResistor3.Text);

			// With rbVoltage1 checked, the second voltage is the input, because
			// rbVoltage1_CheckedChanged enables its group, and the first voltage is the result.
			if (rbVoltage1.Checked)
			{
				double u2 = StaticF.ToDouble(tbVoltage2.Text);
				// Output mode solves backwards for the supply: U1 = (Ra+Rb)*U2/Rb. For example,
				// legs of 1000 and 1000 with U2 = 3 give U1 = 6.
				double u1 = (rLeg1 + rLeg2) * u2 / rLeg2;

				// Only the first voltage box is overwritten, and the second keeps the text
				// CheckInputs wrote.
				tbVoltage1.Text = u1.ToString(StringDecoder.Decode(-1647554000));
			}
			else if (rbVoltage2.Checked)
			{
				double u1 = StaticF.ToDouble(tbVoltage1.Text);
				// Supply mode gives U2 = U1*Rb/(Ra+Rb). For example, U1 = 12 with equal legs gives
				// 6.
				double u2 = (rLeg2 / (rLeg1 + rLeg2)) * u1;

				// Only the second voltage box changes, so the first keeps the user's input in its
				// formatted form.
				tbVoltage2.Text = u2.ToString(StringDecoder.Decode(-1647554000));
			}
			else {
				// Reached when neither radio button is checked. Nothing is computed, and both
				// voltage boxes keep the text CheckInputs wrote.
				MessageBox.Show(StringDecoder.Decode(-1647554007), MessageResources.ErrorCaption(), MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Only the selected known-voltage group stays editable; the computed one is locked.
		/// </summary>
		void rbVoltage2_CheckedChanged(object sender, EventArgs e)
		{
			// groupBox2 holds tbVoltage1, so checking rbVoltage2 makes the first voltage the
			// editable input.
			if (rbVoltage2.Checked)
				groupBox2.Enabled = true;
			else
				groupBox2.Enabled = false;
		}

		/// <summary>
		/// groupBox6 holds tbVoltage2, so checking rbVoltage1 makes the second voltage editable
		/// while the first is computed.
		/// </summary>
		void rbVoltage1_CheckedChanged(object sender, EventArgs e)
		{
			if (rbVoltage1.Checked)
				groupBox6.Enabled = true;
			else
				groupBox6.Enabled = false;
		}

		/// <summary>
		/// Takes the resistor display format from the host before any resistor text is written,
		/// because every ResistorConvert(double, string) call below depends on unitResistor. If the
		/// host gives no string, the field keeps its initial value and the problem is only logged.
		/// </summary>
		void Plugin_VoltageDividerBackwards_Load(object sender, EventArgs e)
		{
            // Without an attached handler the host cannot be asked, so unitResistor keeps its
            // initial value.
            if (getObjectEvent != null)
            {
                // A result that is not a string, including null, only produces a log entry and
                // leaves the format unchanged.
                object retObj = getObjectEvent(ObjectEnum.NumberFormat);
                if (retObj is string)
                    unitResistor = retObj as string;
                else
                    logger.Error(StringDecoder.Decode(-1647553586));
            }
            else
            {
                logger.Error(StringDecoder.Decode(-1647553640));
            }
			// The Enabled flags are set directly because setting Checked raises CheckedChanged
			// only when the value changes, so the handlers alone might not produce this state.
			groupBox2.Enabled = true;
			// Defaults to supply mode: the supply box is enabled and the output box is disabled.
			rbVoltage2.Checked = true;
			groupBox6.Enabled = false;
			rbVoltage1.Checked = false;
			// The resistor boxes are filled only after unitResistor has been settled above, so the
			// defaults appear in the host's format.
			tbResistor1.Text = StaticF.ResistorConvert(1000, unitResistor);
			tbResistor3.Text = StaticF.ResistorConvert(1000, unitResistor);
			tbResistor4.Text = StaticF.ResistorConvert(1000, unitResistor);
			tbResistor5.Text = StaticF.ResistorConvert(1000, unitResistor);
			// 12 and 3 are integers formatted with the same format string used for computed
			// voltages.
			tbVoltage1.Text = 12.ToString(StringDecoder.Decode(-1647554000));
			tbVoltage2.Text = 3.ToString(StringDecoder.Decode(-1647554000));
			// Both parallel resistors start excluded, which disables their boxes through the
			// CheckedChanged handlers.
			cbIdent2.Checked = true;
			// cbIdent4 is set after the resistor text, so the disabled tbResistor5 still shows
			// 1000 and is used again as soon as the box is unchecked.
			cbIdent4.Checked = true;
		}

		#endregion
	}
}
