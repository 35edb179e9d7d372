namespace TormeLio
{
    partial class ImportForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label ProgressMsg;
        private System.Windows.Forms.ProgressBar ProgBar;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Timer ProgressTimer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportForm));
            this.ProgressMsg = new System.Windows.Forms.Label();
            this.ProgBar = new System.Windows.Forms.ProgressBar();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.ProgressTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.ProgressMsg.Location = new System.Drawing.Point(12, 12);
            this.ProgressMsg.Size = new System.Drawing.Size(340, 20);
            this.ProgBar.Location = new System.Drawing.Point(12, 38);
            this.ProgBar.Size = new System.Drawing.Size(340, 20);
            this.CancelBtn.Location = new System.Drawing.Point(277, 68);
            this.CancelBtn.Size = new System.Drawing.Size(75, 25);
            this.CancelBtn.Text = "Cancel";
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            this.ProgressTimer.Interval = 250;
            this.ProgressTimer.Tick += new System.EventHandler(this.ProgressTimer_Tick);
            this.ClientSize = new System.Drawing.Size(364, 104);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.ProgressMsg, this.ProgBar, this.CancelBtn });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImportForm";
            this.Text = "Database Import";
            this.Load += new System.EventHandler(this.ImportForm_Load);
            this.ResumeLayout(false);
        }
    }
}
