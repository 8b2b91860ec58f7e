using System;
using System.Collections.Generic;
using System.Globalization;

namespace PR_Function
{
    public static class StaticF
    {
        // Doubleconvert
        public static double ToDouble(string sValue)
        {
            // Commas become dots, so both "4,7" and "4.7" parse to 4.7. A string that then holds
            // more than one dot, such as "1,000.5", throws a FormatException.
            sValue = sValue.Replace(',', '.');
            NumberFormatInfo pFormat = new NumberFormatInfo();
            pFormat.NumberDecimalSeparator = ".";
            return Convert.ToDouble(sValue, pFormat);
        }
        
        // In Stringconvertieren
        public static string ToString(double dValue, string sDecimalSeperator)
        {
            // A new NumberFormatInfo starts from invariant values, so the decimal separator is the
            // only difference from invariant formatting.
            NumberFormatInfo pFormat = new NumberFormatInfo();
            pFormat.NumberDecimalSeparator = sDecimalSeperator;
            return dValue.ToString(pFormat);
        }
        public static string ToString(double dValue, string sFormat, string sDecimalSeperator)
        {
            NumberFormatInfo pFormat = new NumberFormatInfo();
            pFormat.NumberDecimalSeparator = sDecimalSeperator;
            return dValue.ToString(sFormat, pFormat);
        }

        // Wert in Stringwert mit k und M konvertieren
        public static string ResistorConvert(double dValue, string sDecimalSeperator)
        {
            NumberFormatInfo pFormat = new NumberFormatInfo();
            pFormat.NumberDecimalSeparator = sDecimalSeperator;
            string sValue;
            // Examples: 4700 gives "4.7k", 2200000 gives "2.2M", and 470 gives "470". Values below
            // 1000, negatives included, get no suffix.
            if (dValue >= 1e6)
            {
                dValue = dValue / 1e6;
                sValue = dValue.ToString(pFormat) + "M";
            }
            else
            {
                if (dValue >= 1e3)
                {
                    dValue = dValue / 1e3;
                    sValue = dValue.ToString(pFormat) + "k";
                }
                else
                    sValue = dValue.ToString(pFormat);
            }
            return sValue;
        }

        // Wert mit m und M konvertieren
        public static double ResistorConvert(string sValue)
        {
            double dFactor = 1;
            sValue = sValue.Replace(',', '.');
            // The letter's position decides its role. At the end it is dropped, so "2M" gives 2e6.
            // Inside the number it becomes the decimal point, so "4M7" gives 4.7 * 1e6.
            if (sValue.IndexOf('M') != -1)
            {
                dFactor = 1e6;
                int n = sValue.IndexOf('M');
                if (n == sValue.Length - 1)
                    sValue = sValue.Remove(n);
                else
                    sValue = sValue.Replace('M', '.');
            }
            else
            {
                // Lowercase m gets the same factor, 1e6, as M. It is checked only when there is no
                // M, and k is checked only when neither letter is present.
                if (sValue.IndexOf('m') != -1)
                {
                    dFactor = 1e6;
                    int n = sValue.IndexOf('m');
                    if (n == sValue.Length - 1)
                        sValue = sValue.Remove(n);
                    else
                        sValue = sValue.Replace('m', '.');
                }
                else
                {
                    if (sValue.IndexOf('k') != -1)
                    {
                        dFactor = 1e3;
                        int n = sValue.IndexOf('k');
                        // Example: "4k7" becomes "4.7", which gives 4.7 * 1e3 = 4700, while "10k"
                        // becomes "10", which gives 10000.
                        if (n == sValue.Length - 1)
                            sValue = sValue.Remove(n);
                        else
                            sValue = sValue.Replace('k', '.');
                    }
                }
            }
            // With no letter present, the factor stays 1 and the text is parsed as a plain number.
            return ToDouble(sValue) * dFactor;
        }

        // Stringliste in einen String wandeln mit sLineSeperator als Trennung
        public static string LinesToString(List<string> lines, string sLineSeperator)
        {
            // Every line, including the last, is followed by the separator. For example, ["a","b"]
            // with "\n" gives "a\nb\n", and an empty list gives an empty string.
            string sReturn = "";
            foreach (string sLine in lines)
                sReturn += sLine + sLineSeperator;
            return sReturn;
        }
    }

}
