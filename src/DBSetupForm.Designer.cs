namespace TormeLio
{
    partial class DBSetupForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton ExpressRadioBtn;
        private System.Windows.Forms.RadioButton CustomRadioBtn;
        private System.Windows.Forms.Button OKBtn;
        private System.Windows.Forms.Button CancelBtn;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DBSetupForm));
            this.label1 = new System.Windows.Forms.Label();
            this.ExpressRadioBtn = new System.Windows.Forms.RadioButton();
            this.CustomRadioBtn = new System.Windows.Forms.RadioButton();
            this.OKBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Size = new System.Drawing.Size(360, 20);
            this.label1.Text = "How do you want to set up the database?";
            this.ExpressRadioBtn.Checked = true;
            this.ExpressRadioBtn.Location = new System.Drawing.Point(24, 40);
            this.ExpressRadioBtn.Size = new System.Drawing.Size(350, 24);
            this.ExpressRadioBtn.Text = "Express: a Microsoft Access database beside the program";
            this.CustomRadioBtn.Location = new System.Drawing.Point(24, 68);
            this.CustomRadioBtn.Size = new System.Drawing.Size(350, 24);
            this.CustomRadioBtn.Text = "Custom: Access, SQL Server or MySQL of your choice";
            this.OKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBtn.Location = new System.Drawing.Point(216, 105);
            this.OKBtn.Size = new System.Drawing.Size(75, 25);
            this.OKBtn.Text = "OK";
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(297, 105);
            this.CancelBtn.Size = new System.Drawing.Size(75, 25);
            this.CancelBtn.Text = "Cancel";
            this.AcceptButton = this.OKBtn;
            this.CancelButton = this.CancelBtn;
            this.ClientSize = new System.Drawing.Size(384, 142);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.ExpressRadioBtn, this.CustomRadioBtn, this.OKBtn, this.CancelBtn });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DBSetupForm";
            this.Text = "Database Setup";
            this.Load += new System.EventHandler(this.DBSetupForm_Load);
            this.ResumeLayout(false);
        }
    }
}
