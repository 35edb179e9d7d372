namespace TormeLio
{
    partial class ClearArchiveForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label Message;
        private System.Windows.Forms.Button OK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClearArchiveForm));
            this.Message = new System.Windows.Forms.Label();
            this.OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.Message.Location = new System.Drawing.Point(12, 12);
            this.Message.Size = new System.Drawing.Size(300, 40);
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Location = new System.Drawing.Point(237, 60);
            this.OK.Size = new System.Drawing.Size(75, 25);
            this.OK.Text = "OK";
            this.OK.Click += new System.EventHandler(this.OK_Click);
            this.AcceptButton = this.OK;
            this.ClientSize = new System.Drawing.Size(324, 96);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.Message, this.OK });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClearArchiveForm";
            this.Text = "Clear Archive Memory";
            this.Load += new System.EventHandler(this.ClearArchiveForm_Load);
            this.ResumeLayout(false);
        }
    }
}
