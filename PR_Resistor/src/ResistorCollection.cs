using System.Collections.Generic;

namespace PR_Resistor
{
    /// <summary>
    /// An ordered list of resistors. The search loops of the panels rely on ascending values
    /// after DeleteDoubleResistor.
    /// </summary>
    public class ResistorCollection
    {
        private readonly List<Resistor> m_List = new List<Resistor>();

        public int Count { get { return m_List.Count; } }

        public Resistor this[int index] { get { return m_List[index]; } }

        public void Add(Resistor resistor)
        {
            m_List.Add(resistor);
        }

        public void Clear()
        {
            m_List.Clear();
        }

        /// <summary>
        /// Sorts by value and keeps one resistor of each value.
        /// </summary>
        public void DeleteDoubleResistor()
        {
            m_List.Sort();
            for (int i = m_List.Count - 1; i > 0; i--)
            {
                if (m_List[i].Value == m_List[i - 1].Value)
                    m_List.RemoveAt(i);
            }
        }
    }
}
