using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelvaTra.Updater.Gui
{
    partial class AdminForm
    {
        private IContainer components;

        private TableLayoutPanel tableLayoutPanel1;
        private Button btnInstall;
        private TextBox txtInfo;
        private Button btnIgnore;
  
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
            var resources = new ComponentResourceManager(typeof(AdminForm));
            tableLayoutPanel1 = new TableLayoutPanel();
            btnIgnore = new Button();
            txtInfo = new TextBox();
            btnInstall = new Button();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right));
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(btnIgnore, 0, 1);
            tableLayoutPanel1.Controls.Add(txtInfo, 0, 0);
            tableLayoutPanel1.Controls.Add(btnInstall, 1, 1);
            tableLayoutPanel1.Location = new Point(12, 12);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(200, 187);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // btnIgnore
            // 
            btnIgnore.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            btnIgnore.Location = new Point(3, 160);
            btnIgnore.Name = "btnIgnore";
            btnIgnore.Size = new Size(75, 24);
            btnIgnore.TabIndex = 2;
            btnIgnore.Text = @"Ignore";
            btnIgnore.UseVisualStyleBackColor = true;
            btnIgnore.Click += btnIgnore_Click;
            // 
            // txtInfo
            // 
            txtInfo.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            tableLayoutPanel1.SetColumnSpan(txtInfo, 2);
            txtInfo.Location = new Point(3, 3);
            txtInfo.Multiline = true;
            txtInfo.Name = "txtInfo";
            txtInfo.Size = new Size(194, 151);
            txtInfo.TabIndex = 1;
            // 
            // btnInstall
            // 
            btnInstall.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Right)));
            btnInstall.FlatStyle = FlatStyle.System;
            btnInstall.Location = new Point(122, 160);
            btnInstall.Name = "btnInstall";
            btnInstall.Size = new Size(75, 24);
            btnInstall.TabIndex = 0;
            btnInstall.Text = @"Install";
            btnInstall.UseVisualStyleBackColor = true;
            btnInstall.Click += btnInstall_Click;
            // 
            // AdminForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(224, 211);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "AdminForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = @"Update can not be checked!";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        public string InfoText
        {
            set { txtInfo.Text = value; }
        }

        private void btnIgnore_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnInstall_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
