/*
 * Drives the backwards voltage-divider plugin by reaching its private controls through
 * HostedPanel.Field and clicking its calculate button. By default the output in tbVoltage2 is
 * solved from the supply in tbVoltage1. With rbVoltage1 checked, the supply is solved from the
 * output instead. The output follows supply × R3 / (R1 + R3), where a parallel resistor, once
 * included, replaces its leg by the parallel value.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace PointlessResistance.Tests
{
    public class VoltageDividerBackwardsTests : IDisposable
    {
        private readonly HostedPanel hosted = new HostedPanel(new Plugin_VoltageDividerBackwards.Plugin_VoltageDividerBackwards());

        public void Dispose() { hosted.Dispose(); }

        private T Get<T>(string name) { return hosted.Field<T>(name); }

        private void Calculate()
        {
            Get<Button>("btCalculate").PerformClick();
        }

        [Fact]
        public void ComputesTheOutputOrTheSupply()
        {
            // UseResultList is false, so the plugin writes results into its own text boxes, not
            // the shared result list.
            Assert.False(hosted.Page.Plugin.UseResultList);
            // The panel opens with both legs at 1k and their parallel resistors excluded.
            Get<TextBox>("tbVoltage1").Text = "12";
            Calculate();
            // Both legs at 1k halve 12 V to 6 V; solved the other way, 3 V out needs a 6 V supply.
            Assert.Equal("6", Get<TextBox>("tbVoltage2").Text);

            Get<RadioButton>("rbVoltage1").Checked = true;
            Get<TextBox>("tbVoltage2").Text = "3";
            Calculate();
            Assert.Equal("6", Get<TextBox>("tbVoltage1").Text);
        }

        [Fact]
        public void DecimalPointVoltageReadsTheSameAgain()
        {
            Get<RadioButton>("rbVoltage1").Checked = true;
            Get<TextBox>("tbVoltage2").Text = "3.3";
            Calculate();
            Assert.Equal("6.6", Get<TextBox>("tbVoltage1").Text);
            // Calculating again reads the displayed "6.6" back as the same number, so text written
            // with a point is parsed with a point.
            Calculate();
            Assert.Equal("6.6", Get<TextBox>("tbVoltage1").Text);
            Assert.Equal("3.3", Get<TextBox>("tbVoltage2").Text);
        }

        [Fact]
        public void ParallelResistorJoinsItsLeg()
        {
            Get<TextBox>("tbVoltage1").Text = "12";
            // Unchecking cbIdent2 brings R4 into the calculation, in parallel with R1.
            Get<CheckBox>("cbIdent2").Checked = false;
            Get<TextBox>("tbResistor4").Text = "1k";
            Calculate();
            // R1 || R4 = 500, so the output is 12 * 1000 / 1500.
            Assert.Equal("8", Get<TextBox>("tbVoltage2").Text);
        }

        [Fact]
        public void UnreadableFieldFallsBackToItsDefault()
        {
            Get<TextBox>("tbVoltage1").Text = "12";
            Get<TextBox>("tbResistor1").Text = "abc";
            Get<TextBox>("tbResistor3").Text = "3k";
            Calculate();
            // The unreadable "abc" gives one message, and the box is reset to 1k. With R3 at 3k,
            // the output is 12 × 3000 / 4000 = 9.
            Assert.Single(hosted.TakeMessages());
            Assert.Equal("1k", Get<TextBox>("tbResistor1").Text);
            Assert.Equal("9", Get<TextBox>("tbVoltage2").Text);
        }
    }
}
