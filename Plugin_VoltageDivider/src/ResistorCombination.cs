/*
 * Holds one divider result: four resistors and three computed numbers. Each property reads and
 * writes a backing field of this partial class.
 */
using PR_Resistor;

namespace Plugin_VoltageDivider
{
    public partial class Plugin_VoltageDivider
    {
        internal sealed partial class ResistorCombination
        {
            /// <summary>
            /// The setters are private, so only ResistorCombination's own code can assign a
            /// resistor, while the three numbers below accept writes from outside.
            /// </summary>
            public Resistor R1 { get { return _r1; } private set { _r1 = value; } }
            public Resistor R2 { get { return _r2; } private set { _r2 = value; } }
            public Resistor R3 { get { return _r3; } private set { _r3 = value; } }
            public Resistor R4 { get { return _r4; } private set { _r4 = value; } }
            /// <summary>The upper leg, R1 || R2.</summary>
            public double RGesErrorUnfiltered { get { return _rGesErrorUnfiltered; } set { _rGesErrorUnfiltered = value; } }
            /// <summary>The lower leg, R3 || R4.</summary>
            public double RGesMeasurement { get { return _rGesMeasurement; } set { _rGesMeasurement = value; } }
            /// <summary>The divider ratio.</summary>
            public double Ueerr { get { return _ueErr; } set { _ueErr = value; } }
        }
    }
}
