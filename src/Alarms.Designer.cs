namespace TormeLio
{
    partial class Alarms
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.DataGridView AlarmGrid;
        private System.Windows.Forms.Label label1;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Alarms));
            this.AlarmGrid = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.Set = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.AlarmGrid)).BeginInit();
            this.SuspendLayout();
            this.AlarmGrid.AllowUserToAddRows = false;
            this.AlarmGrid.AllowUserToDeleteRows = false;
            this.AlarmGrid.RowHeadersVisible = false;
            this.AlarmGrid.Location = new System.Drawing.Point(12, 12);
            this.AlarmGrid.Size = new System.Drawing.Size(430, 380);
            this.AlarmGrid.Columns.Add("Source", "Data");
            this.AlarmGrid.Columns.Add("Alarm", "Alarm");
            this.AlarmGrid.Columns.Add("Threshold", "Threshold");
            this.AlarmGrid.Columns.Add("Unit", "Unit");
            this.AlarmGrid.Columns[0].ReadOnly = true;
            this.AlarmGrid.Columns[1].ReadOnly = true;
            this.AlarmGrid.Columns[3].ReadOnly = true;
            this.AlarmGrid.Columns[0].Width = 60;
            this.AlarmGrid.Columns[1].Width = 190;
            this.AlarmGrid.Columns[2].Width = 90;
            this.AlarmGrid.Columns[3].Width = 60;
            this.label1.Location = new System.Drawing.Point(12, 400);
            this.label1.Size = new System.Drawing.Size(250, 20);
            this.label1.Text = "Enter -- to leave an alarm unset.";
            this.Set.Location = new System.Drawing.Point(286, 400);
            this.Set.Size = new System.Drawing.Size(75, 25);
            this.Set.Text = "Set";
            this.Set.Click += new System.EventHandler(this.Set_Click);
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(367, 400);
            this.Cancel.Size = new System.Drawing.Size(75, 25);
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(454, 436);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.AlarmGrid, this.label1, this.Set, this.Cancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Alarms";
            this.Text = "Set Alarms";
            this.Load += new System.EventHandler(this.Alarms_Load);
            ((System.ComponentModel.ISupportInitialize)(this.AlarmGrid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
