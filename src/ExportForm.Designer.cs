namespace TormeLio
{
    partial class ExportForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox Receiver;
        private System.Windows.Forms.CheckBox AllDates;
        private System.Windows.Forms.DateTimePicker FromDate;
        private System.Windows.Forms.DateTimePicker ToDate;
        private System.Windows.Forms.TextBox FileName;
        private System.Windows.Forms.Button Browse;
        private System.Windows.Forms.Button Export;
        private System.Windows.Forms.Button Cancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportForm));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.Receiver = new System.Windows.Forms.ComboBox();
            this.AllDates = new System.Windows.Forms.CheckBox();
            this.FromDate = new System.Windows.Forms.DateTimePicker();
            this.ToDate = new System.Windows.Forms.DateTimePicker();
            this.FileName = new System.Windows.Forms.TextBox();
            this.Browse = new System.Windows.Forms.Button();
            this.Export = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(80, 20);
            this.label1.Text = "Receiver:";
            this.Receiver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Receiver.Location = new System.Drawing.Point(95, 12);
            this.Receiver.Size = new System.Drawing.Size(260, 21);
            this.AllDates.Location = new System.Drawing.Point(95, 42);
            this.AllDates.Size = new System.Drawing.Size(200, 22);
            this.AllDates.Text = "All dates";
            this.AllDates.CheckedChanged += new System.EventHandler(this.AllDates_CheckedChanged);
            this.label2.Location = new System.Drawing.Point(12, 75);
            this.label2.Size = new System.Drawing.Size(80, 20);
            this.label2.Text = "From:";
            this.FromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.FromDate.Location = new System.Drawing.Point(95, 72);
            this.FromDate.Size = new System.Drawing.Size(120, 20);
            this.label3.Location = new System.Drawing.Point(225, 75);
            this.label3.Size = new System.Drawing.Size(30, 20);
            this.label3.Text = "To:";
            this.ToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ToDate.Location = new System.Drawing.Point(255, 72);
            this.ToDate.Size = new System.Drawing.Size(100, 20);
            this.label4.Location = new System.Drawing.Point(12, 108);
            this.label4.Size = new System.Drawing.Size(80, 20);
            this.label4.Text = "Export to:";
            this.FileName.Location = new System.Drawing.Point(95, 105);
            this.FileName.Size = new System.Drawing.Size(200, 20);
            this.Browse.Location = new System.Drawing.Point(300, 103);
            this.Browse.Size = new System.Drawing.Size(55, 24);
            this.Browse.Text = "...";
            this.Browse.Click += new System.EventHandler(this.Browse_Click);
            this.Export.Location = new System.Drawing.Point(199, 140);
            this.Export.Size = new System.Drawing.Size(75, 25);
            this.Export.Text = "Export";
            this.Export.Click += new System.EventHandler(this.Export_Click);
            this.Cancel.Location = new System.Drawing.Point(280, 140);
            this.Cancel.Size = new System.Drawing.Size(75, 25);
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(370, 178);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.Receiver, this.AllDates, this.label2,
                this.FromDate, this.label3, this.ToDate, this.label4, this.FileName, this.Browse, this.Export, this.Cancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportForm";
            this.Text = "Database Export";
            this.Load += new System.EventHandler(this.ExportForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
