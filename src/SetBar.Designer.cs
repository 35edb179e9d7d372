namespace TormeLio
{
    partial class SetBar
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox Barometer;
        private System.Windows.Forms.TextBox Elevation;
        private System.Windows.Forms.Label BarUnit;
        private System.Windows.Forms.Label ElevationUnit;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetBar));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Barometer = new System.Windows.Forms.TextBox();
            this.Elevation = new System.Windows.Forms.TextBox();
            this.BarUnit = new System.Windows.Forms.Label();
            this.ElevationUnit = new System.Windows.Forms.Label();
            this.Set = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(110, 20);
            this.label1.Text = "Current barometer:";
            this.Barometer.Location = new System.Drawing.Point(130, 12);
            this.Barometer.Size = new System.Drawing.Size(80, 20);
            this.BarUnit.Location = new System.Drawing.Point(215, 15);
            this.BarUnit.Size = new System.Drawing.Size(40, 20);
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Size = new System.Drawing.Size(110, 20);
            this.label2.Text = "Elevation:";
            this.Elevation.Location = new System.Drawing.Point(130, 42);
            this.Elevation.Size = new System.Drawing.Size(80, 20);
            this.ElevationUnit.Location = new System.Drawing.Point(215, 45);
            this.ElevationUnit.Size = new System.Drawing.Size(40, 20);
            this.Set.Location = new System.Drawing.Point(95, 80);
            this.Set.Size = new System.Drawing.Size(75, 25);
            this.Set.Text = "Set";
            this.Set.Click += new System.EventHandler(this.Set_Click);
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(180, 80);
            this.Cancel.Size = new System.Drawing.Size(75, 25);
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            this.AcceptButton = this.Set;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(268, 118);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.Barometer, this.BarUnit,
                this.label2, this.Elevation, this.ElevationUnit, this.Set, this.Cancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetBar";
            this.Text = "Set Barometer";
            this.Load += new System.EventHandler(this.SetBar_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
