namespace TormeLio
{
    partial class WLExport
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox Receiver;
        private System.Windows.Forms.CheckedListBox Transmitters;
        private System.Windows.Forms.TextBox Folder;
        private System.Windows.Forms.Button Browse;
        private System.Windows.Forms.Button Save;
        private System.Windows.Forms.Button Cancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WLExport));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Receiver = new System.Windows.Forms.ComboBox();
            this.Transmitters = new System.Windows.Forms.CheckedListBox();
            this.Folder = new System.Windows.Forms.TextBox();
            this.Browse = new System.Windows.Forms.Button();
            this.Save = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.Text = "Receiver:";
            this.Receiver.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Receiver.Location = new System.Drawing.Point(105, 12);
            this.Receiver.Size = new System.Drawing.Size(250, 21);
            this.Receiver.SelectedIndexChanged += new System.EventHandler(this.Receiver_SelectedIndexChanged);
            this.label2.Location = new System.Drawing.Point(12, 45);
            this.label2.Size = new System.Drawing.Size(90, 20);
            this.label2.Text = "Export:";
            this.Transmitters.CheckOnClick = true;
            this.Transmitters.Location = new System.Drawing.Point(105, 42);
            this.Transmitters.Size = new System.Drawing.Size(250, 124);
            this.label3.Location = new System.Drawing.Point(12, 178);
            this.label3.Size = new System.Drawing.Size(90, 20);
            this.label3.Text = "Folder:";
            this.Folder.Location = new System.Drawing.Point(105, 175);
            this.Folder.Size = new System.Drawing.Size(190, 20);
            this.Browse.Location = new System.Drawing.Point(300, 173);
            this.Browse.Size = new System.Drawing.Size(55, 24);
            this.Browse.Text = "...";
            this.Browse.Click += new System.EventHandler(this.Browse_Click);
            this.Save.Location = new System.Drawing.Point(199, 210);
            this.Save.Size = new System.Drawing.Size(75, 25);
            this.Save.Text = "Save";
            this.Save.Click += new System.EventHandler(this.Save_Click);
            this.Cancel.Location = new System.Drawing.Point(280, 210);
            this.Cancel.Size = new System.Drawing.Size(75, 25);
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(370, 248);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.Receiver, this.label2, this.Transmitters,
                this.label3, this.Folder, this.Browse, this.Save, this.Cancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WLExport";
            this.Text = "WeatherLink Export Profile";
            this.Load += new System.EventHandler(this.WLExport_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
