/*
 * Shows the current and new version and fills the change log list from the server's XML. The image
 * list order matches VersionHistoryItemType, so an item's ImageIndex, set from its type, picks its
 * icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using BelvaTra.Updater.Class;

namespace BelvaTra.Updater.Gui
{
    /// <summary>
    /// Form for showing update informations
    /// </summary>
    public partial class FormUpdate : Form
    {
        private enum VersionHistoryItemType
        {
            undef,
            Bug,
            KnownBug,
            Feature
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="xmlDoc">Version history</param>
        /// <param name="oVersion">You current Version</param>
        /// <param name="oNewVersion">You new / updateable Version</param>
        public FormUpdate(XmlDocument xmlDoc, Version oVersion, Version oNewVersion)
        {
            InitializeComponent();

            var lstMyImage = new ImageList();
            // A blank 1x1 image fills index 0 so undef items show no icon.
            lstMyImage.Images.Add(new Bitmap(1, 1));
            lstMyImage.Images.Add(UpdateResources.Bug);
            lstMyImage.Images.Add(UpdateResources.KnownBug);
            lstMyImage.Images.Add(UpdateResources.Feature);
            listView1.SmallImageList = lstMyImage;

            labelAktuellVersion.Text = oVersion.ToString();
            labelNeuVersion.Text = oNewVersion.ToString();
            setStatus(xmlDoc);
            
            // The shield matches btnOkay_Click, which answers Retry instead of OK without admin
            // rights, asking the caller to restart elevated.
            if ( !WindowsUAC.IsAdmin() )
            {
                WindowsUAC.AddShieldToButton(btnOkay);
            }

            // Enabled only when the server offers a newer version, so an equal or older one cannot
            // be installed from here.
            if ( oVersion < oNewVersion )
            {
                btnOkay.Enabled = true;
            }else{
                btnOkay.Enabled = false;
            }
        }
    }
}
