using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using BelvaTra.Updater.Class;

namespace BelvaTra.Updater.Gui
{
    partial class FormUpdate
    {
        private IContainer components;

        private Label labelAktuellVersionText;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelNeuVersion;
        private Label labelNeuVersionText;
        private Label labelAktuellVersion;
        private Button btnOkay;
        private Button btnAbbrechen;
        private ListView listView1;
        private ColumnHeader colChangedBy;
        private ColumnHeader colChangedAt;
        private ColumnHeader colChanges;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormUpdate));
            this.labelAktuellVersionText   = new Label();
            this.tableLayoutPanel1     = new TableLayoutPanel();
            this.labelNeuVersion       = new Label();
            this.labelNeuVersionText = new Label();
            this.labelAktuellVersion   = new Label();
            this.btnOkay               = new Button();
            this.btnAbbrechen          = new Button();
            this.listView1             = new ListView();
            this.colChangedBy          = new ColumnHeader();
            this.colChanges            = new ColumnHeader();
            this.colChangedAt          = new ColumnHeader();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelAktuellVersionText
            // 
            resources.ApplyResources(this.labelAktuellVersionText, @"labelAktuellVersionText");
            this.labelAktuellVersionText.Name = @"labelAktuellVersionText";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, @"tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add( this.labelNeuVersion, 1, 1 );
            this.tableLayoutPanel1.Controls.Add( this.labelNeuVersionText, 0, 1 );
            this.tableLayoutPanel1.Controls.Add( this.labelAktuellVersion, 1, 0 );
            this.tableLayoutPanel1.Controls.Add( this.labelAktuellVersionText, 0, 0 );
            this.tableLayoutPanel1.Controls.Add( this.btnOkay, 1, 3 );
            this.tableLayoutPanel1.Controls.Add( this.btnAbbrechen, 0, 3 );
            this.tableLayoutPanel1.Controls.Add( this.listView1, 0, 2 );
            this.tableLayoutPanel1.Name = @"tableLayoutPanel1";
            // 
            // labelNeuVersion
            // 
            resources.ApplyResources(this.labelNeuVersion, @"labelNeuVersion");
            this.labelNeuVersion.Name = @"labelNeuVersion";
            // 
            // labelNeuVersionText
            // 
            resources.ApplyResources(this.labelNeuVersionText, @"labelNeuVersionText");
            this.labelNeuVersionText.Name = @"labelNeuVersionText";
            // 
            // labelAktuellVersion
            // 
            resources.ApplyResources(this.labelAktuellVersion, @"labelAktuellVersion");
            this.labelAktuellVersion.Name = @"labelAktuellVersion";
            // 
            // btnOkay
            // 
            resources.ApplyResources(this.btnOkay, @"btnOkay");
            this.btnOkay.Name = @"btnOkay";
            this.btnOkay.UseVisualStyleBackColor = true;
            this.btnOkay.Click += btnOkay_Click;
            // 
            // btnAbbrechen
            // 
            resources.ApplyResources(this.btnAbbrechen, @"btnAbbrechen");
            this.btnAbbrechen.Name = @"btnAbbrechen";
            this.btnAbbrechen.UseVisualStyleBackColor = true;
            this.btnAbbrechen.Click += btnAbbrechen_Click;
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, @"listView1");
            this.listView1.Columns.AddRange(new ColumnHeader[] {
            this.colChangedBy,
            this.colChanges,
            this.colChangedAt});
            this.tableLayoutPanel1.SetColumnSpan(this.listView1, 2);
            this.listView1.Groups.AddRange(new ListViewGroup[] {
            ((ListViewGroup)(resources.GetObject(@"listView1.Groups")))});
            this.listView1.Items.AddRange(new ListViewItem[] {
            ((ListViewItem)(resources.GetObject(@"listView1.Items"))),
            ((ListViewItem)(resources.GetObject(@"listView1.Items1")))});
            this.listView1.Name = @"listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            // 
            // columns
            // 
            resources.ApplyResources(this.colChangedBy, @"colChangedBy");
            resources.ApplyResources(this.colChanges, @"colChanges");
            resources.ApplyResources(this.colChangedAt, @"colChangedAt");
            // 
            // FormUpdate
            // 
            resources.ApplyResources(this, @"$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = @"FormUpdate";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

#region Event-Handler

        private void btnOkay_Click(object sender, EventArgs e)
        {
            if ( !WindowsUAC.IsAdmin() )
            {
                this.DialogResult = DialogResult.Retry;
            }else{
                this.DialogResult = DialogResult.OK;
            }            
            this.Close();
        }

        private void btnAbbrechen_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

#endregion

        private void setStatus(XmlDocument xmlDoc)
        {
            listView1.Columns.Clear();
            listView1.Groups.Clear();
            listView1.Items.Clear();

            #region Columns
            listView1.Columns.Add(MessageResources.UpdateForm_VersionHistory_ChangedAt, 100);
            listView1.Columns.Add(MessageResources.UpdateForm_VersionHistory_ChangedBy, 80);
            listView1.Columns.Add(MessageResources.UpdateForm_VersionHistory_Changes, 387);
            #endregion
            #region VersionHistory
            var oNewVersion = new Version(@"0.0.0.0");
            foreach (XmlNode xn in xmlDoc.DocumentElement.Attributes)
            {
                switch (xn.Name)
                {
                    case @"recentversion":
                        {
                            oNewVersion = new Version(xn.InnerText);
                            break;
                        }
                }
            }
            XmlNodeList xmlVersion = xmlDoc.DocumentElement.SelectNodes("*");
            foreach (XmlNode xn in xmlVersion)
            {
                var versionGroup = new ListViewGroup();

                foreach (XmlNode xn2 in xn.Attributes)
                {
                    switch (xn2.Name)
                    {
                        case "date":
                            {
                                versionGroup.Header = xn2.InnerText;
                                break;
                            }
                    }
                }
                listView1.Groups.Add(versionGroup);

                foreach (XmlNode xn2 in xn.SelectNodes("*"))
                {
                    var item = new ListViewItem();
                    var itemType = VersionHistoryItemType.undef;
                    string strBy = string.Empty;
                    string strDesc = string.Empty;

                    foreach (XmlNode xn3 in xn2.ChildNodes)
                    {
                        switch (xn3.Name)
                        {
                            case "type":
                                {
                                    Enum.TryParse(xn3.InnerText, out itemType);
                                    break;
                                }
                            case "author":
                                {
                                    strBy = xn3.InnerText;
                                    break;
                                }
                            case "description":
                                {
                                    strDesc = xn3.InnerText;
                                    break;
                                }
                        }
                    }

                    switch (itemType)
                    {
                        case VersionHistoryItemType.Bug:
                            item.Text = MessageResources.UpdateForm_VersionHistory_Bug;
                            break;
                        case VersionHistoryItemType.KnownBug:
                            item.Text = MessageResources.UpdateForm_VersionHistory_KnownBug;
                            break;
                        case VersionHistoryItemType.Feature:
                            item.Text = MessageResources.UpdateForm_VersionHistory_Feature;
                            break;
                    }
                    item.ImageIndex = (int)itemType;
                    item.SubItems.Add(strBy);
                    item.SubItems.Add(strDesc);
                    item.Group = versionGroup;
                    listView1.Items.Add(item);
                }
            }
            #endregion
        }
    }
}
