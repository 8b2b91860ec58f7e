/*
 * Exercises StaticF's parsing and formatting of resistor values, and the save-and-reload round
 * trip of Settings. Each SettingsTests instance creates its own empty temporary folder in the
 * constructor and deletes it with its contents in Dispose. Because xUnit builds a new instance for
 * every test, no settings file carries over from one test to the next.
 */
using System;
using System.IO;
using PR_Function;
using Xunit;

namespace PointlessResistance.Tests
{
    public class StaticFTests
    {
        [Fact]
        public void ResistorConvertReadsSuffixesAndWritesThemBack()
        {
            // The suffix letter acts as both decimal point and multiplier, so "4k7" reads as 4.7 ×
            // 1000 = 4700. The trailing 6 is the precision used for the comparison.
            Assert.Equal(4700, StaticF.ResistorConvert("4k7"), 6);
            Assert.Equal(2200000, StaticF.ResistorConvert("2M2"), 6);
            // With no suffix letter, a comma is read as the decimal separator, which gives 4.7
            // rather than 47.
            Assert.Equal(4.7, StaticF.ResistorConvert("4,7"), 6);
            Assert.Equal(470, StaticF.ResistorConvert("470"), 6);
            // Formatting picks the largest suffix that fits and uses the separator passed in. So
            // 2200000 becomes "2.2M", and 4700 with "," becomes "4,7k".
            Assert.Equal("2.2M", StaticF.ResistorConvert(2200000, "."));
            Assert.Equal("4,7k", StaticF.ResistorConvert(4700, ","));
        }

        [Fact]
        public void ToDoubleTakesCommaOrPointAndRejectsText()
        {
            Assert.Equal(4.7, StaticF.ToDouble("4,7"));
            Assert.Equal(4.7, StaticF.ToDouble("4.7"));
            Assert.Throws<FormatException>(() => StaticF.ToDouble("abc"));
        }
    }

    public class SettingsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public SettingsTests() { Directory.CreateDirectory(folder); }

        public void Dispose() { Directory.Delete(folder, true); }

        [Fact]
        public void SavedValuesLoadBack()
        {
            Settings settings = new Settings(folder);
            settings.ShowCount = 42;
            settings.Language = "de-DE";
            settings.DecimalSeperator = ",";
            settings.Save();

            Settings loaded = new Settings(folder);
            Assert.Equal(42, loaded.ShowCount);
            Assert.Equal("de-DE", loaded.Language);
            Assert.Equal(",", loaded.DecimalSeperator);
        }

        [Fact]
        public void MissingFileOrOtherRootKeepsDefaults()
        {
            Assert.Equal(500, new Settings(folder).ShowCount);
            // A file whose root element is not the expected one is ignored. The ShowCount inside
            // it is not read, and the defaults of 500 and "." remain.
            File.WriteAllText(Path.Combine(folder, "Settings.xml"), "<Other><ShowCount>7</ShowCount></Other>");
            Settings settings = new Settings(folder);
            Assert.Equal(500, settings.ShowCount);
            Assert.Equal(".", settings.DecimalSeperator);
        }
    }
}
