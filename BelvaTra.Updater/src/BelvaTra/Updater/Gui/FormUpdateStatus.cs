/*
 * Progress dialog that starts at zero; its cancel button closes it with DialogResult.Cancel.
 */
using System.Windows.Forms;

namespace BelvaTra.Updater.Gui
{
    public partial class FormUpdateStatus : Form
    {
        public FormUpdateStatus()
        {
            InitializeComponent();
            prgStatus.Value = 0;
            btnAbbrechen.DialogResult = DialogResult.Cancel;
        }
    }
}
