/*
 * Tests how Resistor converts between its numeric Value and its text sValue, along with its copy
 * constructor and CompareTo. It also checks the standard E-series tables built by Resistors. Every
 * series spans seven decades starting at 1 ohm, so each count is the series size times seven.
 * ResistorCollection.DeleteDoubleResistor is checked to sort a merged list and leave each value
 * once.
 */
using System;
using PR_Resistor;
using Xunit;

namespace PointlessResistance.Tests
{
    public class ResistorTests
    {
        [Fact]
        public void ValueAndTextAgreeBothWays()
        {
            // The arguments are value, tolerance, series size and decimal separator; Reihe reads
            // the series size back.
            Resistor resistor = new Resistor(4700, 5, 24, ".");
            Assert.Equal("4.7k", resistor.sValue);
            resistor.sValue = "2M2";
            Assert.Equal(2200000, resistor.Value, 6);
            // A value set as text is returned by ToString as entered ("2M2"). A value given as a
            // number is formatted with the separator, as in "4.7k".
            Assert.Equal("2M2", resistor.ToString());
        }

        [Fact]
        public void CopyIsIndependent()
        {
            Resistor original = new Resistor(1000, 1, 96, ".");
            Resistor copy = new Resistor(original);
            copy.Value = 2000;
            Assert.Equal(1000, original.Value);
            Assert.Equal(96, copy.Reihe);
        }

        [Fact]
        public void SortsByValueAndRejectsOtherObjects()
        {
            Resistor small = new Resistor(100, 1, 96, ".");
            Resistor large = new Resistor(10000, 1, 96, ".");
            Assert.True(small.CompareTo(large) < 0);
            // Comparing with anything that is not a Resistor throws ArgumentException instead of
            // returning an order.
            Assert.Throws<ArgumentException>(() => small.CompareTo("100"));
        }
    }

    public class ResistorsTests
    {
        [Fact]
        public void SeriesSpanSevenDecadesInAscendingOrder()
        {
            Resistors resistors = new Resistors(".");
            Assert.Equal(6 * 7, resistors.ResitorsE6.Count);
            Assert.Equal(12 * 7, resistors.ResitorsE12.Count);
            Assert.Equal(24 * 7, resistors.ResitorsE24.Count);
            Assert.Equal(48 * 7, resistors.ResitorsE48.Count);
            Assert.Equal(96 * 7, resistors.ResitorsE96.Count);
            Assert.Equal(0, resistors.CustomResitors.Count);
            ResistorCollection e96 = resistors.ResitorsE96;
            Assert.Equal(1, e96[0].Value);
            // The last E96 entry is 976 × 10^4 = 9.76M, the top of the seventh decade above 1 ohm.
            Assert.Equal(9760000, e96[e96.Count - 1].Value, 6);
            // Index 96*3+2 is the third value of the fourth decade: 1.05 × 1000, written "1.05k".
            Assert.Equal("1.05k", e96[96 * 3 + 2].sValue);
            for (int i = 1; i < e96.Count; i++)
                Assert.True(e96[i - 1].Value < e96[i].Value);
            Assert.Equal(1, e96[0].Toleranze);
            Assert.Equal(20, resistors.ResitorsE6[0].Toleranze);
            Assert.Equal(6, resistors.ResitorsE6[0].Reihe);
        }

        [Fact]
        public void DeleteDoubleResistorSortsAndLeavesEachValueOnce()
        {
            Resistors resistors = new Resistors(".");
            ResistorCollection joined = new ResistorCollection();
            // E12 is added in reverse so the result has to be sorted. Every E12 value also appears
            // in E24, so exactly 24*7 entries must remain.
            for (int i = resistors.ResitorsE12.Count - 1; i >= 0; i--)
                joined.Add(resistors.ResitorsE12[i]);
            for (int i = 0; i < resistors.ResitorsE24.Count; i++)
                joined.Add(resistors.ResitorsE24[i]);
            joined.DeleteDoubleResistor();
            Assert.Equal(24 * 7, joined.Count);
            for (int i = 1; i < joined.Count; i++)
                Assert.True(joined[i - 1].Value < joined[i].Value);
        }
    }
}
