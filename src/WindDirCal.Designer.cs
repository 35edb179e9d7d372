namespace TormeLio
{
    partial class WindDirCal
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label[] direction = new System.Windows.Forms.Label[8];
        private System.Windows.Forms.TextBox[] offset = new System.Windows.Forms.TextBox[8];
        private System.Windows.Forms.Button Set;
        private System.Windows.Forms.Button Cancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindDirCal));
            this.Set = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            System.Windows.Forms.Label header = new System.Windows.Forms.Label();
            header.Location = new System.Drawing.Point(125, 8);
            header.Size = new System.Drawing.Size(180, 18);
            header.Text = "Current        Offset (°)";
            this.Controls.Add(header);
            for (int i = 0; i < 8; i++)
            {
                System.Windows.Forms.Label label = new System.Windows.Forms.Label();
                label.Location = new System.Drawing.Point(12, 33 + i * 28);
                label.Size = new System.Drawing.Size(110, 20);
                label.Text = "Transmitter ID " + (i + 1) + ":";
                this.direction[i] = new System.Windows.Forms.Label();
                this.direction[i].Location = new System.Drawing.Point(125, 33 + i * 28);
                this.direction[i].Size = new System.Drawing.Size(60, 20);
                this.offset[i] = new System.Windows.Forms.TextBox();
                this.offset[i].Location = new System.Drawing.Point(195, 30 + i * 28);
                this.offset[i].Size = new System.Drawing.Size(60, 20);
                this.Controls.Add(label);
                this.Controls.Add(this.direction[i]);
                this.Controls.Add(this.offset[i]);
            }
            this.Set.Location = new System.Drawing.Point(100, 258);
            this.Set.Size = new System.Drawing.Size(75, 25);
            this.Set.Text = "Set";
            this.Set.Click += new System.EventHandler(this.Set_Click);
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(180, 258);
            this.Cancel.Size = new System.Drawing.Size(75, 25);
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            this.AcceptButton = this.Set;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(270, 296);
            this.Controls.Add(this.Set);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WindDirCal";
            this.Text = "Wind Direction Calibration";
            this.Load += new System.EventHandler(this.WindDirCal_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
