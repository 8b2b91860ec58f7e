/*
 * Builds five fixed resistor series, E6 to E96, by scaling each ascending table of base values
 * through seven decades, and keeps an empty collection for other resistors. The constructor passes
 * each table to Series with a tolerance figure (20, 10, 5, 2 or 1) and the series size. The
 * separator string reaches every Resistor unchanged. Each base value lies between 100 and 976, so
 * one decade's values stay below the next decade's, and every series comes out ascending with no
 * repeated value.
 */
namespace PR_Resistor
{
    /// <summary>
    /// The IEC 60063 series E6 to E96 from 1 ohm up to the 1 megohm decade, and the host's own
    /// resistors in CustomResitors.
    /// </summary>
    public class Resistors
    {
        // Base values in hundredths, so 1.05 is 105.
        private static readonly int[] E6 = { 100, 150, 220, 330, 470, 680 };
        private static readonly int[] E12 = { 100, 120, 150, 180, 220, 270, 330, 390, 470, 560, 680, 820 };
        private static readonly int[] E24 = { 100, 110, 120, 130, 150, 160, 180, 200, 220, 240, 270, 300,
            330, 360, 390, 430, 470, 510, 560, 620, 680, 750, 820, 910 };
        private static readonly int[] E48 = { 100, 105, 110, 115, 121, 127, 133, 140, 147, 154, 162, 169,
            178, 187, 196, 205, 215, 226, 237, 249, 261, 274, 287, 301, 316, 332, 348, 365, 383, 402, 422, 442,
            464, 487, 511, 536, 562, 590, 619, 649, 681, 715, 750, 787, 825, 866, 909, 953 };
        private static readonly int[] E96 = { 100, 102, 105, 107, 110, 113, 115, 118, 121, 124, 127, 130,
            133, 137, 140, 143, 147, 150, 154, 158, 162, 165, 169, 174, 178, 182, 187, 191, 196, 200, 205, 210,
            215, 221, 226, 232, 237, 243, 249, 255, 261, 267, 274, 280, 287, 294, 301, 309, 316, 324, 332, 340,
            348, 357, 365, 374, 383, 392, 402, 412, 422, 432, 442, 453, 464, 475, 487, 499, 511, 523, 536, 549,
            562, 576, 590, 604, 619, 634, 649, 665, 681, 698, 715, 732, 750, 768, 787, 806, 825, 845, 866, 887,
            909, 931, 953, 976 };

        public Resistors(string seperator)
        {
            // Starts empty; nothing in this class adds to it.
            CustomResitors = new ResistorCollection();
            ResitorsE6 = Series(E6, 20, 6, seperator);
            ResitorsE12 = Series(E12, 10, 12, seperator);
            ResitorsE24 = Series(E24, 5, 24, seperator);
            ResitorsE48 = Series(E48, 2, 48, seperator);
            ResitorsE96 = Series(E96, 1, 96, seperator);
        }

        public ResistorCollection CustomResitors { get; private set; }
        public ResistorCollection ResitorsE6 { get; private set; }
        public ResistorCollection ResitorsE12 { get; private set; }
        public ResistorCollection ResitorsE24 { get; private set; }
        public ResistorCollection ResitorsE48 { get; private set; }
        public ResistorCollection ResitorsE96 { get; private set; }

        private static ResistorCollection Series(int[] baseValues, double toleranze, int reihe, string seperator)
        {
            ResistorCollection collection = new ResistorCollection();
            double decade = 1;
            // The exponent runs from 0 to 6, which is seven decades, and decade takes the values
            // 1, 10 and so on up to 1,000,000. So E6 yields 6 × 7 = 42 resistors and E96 yields
            // 672.
            for (int exponent = 0; exponent <= 6; exponent++, decade *= 10)
            {
                // decade is a double, so the division is not integer division. For example, 105 ×
                // 1 / 100 gives 1.05, not 1, and 680 × 1,000,000 / 100 gives 6,800,000, the
                // largest E6 value.
                foreach (int baseValue in baseValues)
                    collection.Add(new Resistor(baseValue * decade / 100, toleranze, reihe, seperator));
            }
            return collection;
        }
    }
}
