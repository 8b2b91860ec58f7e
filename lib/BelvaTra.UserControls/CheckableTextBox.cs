/*
 * Recolours the box on every text change and whenever a new pattern is set, choosing BackColorOk
 * or BackColorWrong by whether the text matches the regex.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;

namespace BelvaTra.UserControls.TextBox
{
    /// <summary>
    /// A text box whose back colour shows whether its text matches RegexCheck.
    /// </summary>
    public class CheckableTextBox : System.Windows.Forms.TextBox
    {
        private string m_RegexCheck = string.Empty;

        public Color BackColorOk { get; set; }
        public Color BackColorWrong { get; set; }

        public string RegexCheck
        {
            get { return m_RegexCheck; }
            set { m_RegexCheck = value; Check(); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Check();
            base.OnTextChanged(e);
        }

        private void Check()
        {
            // IsMatch finds the pattern anywhere in the text unless it is anchored: \d accepts a1,
            // but ^\d+$ does not. A null pattern is treated as the empty one.
            BackColor = Regex.IsMatch(Text, m_RegexCheck ?? string.Empty) ? BackColorOk : BackColorWrong;
        }
    }
}
