namespace TormeLio
{
    partial class SetHumCal
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox[] rawReading = new System.Windows.Forms.TextBox[9];
        private System.Windows.Forms.TextBox[] adjustedReading = new System.Windows.Forms.TextBox[9];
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetHumCal));
            this.Set = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            System.Windows.Forms.Label header = new System.Windows.Forms.Label();
            header.Location = new System.Drawing.Point(125, 8);
            header.Size = new System.Drawing.Size(180, 18);
            header.Text = "Raw (%)       Adjusted (%)";
            this.Controls.Add(header);
            for (int i = 0; i < 9; i++)
            {
                System.Windows.Forms.Label label = new System.Windows.Forms.Label();
                label.Location = new System.Drawing.Point(12, 33 + i * 28);
                label.Size = new System.Drawing.Size(110, 20);
                label.Text = i == 0 ? "Inside:" : "Transmitter ID " + i + ":";
                this.rawReading[i] = new System.Windows.Forms.TextBox();
                this.rawReading[i].Location = new System.Drawing.Point(125, 30 + i * 28);
                this.rawReading[i].Size = new System.Drawing.Size(60, 20);
                this.rawReading[i].ReadOnly = true;
                this.adjustedReading[i] = new System.Windows.Forms.TextBox();
                this.adjustedReading[i].Location = new System.Drawing.Point(205, 30 + i * 28);
                this.adjustedReading[i].Size = new System.Drawing.Size(60, 20);
                this.Controls.Add(label);
                this.Controls.Add(this.rawReading[i]);
                this.Controls.Add(this.adjustedReading[i]);
            }
            this.Set.Location = new System.Drawing.Point(110, 286);
            this.Set.Size = new System.Drawing.Size(75, 25);
            this.Set.Text = "Set";
            this.Set.Click += new System.EventHandler(this.Set_Click);
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(190, 286);
            this.Cancel.Size = new System.Drawing.Size(75, 25);
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            this.AcceptButton = this.Set;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(280, 324);
            this.Controls.Add(this.Set);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetHumCal";
            this.Text = "Humidity Calibration";
            this.Load += new System.EventHandler(this.SetHumCal_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
