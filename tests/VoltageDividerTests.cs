/*
 * Drives the voltage divider plugin through a HostedPanel wrapper: each test gets a fresh panel,
 * fills its private controls by field name, starts a search with the start button and then checks
 * the result rows, messages, clipboard, print lines or stored input. Set fixes a search over R1
 * and R3 only, from the E12 series between 1k and 1M, so every row is a two-resistor divider
 * unless a test also turns on R2 or R4. Status texts the plugin raises are gathered so a test can
 * check the last one, and Dispose releases the panel after each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PointlessResistanceInterface;
using PR_Function;
using Xunit;

namespace PointlessResistance.Tests
{
    public class VoltageDividerTests : IDisposable
    {
        private readonly HostedPanel hosted;
        private readonly List<string> statuses = new List<string>();

        /// <summary>
        /// xUnit builds a new instance for every test, so each test starts with its own panel and
        /// an empty status list.
        /// </summary>
        public VoltageDividerTests()
        {
            // The 20 matches the row counts the tests expect: at most 20 rows here, and exactly 20
            // when many combinations fit.
            hosted = new HostedPanel(new Plugin_VoltageDivider.Plugin_VoltageDivider(), 20);
            hosted.Page.Plugin.UpdateStatus += statuses.Add;
        }

        public void Dispose() { hosted.Dispose(); }

        private T Get<T>(string name) { return hosted.Field<T>(name); }

        /// <summary>
        /// Each argument is typed as text, so it goes through the plugin's own parsing; uin is the
        /// input voltage, uout the target and diff the allowed deviation in percent.
        /// </summary>
        private void Set(string uin, string uout, string diff)
        {
            Get<TextBox>("txtUerr").Text = uin;
            Get<TextBox>("txtUout").Text = uout;
            Get<TextBox>("txtDiff").Text = diff;
            Get<TextBox>("txtR12Min").Text = "1k";
            Get<TextBox>("txtR12Max").Text = "1M";
            Get<TextBox>("txtR34Min").Text = "1k";
            Get<TextBox>("txtR34Max").Text = "1M";
            foreach (string series in new[] { "chbE6", "chbE24", "chbE48", "chbE96" })
                Get<CheckBox>(series).Checked = false;
            Get<CheckBox>("chbE12").Checked = true;
            Get<RadioButton>("rbtnR1Search").Checked = true;
            Get<RadioButton>("RadioNotUsedR2").Checked = true;
            Get<RadioButton>("rbtnR3Search").Checked = true;
            Get<RadioButton>("rbtnR4NotUse").Checked = true;
        }

        private void Search()
        {
            // isRunning is the private flag that other tests read as true while a search is still
            // running.
            hosted.Search(Get<Button>("btnStart"), "isRunning");
        }

        [Fact]
        public void SearchListsDividersInsideTheWindow()
        {
            Set("12", "3.3", "1");
            Search();
            ListView results = hosted.Page.Results;
            Assert.NotEmpty(results.Items);
            Assert.True(results.Items.Count <= 20);
            foreach (ListViewItem item in results.Items)
            {
                // Sub-item 3 holds R1 and sub-item 7 holds R3, for example 47k and 18k, which give
                // 12·18/65 ≈ 3.323 V, 0.7 % above 3.3 and so inside the 1 % window.
                double r1 = StaticF.ResistorConvert(item.SubItems[3].Text);
                double r3 = StaticF.ResistorConvert(item.SubItems[7].Text);
                double uout = 12 * r3 / (r1 + r3);
                Assert.InRange(uout, 3.3 * 0.99, 3.3 * 1.01);
                // The first column must equal the computed output to six decimal places.
                Assert.Equal(uout, StaticF.ToDouble(item.SubItems[0].Text), 6);
                // The range takes R1 and R3 alone (R2 and R4 unused) at their 10 % tolerance:
                // lowest, then highest output, joined by a hidden separator.
                double low = (-10.0 / 100 + 1) * r3, high = (10.0 / 100 + 1) * r3;
                // The range text is rebuilt with the plugin's own private number format, so both
                // sides format the numbers the same way.
                string format = Get<string>("numberFormat");
                Assert.Equal(StaticF.ToString(low * 12 / (low + (10.0 / 100 + 1) * r1), "", format)
                    + StaticF.ToString(high * 12 / (high + (-10.0 / 100 + 1) * r1), "", format), item.SubItems[2].Text);
            }
            // The status texts stay hidden: the count is raised through an empty format.
            Assert.Equal("", statuses[statuses.Count - 1]);
        }

        [Fact]
        public void SearchStopsAtTheLogLimit()
        {
            // A 50 % window with R4 also searched matches far more than 20 combinations, so the
            // row count shows the cap.
            Set("12", "6", "50");
            Get<RadioButton>("rbtnR4Search").Checked = true;
            Search();
            Assert.Equal(20, hosted.Page.Results.Items.Count);
        }

        [Fact]
        public void OverlappingWindowsLoseNoPair()
        {
            // 6 V from 12 V at 15 %: R1/R3 from 0.74 to 1.35, so each value pairs with itself and
            // both neighbours, and the R3 hits of one R1 overlap those of the next.
            Set("12", "6", "15");
            // Limiting both ranges to 10k..33k leaves the seven E12 values listed below.
            Get<TextBox>("txtR12Min").Text = Get<TextBox>("txtR34Min").Text = "10k";
            Get<TextBox>("txtR12Max").Text = Get<TextBox>("txtR34Max").Text = "33k";
            Search();
            double[] e12 = { 10e3, 12e3, 15e3, 18e3, 22e3, 27e3, 33e3 };
            // 6/12 ± 15 % gives a ratio window of 0.425 to 0.575 for R3/(R1+R3); both lists are
            // sorted before comparing, so row order does not matter, but any missing or repeated
            // pair fails the test.
            IEnumerable<string> expected = from r1 in e12 from r3 in e12
                                           where r3 / (r1 + r3) > 0.425 && r3 / (r1 + r3) < 0.575
                                           select r1 + "/" + r3;
            Assert.Equal(expected.OrderBy(pair => pair), hosted.Page.Results.Items.Cast<ListViewItem>()
                .Select(row => StaticF.ResistorConvert(row.SubItems[3].Text) + "/" + StaticF.ResistorConvert(row.SubItems[7].Text)).OrderBy(pair => pair));
        }

        [Fact]
        public void InvalidInputStartsNoSearch()
        {
            // The stray "x" makes the input invalid: at least one message comes up, no search
            // starts and the field is reset to "12".
            Set("12x", "3.3", "1");
            Get<Button>("btnStart").PerformClick();
            Assert.NotEmpty(hosted.TakeMessages());
            Assert.False(Get<bool>("isRunning"));
            Assert.Equal("12", Get<TextBox>("txtUerr").Text);

            // An output above the input gives exactly one message and leaves the result list
            // empty.
            Set("3.3", "12", "1");
            Get<Button>("btnStart").PerformClick();
            Assert.Single(hosted.TakeMessages());
            Assert.False(Get<bool>("isRunning"));
            Assert.Empty(hosted.Page.Results.Items);
        }

        [Fact]
        public void SecondStartCancels()
        {
            // A 0.001 % window, 1 Ω minimums, every series and all four resistors searched make
            // the search long enough to still be running at the second click.
            Set("12", "3.3", "0.001");
            Get<TextBox>("txtR12Min").Text = "1";
            Get<TextBox>("txtR34Min").Text = "1";
            foreach (string series in new[] { "chbE6", "chbE24", "chbE48", "chbE96" })
                Get<CheckBox>(series).Checked = true;
            Get<RadioButton>("rbtnR2Search").Checked = true;
            Get<RadioButton>("rbtnR4Search").Checked = true;
            Button start = Get<Button>("btnStart");
            start.PerformClick();
            Assert.True(Get<bool>("isRunning"));
            start.PerformClick();
            // Enter in a field before the cancelled search has ended starts no second search.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<TextBox>("txtUout"), new object[] { new KeyEventArgs(Keys.Return) });
            Assert.False(Get<bool>("isRunning"));
            // The start button must become enabled again once the cancelled run has wound down.
            Assert.True(HostedPanel.Pump(() => start.Enabled));
            Assert.Equal("canceled", Get<object>("calculationState").ToString());
            Assert.Empty(hosted.Page.Results.Items);
        }

        [Fact]
        public void CopyPrintAndSelectUseTheRows()
        {
            Set("12", "3.3", "1");
            Search();
            ListViewItem row = hosted.Page.Results.Items[0];
            row.Selected = true;

            hosted.Page.Copy.PerformClick();
            // The copied text holds the row's output, the column after it and R1, right-aligned to
            // 9, 15 and 7 characters.
            Assert.Contains(row.SubItems[0].Text.PadLeft(9) + row.SubItems[1].Text.PadLeft(15) + row.SubItems[3].Text.PadLeft(7), Clipboard.GetText());

            List<string> printed = hosted.Page.Plugin.GetItemsPrintFormated(new List<ListViewItem> { row });
            Assert.Equal("123.31", printed[1]);
            Assert.StartsWith(row.SubItems[0].Text.PadLeft(9), printed[6]);

            // Choosing a row copies its R1 and R3 into the constant fields.
            hosted.Page.Plugin.SetSelectedItem(row);
            Assert.Equal(row.SubItems[3].Text, Get<TextBox>("txtR1Constant").Text);
            Assert.Equal(row.SubItems[7].Text, Get<TextBox>("txtR3Constant").Text);
        }

        [Fact]
        public void TypedValuesComeBack()
        {
            Set("24", "5", "2");
            Get<TextBox>("txtR34Max").Text = "470k";
            // Values typed into the first panel must come back in a new panel after the first one
            // is disposed.
            hosted.Dispose();
            using (HostedPanel again = new HostedPanel(new Plugin_VoltageDivider.Plugin_VoltageDivider()))
            {
                Assert.Equal("24", again.Field<TextBox>("txtUerr").Text);
                Assert.Equal("5", again.Field<TextBox>("txtUout").Text);
                Assert.Equal("470k", again.Field<TextBox>("txtR34Max").Text);
            }
        }
    }
}
