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
                WindowsUAC.AddShieldToButton(btnNO);
            }

            this.Text = MessageResources.UAC_Title;

            btnNO.Text  = MessageResources.UAC_InstallButton;
            btnYES.Text = MessageResources.Update_Ignore;

            this.InfoText = MessageResources.UAC_Question;
        }
    }
}
