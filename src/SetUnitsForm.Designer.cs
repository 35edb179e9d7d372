namespace TormeLio
{
    partial class SetUnitsForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox WindSpeed;
        private System.Windows.Forms.ComboBox Temperature;
        private System.Windows.Forms.ComboBox Rain;
        private System.Windows.Forms.ComboBox Barometer;
        private System.Windows.Forms.ComboBox Elevation;
        private System.Windows.Forms.ComboBox DateFormatCombo;
        private System.Windows.Forms.ComboBox TimeFormatCombo;
        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private System.Windows.Forms.ComboBox AddRow(string text, int row)
        {
            System.Windows.Forms.Label label = new System.Windows.Forms.Label();
            label.Location = new System.Drawing.Point(12, 15 + row * 28);
            label.Size = new System.Drawing.Size(90, 20);
            label.Text = text;
            System.Windows.Forms.ComboBox combo = new System.Windows.Forms.ComboBox();
            combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            combo.Location = new System.Drawing.Point(105, 12 + row * 28);
            combo.Size = new System.Drawing.Size(110, 21);
            this.Controls.Add(label);
            this.Controls.Add(combo);
            return combo;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetUnitsForm));
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.WindSpeed = AddRow("Wind speed:", 0);
            this.Temperature = AddRow("Temperature:", 1);
            this.Rain = AddRow("Rain:", 2);
            this.Barometer = AddRow("Barometer:", 3);
            this.Elevation = AddRow("Elevation:", 4);
            this.DateFormatCombo = AddRow("Date format:", 5);
            this.TimeFormatCombo = AddRow("Time format:", 6);
            this.OK.Location = new System.Drawing.Point(59, 212);
            this.OK.Size = new System.Drawing.Size(75, 25);
            this.OK.Text = "OK";
            this.OK.Click += new System.EventHandler(this.OK_Click);
            this.Cancel.Location = new System.Drawing.Point(140, 212);
            this.Cancel.Size = new System.Drawing.Size(75, 25);
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            this.AcceptButton = this.OK;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(230, 250);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetUnitsForm";
            this.Text = "Set Units";
            this.Load += new System.EventHandler(this.SetUnitsForm_Load);
            this.ResumeLayout(false);
        }
    }
}
