/*
 * Drives the switching-regulator plugin panel through HostedPanel. It fills text boxes, check
 * boxes and radio buttons by control name, starts the search and reads the result ListView. Set
 * selects E12 only, searches R1 and R3 with R2 and R4 unused, and chooses feedback to ground; each
 * test then changes only what it needs. Rows carry Vout in sub-item 0, its range in 2, R1 in 3 and
 * R3 in 7. The tests recompute Vout from those texts as Vref × (1 + R1/R3), or Vref × (1 + R3/R1)
 * when feedback goes to Vout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PR_Function;
using Xunit;

namespace PointlessResistance.Tests
{
    public class SwitchingRegulatorTests : IDisposable
    {
        private readonly HostedPanel hosted;

        public SwitchingRegulatorTests()
        {
            // The 50 passed here matches the row count and the status text that
            // StatusSaysMoreThanAtTheLimit expects.
            hosted = new HostedPanel(new Plugin_SwitchingRegulator.Plugin_SwitchingRegulator(), 50);
        }

        public void Dispose() { hosted.Dispose(); }

        private T Get<T>(string name) where T : Control
        {
            // Find also searches nested controls. Indexing [0] throws when the name is missing, so
            // a renamed control fails the test at once.
            return (T)hosted.Page.Panel.Controls.Find(name, true)[0];
        }

        private void Set(string vref, string vout, string diff, string r12Min, string r12Max, string r34Min, string r34Max)
        {
            Get<TextBox>("textBoxVref").Text = vref;
            Get<TextBox>("textBoxVout").Text = vout;
            Get<TextBox>("textBoxDiff").Text = diff;
            Get<TextBox>("textBoxR1MinimaleGesamtR").Text = r12Min;
            Get<TextBox>("textBoxR1MaximaleGesamtR").Text = r12Max;
            Get<TextBox>("textBoxR3MinimaleGesamtR").Text = r34Min;
            Get<TextBox>("textBoxR3MaximaleGesamtR").Text = r34Max;
            foreach (string series in new[] { "E6", "E24", "E48", "E96" })
                Get<CheckBox>("checkBox" + series + "Restore").Checked = false;
            // Only E12 stays checked, which keeps searches small. It also lets
            // OverlappingWindowsLoseNoPair list the expected pairs from the E12 decade alone.
            Get<CheckBox>("checkBoxE12Restore").Checked = true;
            Get<RadioButton>("rbtnR1Search").Checked = true;
            Get<RadioButton>("rbtnR2NotUse").Checked = true;
            Get<RadioButton>("rbtnR3Search").Checked = true;
            Get<RadioButton>("rbtnR4NotUse").Checked = true;
            FbToGnd(true);
        }

        private void FbToGnd(bool toGnd)
        {
            ContextMenuStrip menu = hosted.Page.Panel.ContextMenuStrip;
            // Item 0 of the panel's context menu selects feedback to GND and item 1 selects
            // feedback to Vout. PerformClick runs the same handler as a user's click.
            menu.Items[toGnd ? 0 : 1].PerformClick();
        }

        private void Search()
        {
            // The panel's threadRunning field is true while a search runs, as SecondClickCancels
            // checks. Its name is passed to HostedPanel.Search together with the button.
            hosted.Search(Get<Button>("cmdCompute"), "threadRunning");
        }

        private static double Volts(ListViewItem item)
        {
            return StaticF.ToDouble(item.SubItems[0].Text.Replace(" V", ""));
        }

        [Fact]
        public void SearchListsRowsWithinTheTolerance()
        {
            Set("1.25", "5", "1", "1k", "1M", "1k", "1M");
            Search();
            ListView results = hosted.Page.Results;
            Assert.True(results.Items.Count > 0);
            foreach (ListViewItem item in results.Items)
            {
                Assert.InRange(Volts(item), 5 * 0.99, 5 * 1.01);
                double r12 = StaticF.ResistorConvert(item.SubItems[3].Text);
                double r34 = StaticF.ResistorConvert(item.SubItems[7].Text);
                // The listed Vout must match the nominal formula to three decimals, computed from
                // the resistor texts shown in the same row.
                Assert.Equal(Volts(item), 1.25 * (1 + r12 / r34), 3);
                // The range takes R1 and R3 alone (R2 and R4 unused) at their 10 % tolerance.
                string[] range = item.SubItems[2].Text.Split(new[] { "   " }, StringSplitOptions.None);
                // The lower bound takes R1 at -10 % and R3 at +10 %, the smallest ratio; the upper
                // bound reverses both. For a ratio of 3 that gives 1.25 × (1 + 0.9 × 3 / 1.1) ≈
                // 4.318 V and 1.25 × (1 + 1.1 × 3 / 0.9) ≈ 5.833 V.
                Assert.Equal(1.25 * (1 + 0.9 * r12 / (1.1 * r34)), StaticF.ToDouble(range[0].Replace(" V", "")), 3);
                Assert.Equal(1.25 * (1 + 1.1 * r12 / (0.9 * r34)), StaticF.ToDouble(range[1].Replace(" V", "")), 3);
            }
            Assert.Equal(string.Format("{0} results found.", results.Items.Count), hosted.Page.Status.Text);
            // Columns 5 and 9 are collapsed to width 0 while R2 and R4 are unused.
            // UsedR2AndR4ShowTheirColumns sees column 5 widen to 70 once they are searched.
            Assert.Equal(0, results.Columns[5].Width);
            Assert.Equal(0, results.Columns[9].Width);
        }

        [Fact]
        public void FeedbackToVoutSwapsTheGainFormula()
        {
            Set("0.8", "1.8", "1", "10k", "100k", "10k", "100k");
            Get<CheckBox>("checkBoxE12Restore").Checked = false;
            Get<CheckBox>("checkBoxE24Restore").Checked = true;
            Search();
            // Pairs are recorded as R3/R1. That way, after switching to Vout, they line up with
            // R1/R3 of the new rows.
            List<string> toGnd = hosted.Page.Results.Items.Cast<ListViewItem>().Select(row => row.SubItems[7].Text + "/" + row.SubItems[3].Text).ToList();

            FbToGnd(false);
            Search();
            List<ListViewItem> toVout = hosted.Page.Results.Items.Cast<ListViewItem>().ToList();
            Assert.Equal(4, toVout.Count);
            foreach (ListViewItem row in toVout)
            {
                double r12 = StaticF.ResistorConvert(row.SubItems[3].Text);
                double r34 = StaticF.ResistorConvert(row.SubItems[7].Text);
                // Feedback to Vout inverts the ratio, so Vout = 0.8 × (1 + R3/R1).
                Assert.Equal(0.8 * (1 + r34 / r12), Volts(row), 3);
            }
            // The pairs are those found with FB to GND, R1 and R3 swapped.
            Assert.Equal(toGnd.OrderBy(pair => pair), toVout.Select(row => row.SubItems[3].Text + "/" + row.SubItems[7].Text).OrderBy(pair => pair));
        }

        [Fact]
        public void OverlappingWindowsLoseNoPair()
        {
            // 2 V from 1 V at 15 %: R1/R3 from 0.74 to 1.35, so each value pairs with itself and
            // both neighbours, and the R3 hits of one R1 overlap those of the next.
            Set("1", "2", "15", "10k", "100k", "10k", "100k");
            Search();
            // The E12 decade from 10k to 100k with both ends included, matching the 10k and 100k
            // bounds given to Set.
            double[] e12 = { 10e3, 12e3, 15e3, 18e3, 22e3, 27e3, 33e3, 39e3, 47e3, 56e3, 68e3, 82e3, 100e3 };
            // Expected pairs are every E12 combination whose gain 1 + R1/R3 lies between 2/1.15 ≈
            // 1.739 and 2/0.85 ≈ 2.353. Both sides are ordered, so the comparison does not depend
            // on row order.
            IEnumerable<string> expected = from r1 in e12 from r3 in e12
                                           where 1 + r1 / r3 >= 2 / 1.15 && 1 + r1 / r3 <= 2 / 0.85
                                           select r1 + "/" + r3;
            Assert.Equal(expected.OrderBy(pair => pair), hosted.Page.Results.Items.Cast<ListViewItem>()
                .Select(row => StaticF.ResistorConvert(row.SubItems[3].Text) + "/" + StaticF.ResistorConvert(row.SubItems[7].Text)).OrderBy(pair => pair));
        }

        [Fact]
        public void UsedR2AndR4ShowTheirColumns()
        {
            Set("1.25", "5", "1", "1k", "1M", "1k", "1M");
            Get<RadioButton>("rbtnR2Search").Checked = true;
            Get<RadioButton>("rbtnR4Search").Checked = true;
            Search();
            Assert.Equal(70, hosted.Page.Results.Columns[5].Width);
            ListViewItem row = hosted.Page.Results.Items[0];
            // Sub-items 6 and 10 hold the series label of R2 and R4, here the E12 that Set left
            // checked.
            Assert.Equal("Row 12", row.SubItems[6].Text);
            Assert.Equal("Row 12", row.SubItems[10].Text);
        }

        [Fact]
        public void StatusSaysMoreThanAtTheLimit()
        {
            // Bounds of 1 to 10M with a 50 % window match far more combinations than the limit.
            // The list therefore stops at 50 rows and the status switches to "More than".
            Set("1.25", "5", "50", "1", "10M", "1", "10M");
            Search();
            Assert.Equal(50, hosted.Page.Results.Items.Count);
            Assert.Equal("More than 50 results found.", hosted.Page.Status.Text);
        }

        [Fact]
        public void InvalidInputShowsItsMessageAndStartsNoSearch()
        {
            Set("x", "5", "1", "1k", "1M", "1k", "1M");
            // Validation runs as the text changes, so an unreadable Vref turns its box OrangeRed
            // before any click.
            Assert.Equal(System.Drawing.Color.OrangeRed, Get<TextBox>("textBoxVref").BackColor);
            Get<Button>("cmdCompute").PerformClick();
            // After the click the box is White again. Pump, with a condition that never holds,
            // gives queued UI work 300 ms before the messages are taken.
            Assert.Equal(System.Drawing.Color.White, Get<TextBox>("textBoxVref").BackColor);
            HostedPanel.Pump(() => false, 300);
            Assert.Contains("Invalid value for Vref.", hosted.TakeMessages());
            Assert.False(hosted.Field<bool>("threadRunning"));

            Set("6", "5", "1", "1k", "1M", "1k", "1M");
            Get<Button>("cmdCompute").PerformClick();
            HostedPanel.Pump(() => false, 300);
            // Vout below Vref and a Vref of zero each give exactly one message, and neither starts
            // a search.
            Assert.Equal(new List<string> { "Vout must not be below Vref." }, hosted.TakeMessages());

            Set("0", "5", "1", "1k", "1M", "1k", "1M");
            Get<Button>("cmdCompute").PerformClick();
            HostedPanel.Pump(() => false, 300);
            Assert.Equal(new List<string> { "Vref must be greater than 0." }, hosted.TakeMessages());
            Assert.False(hosted.Field<bool>("threadRunning"));
        }

        [Fact]
        public void SecondClickCancels()
        {
            // Wide bounds, all five series, and searching R2 and R4 make the search long enough
            // that the second click lands while it still runs.
            Set("1.25", "5", "1", "1", "10M", "1", "10M");
            foreach (string series in new[] { "E6", "E24", "E48", "E96" })
                Get<CheckBox>("checkBox" + series + "Restore").Checked = true;
            Get<RadioButton>("rbtnR2Search").Checked = true;
            Get<RadioButton>("rbtnR4Search").Checked = true;
            Button compute = Get<Button>("cmdCompute");
            compute.PerformClick();
            Assert.True(hosted.Field<bool>("threadRunning"));
            Assert.Equal("Cancel", compute.Text);
            compute.PerformClick();
            // Enter in a field before the cancelled search has ended starts no second search.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<TextBox>("textBoxVout"), new object[] { new KeyEventArgs(Keys.Return) });
            Assert.False(hosted.Field<bool>("threadRunning"));
            // Waits until the button is enabled again, which happens once the cancelled search has
            // ended.
            Assert.True(HostedPanel.Pump(() => compute.Enabled));
            Assert.Equal("Calculate", compute.Text);
            Assert.Empty(hosted.Page.Results.Items);
            Assert.Equal("No results: the search was cancelled or a setting is invalid.", hosted.Page.Status.Text);
        }

        [Fact]
        public void CopyPrintAndDoubleClickUseTheRows()
        {
            Set("1.25", "5", "1", "1k", "1M", "1k", "1M");
            Search();
            ListViewItem row = hosted.Page.Results.Items[0];
            row.Selected = true;

            hosted.Page.Copy.PerformClick();
            string copied = Clipboard.GetText();
            Assert.StartsWith("Switching regulator - Resistor combinations\r\n", copied);
            // The copied text starts with a title line, and R1 appears right-aligned to seven
            // characters.
            Assert.Contains(row.SubItems[3].Text.PadLeft(7), copied);

            List<string> printed = ((PointlessResistanceInterface.IPlugin)hosted.Page.Panel).GetItemsPrintFormated(new List<ListViewItem> { row });
            Assert.StartsWith("Switching regulator - Resistor combinations", printed[0]);
            Assert.Equal("Input voltage :5V;Reference voltage:1.25V; Tolerance:1%", printed[1]);
            // printed[6] is the first data line after the header lines; it holds Vout
            // right-aligned in nine characters after one leading character.
            Assert.Equal(row.SubItems[0].Text.PadLeft(9), printed[6].Substring(1, 9));

            ((PointlessResistanceInterface.IPlugin)hosted.Page.Panel).SetSelectedItem(row);
            Assert.Equal(row.SubItems[3].Text, Get<TextBox>("textBoxR1").Text);
            Assert.Equal(row.SubItems[7].Text, Get<TextBox>("textBoxR3").Text);
        }

        [Fact]
        public void TypedValuesComeBackWhenThePanelOpensAgain()
        {
            Set("1.8", "12", "2", "2k", "500k", "3k", "400k");
            // The first host is disposed before a second one opens. Values typed into the first
            // must reappear in the second, so they outlast the panel.
            hosted.Dispose();
            using (HostedPanel again = new HostedPanel(new Plugin_SwitchingRegulator.Plugin_SwitchingRegulator()))
            {
                Control panel = again.Page.Panel;
                Assert.Equal("1.8", panel.Controls.Find("textBoxVref", true)[0].Text);
                Assert.Equal("12", panel.Controls.Find("textBoxVout", true)[0].Text);
                Assert.Equal("400k", panel.Controls.Find("textBoxR3MaximaleGesamtR", true)[0].Text);
            }
        }
    }
}
