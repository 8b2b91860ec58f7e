/*
 * Fills the elevation prompt with texts from MessageResources and puts the shield on the install
 * button only when the process lacks admin rights; Install closes with OK.
 */
using System.Windows.Forms;
using BelvaTra.Updater.Class;

namespace BelvaTra.Updater.Gui
{
    public partial class AdminForm : Form
    {
        public AdminForm()
        {
            InitializeComponent();

            if ( !WindowsUAC.IsAdmin() )
            {
                WindowsUAC.AddShieldToButton(btnInstall);
            }

            this.Text = MessageResources.UAC_Title;

            btnInstall.Text  = MessageResources.UAC_InstallButton;
            btnIgnore.Text = MessageResources.Update_Ignore;

            this.InfoText = MessageResources.UAC_Question;
        }
    }
}
