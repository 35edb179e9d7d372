namespace TormeLio
{
    partial class SetCupSize
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox[] cupSize = new System.Windows.Forms.ComboBox[8];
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetCupSize));
            this.Set = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            for (int i = 0; i < 8; i++)
            {
                System.Windows.Forms.Label label = new System.Windows.Forms.Label();
                label.Location = new System.Drawing.Point(12, 15 + i * 28);
                label.Size = new System.Drawing.Size(110, 20);
                label.Text = "Transmitter ID " + (i + 1) + ":";
                this.cupSize[i] = new System.Windows.Forms.ComboBox();
                this.cupSize[i].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cupSize[i].Location = new System.Drawing.Point(125, 12 + i * 28);
                this.cupSize[i].Size = new System.Drawing.Size(100, 21);
                this.Controls.Add(label);
                this.Controls.Add(this.cupSize[i]);
            }
            this.Set.Location = new System.Drawing.Point(70, 240);
            this.Set.Size = new System.Drawing.Size(75, 25);
            this.Set.Text = "Set";
            this.Set.Click += new System.EventHandler(this.Set_Click);
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(150, 240);
            this.Cancel.Size = new System.Drawing.Size(75, 25);
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            this.AcceptButton = this.Set;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(240, 278);
            this.Controls.Add(this.Set);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetCupSize";
            this.Text = "Wind Cup Size";
            this.Load += new System.EventHandler(this.SetCupSize_Load);
            this.ResumeLayout(false);
        }
    }
}
