using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelvaTra.Updater.Gui
{
    partial class AdminForm
    {
        private IContainer components;

        private TableLayoutPanel tableLayoutPanel1;
        private Button btnNO;
        private TextBox txtInfo;
        private Button btnYES;
  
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
            btnYES = new Button();
            txtInfo = new TextBox();
            btnNO = new Button();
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
            tableLayoutPanel1.Controls.Add(btnYES, 0, 1);
            tableLayoutPanel1.Controls.Add(txtInfo, 0, 0);
            tableLayoutPanel1.Controls.Add(btnNO, 1, 1);
            tableLayoutPanel1.Location = new Point(12, 12);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.Size = new Size(200, 187);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // btnYES
            // 
            btnYES.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            btnYES.Location = new Point(3, 160);
            btnYES.Name = "btnYES";
            btnYES.Size = new Size(75, 24);
            btnYES.TabIndex = 2;
            btnYES.Text = @"Ignore";
            btnYES.UseVisualStyleBackColor = true;
            btnYES.Click += btnNO_Click;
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
            // btnNO
            // 
            btnNO.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Right)));
            btnNO.FlatStyle = FlatStyle.System;
            btnNO.Location = new Point(122, 160);
            btnNO.Name = "btnNO";
            btnNO.Size = new Size(75, 24);
            btnNO.TabIndex = 0;
            btnNO.Text = @"Install";
            btnNO.UseVisualStyleBackColor = true;
            btnNO.Click += btnYES_Click;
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

        private void btnNO_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnYES_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
