using System;
using System.Collections.Generic;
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

        public VoltageDividerTests()
        {
            hosted = new HostedPanel(new Plugin_VoltageDivider.Plugin_VoltageDivider(), 20);
            hosted.Page.Plugin.UpdateStatus += statuses.Add;
        }

        public void Dispose() { hosted.Dispose(); }

        private T Get<T>(string name) { return hosted.Field<T>(name); }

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
                double r1 = StaticF.ResistorConvert(item.SubItems[3].Text);
                double r3 = StaticF.ResistorConvert(item.SubItems[7].Text);
                double uout = 12 * r3 / (r1 + r3);
                Assert.InRange(uout, 3.3 * 0.99, 3.3 * 1.01);
                Assert.Equal(uout, StaticF.ToDouble(item.SubItems[0].Text), 6);
            }
            // The status texts stay hidden: the count is raised through an empty format.
            Assert.Equal("", statuses[statuses.Count - 1]);
        }

        [Fact]
        public void SearchStopsAtTheLogLimit()
        {
            Set("12", "6", "50");
            Get<RadioButton>("rbtnR4Search").Checked = true;
            Search();
            Assert.Equal(20, hosted.Page.Results.Items.Count);
        }

        [Fact]
        public void InvalidInputStartsNoSearch()
        {
            Set("12x", "3.3", "1");
            Get<Button>("btnStart").PerformClick();
            Assert.NotEmpty(hosted.TakeMessages());
            Assert.False(Get<bool>("isRunning"));
            Assert.Equal("12", Get<TextBox>("txtUerr").Text);

            Set("3.3", "12", "1");
            Get<Button>("btnStart").PerformClick();
            Assert.Single(hosted.TakeMessages());
            Assert.False(Get<bool>("isRunning"));
            Assert.Empty(hosted.Page.Results.Items);
        }

        [Fact]
        public void SecondStartCancels()
        {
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
            Assert.Contains(row.SubItems[0].Text.PadLeft(9) + row.SubItems[1].Text.PadLeft(15) + row.SubItems[3].Text.PadLeft(7), Clipboard.GetText());

            List<string> printed = hosted.Page.Plugin.GetItemsPrintFormated(new List<ListViewItem> { row });
            Assert.Equal("123.31", printed[1]);
            Assert.StartsWith(row.SubItems[0].Text.PadLeft(9), printed[6]);

            hosted.Page.Plugin.SetSelectedItem(row);
            Assert.Equal(row.SubItems[3].Text, Get<TextBox>("txtR1Constant").Text);
            Assert.Equal(row.SubItems[7].Text, Get<TextBox>("txtR3Constant").Text);
        }

        [Fact]
        public void TypedValuesComeBack()
        {
            Set("24", "5", "2");
            Get<TextBox>("txtR34Max").Text = "470k";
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
