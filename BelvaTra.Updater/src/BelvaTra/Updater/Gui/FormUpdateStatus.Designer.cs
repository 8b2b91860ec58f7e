using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelvaTra.Updater.Gui
{
    partial class FormUpdateStatus
    {
        private IContainer components;

        private TableLayoutPanel tableLayoutPanel1;
        private Button btnAbbrechen;
        private ProgressBar prgStatus;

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
            ComponentResourceManager resources = new ComponentResourceManager( typeof (FormUpdateStatus) );
            tableLayoutPanel1 = new TableLayoutPanel();
            btnAbbrechen           = new Button();
            prgStatus         = new ProgressBar();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add( new ColumnStyle( SizeType.Percent, 100F ) );
            tableLayoutPanel1.Controls.Add( btnAbbrechen, 0, 2 );
            tableLayoutPanel1.Controls.Add( prgStatus, 0, 1 );
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point( 0, 0 );
            tableLayoutPanel1.Name = @"tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Percent, 100F ) );
            tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Absolute, 27F ) );
            tableLayoutPanel1.RowStyles.Add( new RowStyle( SizeType.Absolute, 27F ) );
            tableLayoutPanel1.Size = new Size( 194, 176 );
            tableLayoutPanel1.TabIndex = 0;
            // 
            // btnAbbrechen
            // 
            btnAbbrechen.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Right)));
            btnAbbrechen.Location = new Point( 116, 152 );
            btnAbbrechen.Name = "btnAbbrechen";
            btnAbbrechen.Size = new Size( 75, 21 );
            btnAbbrechen.TabIndex = 0;
            btnAbbrechen.Text = @"Abbrechen";
            btnAbbrechen.UseVisualStyleBackColor = true;
            // 
            // prgStatus
            // 
            prgStatus.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            prgStatus.Location = new Point(3, 125);
            prgStatus.Name = "prgStatus";
            prgStatus.Size = new Size(188, 21);
            prgStatus.TabIndex = 1;
            // 
            // FormUpdateStatus
            // 
            AutoScaleDimensions = new SizeF( 6F, 13F );
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size( 194, 176 );
            Controls.Add( tableLayoutPanel1 );
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Icon = ((Icon)(resources.GetObject(@"$this.Icon")));
            Name = "FormUpdateStatus";
            Text = @"Update läuft ...";
            tableLayoutPanel1.ResumeLayout( false );
            ResumeLayout( false );
        }

        public void SetStatus( int percentage )
        {
            if (( percentage >= 0 ) && ( percentage <= 100 ))
            {
                prgStatus.Value = percentage;
            }
        }
    }
}
