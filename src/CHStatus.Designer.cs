namespace TormeLio
{
    partial class CHStatus
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.RichTextBox readingsBox;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CHStatus));
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.readingsBox = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            this.refreshTimer.Interval = 10000;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            this.readingsBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.readingsBox.Font = new System.Drawing.Font("Courier New", 11.25F);
            this.readingsBox.ReadOnly = true;
            this.ClientSize = new System.Drawing.Size(464, 505);
            this.Controls.Add(this.readingsBox);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CHStatus";
            this.Text = "Transmitter Status";
            this.Load += new System.EventHandler(this.CHStatus_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CHStatus_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
