namespace TormeLio
{
    partial class AboutIEForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label TitleLabel;
        private System.Windows.Forms.Label VersionLabel;
        private System.Windows.Forms.Label FirmwareLabel;
        private System.Windows.Forms.Button OKBtn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutIEForm));
            this.TitleLabel = new System.Windows.Forms.Label();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.FirmwareLabel = new System.Windows.Forms.Label();
            this.OKBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.TitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.TitleLabel.Location = new System.Drawing.Point(12, 12);
            this.TitleLabel.Size = new System.Drawing.Size(340, 24);
            this.VersionLabel.Location = new System.Drawing.Point(12, 45);
            this.VersionLabel.Size = new System.Drawing.Size(340, 20);
            this.FirmwareLabel.Location = new System.Drawing.Point(12, 70);
            this.FirmwareLabel.Size = new System.Drawing.Size(340, 20);
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(277, 100);
            this.OKBtn.Size = new System.Drawing.Size(75, 25);
            this.OKBtn.Text = "OK";
            this.AcceptButton = this.OKBtn;
            this.CancelButton = this.OKBtn;
            this.ClientSize = new System.Drawing.Size(364, 136);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.TitleLabel, this.VersionLabel, this.FirmwareLabel, this.OKBtn });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutIEForm";
            this.Load += new System.EventHandler(this.AboutIEForm_Load);
            this.ResumeLayout(false);
        }
    }
}
