namespace TormeLio
{
    partial class DownloadSpeed
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox Speed;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadSpeed));
            this.label1 = new System.Windows.Forms.Label();
            this.Speed = new System.Windows.Forms.ComboBox();
            this.Set = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(165, 20);
            this.label1.Text = "Download speed (baud):";
            this.Speed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Speed.Location = new System.Drawing.Point(180, 12);
            this.Speed.Size = new System.Drawing.Size(80, 21);
            this.Set.Location = new System.Drawing.Point(60, 50);
            this.Set.Size = new System.Drawing.Size(75, 25);
            this.Set.Text = "Set";
            this.Set.Click += new System.EventHandler(this.Set_Click);
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(145, 50);
            this.Cancel.Size = new System.Drawing.Size(75, 25);
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            this.AcceptButton = this.Set;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(272, 88);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.Speed, this.Set, this.Cancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadSpeed";
            this.Text = "Set Download Speed";
            this.Load += new System.EventHandler(this.DownloadSpeed_Load);
            this.ResumeLayout(false);
        }
    }
}
