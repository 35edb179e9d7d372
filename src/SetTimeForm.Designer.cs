namespace TormeLio
{
    partial class SetTimeForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label ReceiverTime;
        private System.Windows.Forms.CheckBox UsePCTime;
        private System.Windows.Forms.TextBox NewTime;
        private System.Windows.Forms.Label FormatLabel;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetTimeForm));
            this.label1 = new System.Windows.Forms.Label();
            this.ReceiverTime = new System.Windows.Forms.Label();
            this.UsePCTime = new System.Windows.Forms.CheckBox();
            this.NewTime = new System.Windows.Forms.TextBox();
            this.FormatLabel = new System.Windows.Forms.Label();
            this.Set = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.Text = "Receiver time:";
            this.ReceiverTime.Location = new System.Drawing.Point(130, 15);
            this.ReceiverTime.Size = new System.Drawing.Size(200, 20);
            this.UsePCTime.Location = new System.Drawing.Point(12, 45);
            this.UsePCTime.Size = new System.Drawing.Size(300, 24);
            this.UsePCTime.Text = "Use this computer's date and time";
            this.UsePCTime.Checked = true;
            this.UsePCTime.CheckedChanged += new System.EventHandler(this.UsePCTime_CheckedChanged);
            this.NewTime.Location = new System.Drawing.Point(12, 78);
            this.NewTime.Size = new System.Drawing.Size(200, 20);
            this.NewTime.Enabled = false;
            this.FormatLabel.Location = new System.Drawing.Point(12, 102);
            this.FormatLabel.Size = new System.Drawing.Size(320, 20);
            this.Set.Location = new System.Drawing.Point(170, 130);
            this.Set.Size = new System.Drawing.Size(75, 25);
            this.Set.Text = "Set";
            this.Set.Click += new System.EventHandler(this.Set_Click);
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(255, 130);
            this.Cancel.Size = new System.Drawing.Size(75, 25);
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            this.AcceptButton = this.Set;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(344, 166);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.ReceiverTime, this.UsePCTime,
                this.NewTime, this.FormatLabel, this.Set, this.Cancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetTimeForm";
            this.Text = "Set Date & Time";
            this.Load += new System.EventHandler(this.SetTimeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
